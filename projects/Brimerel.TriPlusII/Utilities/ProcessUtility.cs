using System.Diagnostics;

namespace Brimerel.TriPlusII.Utilities
{
    /// <summary>
    /// A class provides static API to control process
    /// </summary>
    public class ProcessUtility
    {
        /// <summary>
        /// Kills all running processes with the given name
        /// </summary>
        /// <param name="name">Process name</param>
        public static void KillAllProcessesByName(string name)
        {
            // name is the process name without the .exe extension.
            Process[] pss = Process.GetProcessesByName(name);
            if (pss != null)
            {
                foreach (Process ps in pss)
                {
                    // Kill throws if a process has already exited or cannot be accessed; the
                    // exception ends the loop, so later processes are left running.
                    ps.Kill();
                }
            }
        }

        /// <summary>
        /// Verifies whether or not the certain process is running
        /// </summary>
        /// <param name="name">the process name</param>
        /// <returns>True if is running or false</returns>
        ///
        public static bool IsProcessExistedByName(string name)
        {
            Process[] pss = Process.GetProcessesByName(name);
            if (pss != null && pss.Length > 0)
            {
                // the process is running
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts a process 
        /// </summary>
        /// <param name="name">the process name</param>
        /// <returns>the Process ID</returns>
        public static int StartProcess(string name)
        {
            Process ps = new Process();
            ps.StartInfo.FileName = name;

            // Uses the default UseShellExecute, which is true on .NET Framework; if Start reuses
            // an existing process, reading Id throws.
            ps.Start();

            return ps.Id;
        }

        /// <summary>
        /// Starts a process 
        /// </summary>
        /// <param name="name">process name</param>
        /// <param name="parameter">runtime argument</param>
        /// <returns>the Process ID</returns>
        public static int StartProcess(string name, string parameter)
        {
            Process ps = new Process();

            ps.StartInfo.FileName = name;
            ps.StartInfo.Arguments = parameter;

            ps.Start();

            return ps.Id;
        }

        /// <summary>
        /// Kill a process
        /// </summary>
        /// <param name="id">Process ID</param>
        public static void KillProcessByID(int id)
        {
            // GetProcessById throws ArgumentException when no process has this id.
            Process ps = Process.GetProcessById(id);
            if (ps!= null)
                ps.Kill();
        }
    }
}
