/*
 * Replaces an installed file with a temporary one and relaunches it. Main acts only when "-update"
 * is among the arguments and exactly five are given. It ends a running process whose name contains
 * the given text, then copies or moves the temporary file onto the install path and starts that
 * path. The two helpers scan running processes with the same substring test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace update_tool
{
    class Program
    {
        static void Main(string[] args)
        {

            try
            {
                
                if(args.Contains("-update"))
                {
                    // Positional layout: args[1] chooses copy or move, args[2] is the install
                    // path, args[3] is the temporary file, and args[4] is the process-name text;
                    // "-update" is matched anywhere in the array.
                    if (args.Count() == 5)
                    {
                        string Installlocation = args[2];
                        string Tempfile = args[3];
                        string ProccessToKill = args[4];
                        // Only the last backslash-separated segment of the install path is used,
                        // in the not-found message.
                        string[] file = Installlocation.Split('\\');
                        Console.WriteLine("Args recieved: {0} {1} {2} {3}", args[0], args[1], args[2], args[3]);


                        // Kill the target process before copying
                        if (IsProcessOpen(ProccessToKill))
                        {
                            Console.WriteLine("Found and Killing: {0}", ProccessToKill);
                            // Waits before looking the process up again, so the earlier match may
                            // be gone by then, and there is nothing left to kill.
                            Thread.Sleep(1500);
                            Process target = GetProcessOpen(ProccessToKill);
                            // GetProcessOpen returns null when nothing matches any more, so both
                            // calls are skipped in that case.
                            target?.Kill();
                            Console.WriteLine("Killed now wait for close: {0}", ProccessToKill);
                            target?.WaitForExit();
                            Console.WriteLine("Done: {0}", ProccessToKill);
                        }else {
                            Console.WriteLine("did not find process: {0}", file.Last());
                        }



                        if (args[1] == "-copy")
                        {
                            Console.WriteLine("copying: {0} to {1}", Tempfile, Installlocation);
                            // Passing true overwrites an existing file at the install path.
                            File.Copy(Tempfile, Installlocation, true);
                            Process.Start(Installlocation);
                        }
                        else if (args[1] == "-move")
                        {
                            Console.WriteLine("move: {0} to {1}", Tempfile, Installlocation);
                            // File.Move throws if the destination already exists, so any existing
                            // file there is deleted first.
                            if(File.Exists(Installlocation))
                            {
                                File.Delete(Installlocation);
                            }
                            File.Move(Tempfile, Installlocation);
                            Process.Start(Installlocation);
                        }
                        else {
                            Console.WriteLine("Copy? or move?: {0}", args[1]);
                        }
                    }else{
                        Console.WriteLine("Cound Didnt equal 4: {0}", args.Count());
                        Console.WriteLine("Args recieved: {0}", string.Join(" ", args.Take(4)));
                    }

                }
            }
            catch (System.IO.IOException e)
            {
                // Only IOException and its subclasses are caught here; other exception types
                // thrown in the try leave Main.
                Console.WriteLine("Update failed: {0}", e.Message);
            }

        }
 
        public static bool IsProcessOpen(string name)
        {
            // Substring match: a name like "app" is true for any process whose name contains it,
            // stopping at the first hit.
            foreach (Process clsProcess in Process.GetProcesses())
                if (clsProcess.ProcessName.Contains(name))
                    return true;
            return false;
        }

        /// <summary>
        /// Same test as IsProcessOpen, but returns the first matching process, or null when none
        /// matches.
        /// </summary>
        public static Process GetProcessOpen(string name)
        {
            foreach (Process clsProcess in Process.GetProcesses())
                if (clsProcess.ProcessName.Contains(name))
                    return clsProcess;
            return null;
        }
    }
}
