/*
 * Runs MainForm as the application's window on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace Norvivex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
