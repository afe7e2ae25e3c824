/*
 * Runs the update_tool assembly's entry point in-process against a throwaway folder and a sleeping
 * process with a unique name. The tests check that -update replaces the installed file, ends that
 * process and starts the new file. The setup needs Unix tools: a copy of /bin/sleep, chmod, and a
 * shell script that touches the mark file when started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Norvivex.Tests
{
    public class UpdateToolTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The random suffix keeps the name from matching any other process, so only this test's
        /// sleep can be stopped.
        /// </summary>
        readonly string processName = "nvx" + Guid.NewGuid().ToString("N").Substring(0, 10);
        readonly string installPath, newFile, mark;
        readonly Process running;

        /// <summary>
        /// Starts a copy of sleep under a name no other process has, and writes a new file that,
        /// once started, leaves a mark.
        /// </summary>
        public UpdateToolTests()
        {
            Directory.CreateDirectory(folder);
            installPath = Path.Combine(folder, "installed");
            newFile = Path.Combine(folder, "new");
            mark = Path.Combine(folder, "mark");
            File.WriteAllText(installPath, "old");
            File.WriteAllText(newFile, "#!/bin/sh\ntouch '" + mark + "'\n");
            Process.Start("chmod", "+x '" + newFile + "'").WaitForExit();
            string sleep = Path.Combine(folder, processName);
            File.Copy("/bin/sleep", sleep);
            running = Process.Start(sleep, "60");
            // Gives the sleep process time to start before the update tool looks for it.
            Thread.Sleep(200);
        }

        public void Dispose()
        {
            if (!running.HasExited) running.Kill();
            Directory.Delete(folder, true);
        }

        static void updateTool(params string[] args)
        {
            Assembly.Load("update_tool").EntryPoint.Invoke(null, new object[] { args });
        }

        [Theory]
        [InlineData("-copy", true)]
        [InlineData("-move", false)]
        public void UpdateReplacesTheRunningProgramAndStartsIt(string mode, bool newFileStays)
        {
            byte[] newBytes = File.ReadAllBytes(newFile);
            updateTool("-update", mode, installPath, newFile, processName);

            Assert.True(running.HasExited);
            Assert.Equal(newBytes, File.ReadAllBytes(installPath));
            Assert.Equal(newFileStays, File.Exists(newFile));
            // The mark may appear after the update returns, so it is polled for up to 50 × 100 ms.
            for (int i = 0; i < 50 && !File.Exists(mark); i++) Thread.Sleep(100);
            Assert.True(File.Exists(mark));
        }

        [Fact]
        public void UpdateGoesOnWhenTheProgramExitsDuringTheWait()
        {
            // Kills the process half a second in, while the update may still be waiting for it.
            Task.Delay(500).ContinueWith(t => running.Kill());
            updateTool("-update", "-copy", installPath, newFile, processName);
            Assert.Equal(File.ReadAllBytes(newFile), File.ReadAllBytes(installPath));
        }

        [Fact]
        public void WrongArgumentCountOrMissingNewFileTouchesNothing()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // Output is captured to check the messages, and it is restored in finally even if a
            // call throws.
            Console.SetOut(output);
            try
            {
                // The first call leaves out the process name, and the second names a missing new
                // file; neither may change the install or stop the sleep.
                updateTool("-update", "-copy", installPath, newFile);
                updateTool("-update", "-copy", installPath, newFile + ".missing", processName + "-gone");
            }
            finally { Console.SetOut(console); }

            Assert.Contains("Cound Didnt equal 4: 4", output.ToString());
            Assert.Contains("Update failed: ", output.ToString());
            Assert.False(running.HasExited);
            Assert.Equal("old", File.ReadAllText(installPath));
        }
    }
}
