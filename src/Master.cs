/*
 * Shared state for the form and the worker threads. Output is a list of display lines that workers
 * append to and the form's timer copies to the screen. WriteLine, Write and ClearOutput take the
 * list's lock. threads collects the comparison threads so they can be aborted on closing. WriteLog
 * appends to a log file named for this run, creating its folder first; on any failure it shows a
 * message once and continues.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace BillingReconciliation
{
    static class Master
    {
        // Variables shared throughout different programs
        public static List<string> Output = new List<string>();
        /// <summary>
        /// Comparer.GO adds a thread here for each run, and nothing removes it.
        /// </summary>
        public static List<Thread> threads = new List<Thread>();
        public static bool ThreadRunning = false;
        /// <summary>
        /// The file name holds the date and the 24-hour time, so each run has a log of its own.
        /// </summary>
        public static string logFilePath = $"{logDirPath}\\BillingReconciliation-{DateTime.Now.ToString("yyyy.MM.dd-HH.mm.ss")}.log";
        public static bool adminMessageGiven = false;
        public static void TerminateAllThreads()
        {
            foreach(Thread t in threads)
            {
                t.Abort();
            }
        }
        public static void WriteLine(string input = "")
        {
            lock (Master.Output)
                Master.Output.Add(input);
        }
        /// <summary>
        /// Extends the last line instead of adding a new one.
        /// </summary>
        public static void Write(string input = "")
        {
            lock (Master.Output)
                Master.Output[Master.Output.Count - 1] += input;

        }
        public static void ClearOutput()
        {
            lock (Master.Output)
                Master.Output.Clear();
        }

        /// <summary>
        /// The dialog result is ignored, and only the file's existence decides. A cancelled dialog
        /// or a missing path returns "".
        /// </summary>
        public static string GetValidCSVFile(string prompt="")
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = prompt;
                ofd.ShowDialog();
                if (File.Exists(ofd.FileName))
                    return ofd.FileName;
                else return "";
            }
        }
        /// <summary>
        /// Rebuilt from the current user name on each read.
        /// </summary>
        public static string logDirPath { get => $@"C:\Users\{Environment.UserName}\AppData\Local\LORDEVO\Logs\BillingReconciliationLogs"; }
        /// <summary>
        /// With appendLine true, the text is written without a line break, so the next entry
        /// continues the same line.
        /// </summary>
        public static void WriteLog(string input = "", bool appendLine=false)
        {
            try
            {
                if (!Directory.Exists(logDirPath))
                    Directory.CreateDirectory(logDirPath);
                using (StreamWriter file = new StreamWriter(logFilePath, true))
                {

                    if (appendLine)
                        file.Write(input);
                    else file.WriteLine(input);
                }
            }
            catch (Exception)
            {
                // Reconcile_Load also reads this flag to decide whether to print the log path.
                if(!adminMessageGiven)
                {
                    MessageBox.Show("Please run as admin to enable background logging. \n(Will not effect functionality)");
                    adminMessageGiven = true;
                }
                return;

            }

        }



    }
}
