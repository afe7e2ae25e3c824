/*
 * Drives MainForm through its controls against an EEPROM image kept in a temporary file, which
 * AardvarkApi reads and writes through the NORVIVEX_EEPROM variable. Each test writes a chip image
 * and often a hex-text image file. It then builds the form with startForm, acts through chooseFile
 * and click, and checks labels, the progress bar and the chip bytes. Clearing the variable makes
 * the adapter fail to open, which the tests use for the error paths.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The tests share the adapter stand-in's setting, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Norvivex.Tests
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own chip and image files and
    /// sets the variable afresh.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        static readonly byte[] magicWord = { 0, 5, 0, 8, 28, 0, 88, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 };
        static readonly byte[] version2_50 = { 0x01, 0x40, 0, 0 };
        static readonly byte[] version3_25 = { 0x01, 0xA0, 0, 0 };

        /// <summary>
        /// GetTempFileName creates an empty file, and an empty chip file reads as 8192 bytes of
        /// 0xFF.
        /// </summary>
        readonly string chipFile = Path.GetTempFileName();
        readonly string imageFile = Path.GetTempFileName();
        MainForm form;

        public MainFormTests()
        {
            // aa_open returns -1 while this variable is unset, so a test that clears it must
            // restore it before touching the chip again.
            Environment.SetEnvironmentVariable("NORVIVEX_EEPROM", chipFile);
        }

        public void Dispose()
        {
            if (form != null) form.Dispose();
            File.Delete(chipFile);
            File.Delete(imageFile);
        }

        /// <summary>A chip image with the magic word at magicPos and the version 69 bytes after it, wrapping at the end.</summary>
        static byte[] image(int magicPos, byte[] version)
        {
            byte[] data = Enumerable.Repeat((byte)0xFF, 8192).ToArray();
            magicWord.CopyTo(data, magicPos);
            // For magicPos 8150 the version lands at (8150 + 69) % 8192 = 27. magicPos must leave
            // room for all 25 bytes of magicWord, or CopyTo throws.
            version.CopyTo(data, (magicPos + 69) % 8192);
            return data;
        }

        static string hexText(byte[] data)
        {
            // Gives text such as "0x00, 0xFF", the form in which the tests hand images to the
            // form.
            return string.Join(", ", data.Select(b => "0x" + b.ToString("X2")));
        }

        void startForm()
        {
            form = new MainForm();
            form.Show();
        }

        Control control(string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        void chooseFile(string path)
        {
            // Reaches the form's private openFileDialog1 and calls FileDialog's protected
            // OnFileOk, which raises FileOk for the given path without showing a dialog. If the
            // field is renamed, GetField returns null.
            var dialog = (OpenFileDialog)typeof(MainForm).GetField("openFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            dialog.FileName = path;
            typeof(FileDialog).GetMethod("OnFileOk", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { new CancelEventArgs() });
        }

        void click(string button)
        {
            ((Button)control(button)).PerformClick();
        }

        [Fact]
        public void StartShowsTheChipVersion()
        {
            File.WriteAllBytes(chipFile, image(100, version2_50));
            startForm();
            Assert.Equal("Norvivex F1 Update Tool v2.0", form.Text);
            Assert.Equal("2.50", control("verLabel").Text);
        }

        [Fact]
        public void StartWithoutMagicWordOrAdapter()
        {
            File.WriteAllBytes(chipFile, Enumerable.Repeat((byte)0xFF, 8192).ToArray());
            startForm();
            Assert.Equal("x.xx", control("verLabel").Text);
            // The first form is disposed here because the next startForm overwrites the field that
            // Dispose cleans up.
            form.Dispose();

            Environment.SetEnvironmentVariable("NORVIVEX_EEPROM", null);
            startForm();
            Assert.Equal("Version read failed", control("verLabel").Text);
        }

        [Fact]
        public void BrowseLoadsTheImageAndShowsTheBurnControls()
        {
            // The version bytes stand past the end of the image and wrap to its start.
            File.WriteAllText(imageFile, hexText(image(8150, version3_25)));
            startForm();
            chooseFile(imageFile);
            Assert.Equal("3.25", control("verLabelFile").Text);
            Assert.True(control("burnButton").Visible);
            Assert.True(control("burnProgress").Visible);
        }

        [Fact]
        public void BrowseWithoutMagicWordTooLongOrUnreadableFile()
        {
            string good = hexText(image(10, version3_25));
            startForm();
            // No magic word, and one byte more than the chip holds.
            foreach (string bad in new[] { hexText(new byte[] { 0, 5, 0, 8 }), good + ", 0x00" })
            {
                // A good image is loaded first so the burn controls are visible, and each bad file
                // is then seen to hide them and reset the version label.
                File.WriteAllText(imageFile, good);
                chooseFile(imageFile);
                File.WriteAllText(imageFile, bad);
                chooseFile(imageFile);
                Assert.Equal("x.xx", control("verLabelFile").Text);
                Assert.False(control("burnButton").Visible);
                Assert.False(control("burnProgress").Visible);
            }

            string missing = imageFile + ".missing";
            chooseFile(missing);
            Assert.Equal(string.Format("Unable to open file '{0}'", missing), control("pathLabel").Text);
        }

        [Fact]
        public void BurnWritesTheImageAndVerifiesIt()
        {
            File.WriteAllBytes(chipFile, image(100, version2_50));
            // The chip reads back from its last page, so this magic word stands near the end of the read.
            byte[] burnt = image(8100, version3_25);
            File.WriteAllText(imageFile, hexText(burnt));
            startForm();
            chooseFile(imageFile);
            click("burnButton");
            Assert.Equal("Burn complete", control("burnStatusLabel").Text);
            Assert.Equal(100, ((ProgressBar)control("burnProgress")).Value);
            Assert.Equal("3.25", control("verLabel").Text);
            // aa_i2c_write saves the whole 8192-byte chip on every write, so the file can be
            // compared byte for byte with the image.
            Assert.Equal(burnt, File.ReadAllBytes(chipFile));
        }

        [Fact]
        public void RefreshAfterABurnWithoutAdapterShowsTheNewVersionAndClearsTheResults()
        {
            File.WriteAllBytes(chipFile, image(100, version2_50));
            File.WriteAllText(imageFile, hexText(image(10, version3_25)));
            startForm();
            chooseFile(imageFile);
            var progress = (ProgressBar)control("burnProgress");

            // With the variable cleared, the burn cannot open the adapter, and the test expects
            // the red that ModifyProgressBarColor gives state 2.
            Environment.SetEnvironmentVariable("NORVIVEX_EEPROM", null);
            click("burnButton");
            Assert.Equal("Unable to open Aardvark device", control("burnStatusLabel").Text);
            Assert.Equal(Color.Red, progress.ForeColor);

            Environment.SetEnvironmentVariable("NORVIVEX_EEPROM", chipFile);
            // The chip is rewritten with 3.25 at another position, so after the refresh verLabel
            // must reflect this chip rather than the 2.50 read at startup.
            File.WriteAllBytes(chipFile, image(4000, version3_25));
            click("refreshBtn");
            Assert.Equal("3.25", control("verLabel").Text);
            Assert.Equal("", control("burnStatusLabel").Text);
            Assert.Equal(0, progress.Value);
            Assert.NotEqual(Color.Red, progress.ForeColor);
        }
    }
}
