using System.Drawing;
using System.Windows.Forms;

namespace Norvivex
{
    /// <summary>
    /// Shows the state of a progress bar in the colour it is drawn with: 1 is the normal state
    /// (green), 2 the error state (red).
    /// </summary>
    public static class ModifyProgressBarColor
    {
        public static void SetState(ProgressBar pBar, int state)
        {
            pBar.ForeColor = (2 == state) ? Color.Red : Color.Green;
        }
    }
}
