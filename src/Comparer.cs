/*
 * Runs one comparison job. GO loads input through the subclass's populateAllData on the calling
 * thread, asks for an output folder, and picks an unused .csv path. It then runs the subclass's
 * runComparison on a new STA thread that is registered in Master.threads. Subclasses read input
 * with populateCSVData and buffer report and note lines. commitOutputToFile writes those lines to
 * the path GO chose, so GO must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace BillingReconciliation
{
    public abstract class Comparer
    {
        /// <summary>
        /// Base name with no extension; GO joins it to the chosen folder and adds ".csv" or
        /// "(n).csv".
        /// </summary>
        protected string outFileName = "temp";
        /// <summary>
        /// Report lines are held in memory until commitOutputToFile writes them; nothing in this
        /// class clears this list or notesLines.
        /// </summary>
        protected List<string> outputLines = new List<string>();
        protected List<string> notesLines = new List<string>();

        protected Thread comparisonThread;
        /// <summary>
        /// Holds the chosen folder, then folder plus base name, and finally the full path of an
        /// unused .csv file.
        /// </summary>
        protected string outputFile;
        protected abstract string convertTerms(string term);  
        
        // Base class constructor
        protected Comparer() { }

        /// <summary>
        /// Called synchronously on the caller's thread before the folder dialog, so its own file
        /// prompts come first.
        /// </summary>
        protected abstract void populateAllData();

        /// <summary>
        /// Runs on comparisonThread, not on the thread that called GO.
        /// </summary>
        protected abstract void runComparison();


        public void GO()
        {
            
            Master.WriteLog("Start Button pressed at " + DateTime.Now.ToString());
            populateAllData();

            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                DialogResult result = folderBrowserDialog.ShowDialog();
                // A cancelled folder dialog stops the run before anything is written.
                if (result != DialogResult.OK) return;
                outputFile = folderBrowserDialog.SelectedPath;
            }
            outputFile += "\\" + outFileName;
            
            // Example: if temp.csv exists, temp(1).csv and then temp(2).csv are tried, and the
            // first missing name is used. Nothing creates the file until commitOutputToFile.
            int i = 1;
            string output = outputFile + ".csv";
            while (File.Exists(output))
            {
                output = outputFile + "(" + i.ToString() + ").csv";
                i++;
            }
            outputFile = output;

            MessageBox.Show(outputFile);
            Console.WriteLine("GO PRESSED");


            // The lambda captures this instance, so the worker thread sees the fields and buffers
            // filled by populateAllData.
            comparisonThread = new Thread(() => runComparison());

            Master.threads.Add(comparisonThread);
            // The apartment state can only be set before Start; setting it afterwards throws.
            comparisonThread.SetApartmentState(ApartmentState.STA);
            // Nothing in this class sets the flag back to false.
            Master.ThreadRunning = true;
            comparisonThread.Start();
        }
        /// <summary>
        /// Returns one list of fields per line, or null for an empty name, which is what
        /// Master.GetValidCSVFile returns when no file was picked. Each raw line is also echoed to
        /// Master output.
        /// </summary>
        protected List<List<string>> populateCSVData(string fileName)
        {
            if (fileName.Length <= 0)
                return null;
            List<List<string>> newList = new List<List<string>>();
            using (StreamReader reader = new StreamReader(fileName))
            {
                Master.WriteLine($"[{DateTime.Now}] Gathering Data for " + fileName);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Splits on every comma, then rejoins fields that open a quote and do not close
                    // it; only one following field is merged, so a quoted value with two commas
                    // stays split.
                    List<string> list = line.Split(',').ToList();
                    if (list.Count <= 0)
                    {
                        continue;
                    }
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Empty fields, such as the one between two adjacent commas, stay in the
                        // row as empty strings.
                        if (list[i].Length <= 0)
                            continue;
                        // Quote characters and the separating comma are kept in the merged
                        // value, e.g. "a,b" comes back as "a,b" with its quotes.
                        if (list[i][0] == '"' && (list[i].Length == 1 || list[i][list[i].Length - 1] != '"'))
                            if (i + 1 < list.Count)
                            {
                                list[i] += "," + list[i + 1];
                                list.RemoveAt(i + 1);
                                Master.WriteLog($"[{DateTime.Now}] combined the CSV values for  {list[i]} because their was a comma in the value.");
                                Master.WriteLine($"[{DateTime.Now}] combined the CSV values for  {list[i]} because their was a comma in the value.");
                            }
                    }
                    newList.Add(list);
                    Master.WriteLine(line);
                }

            }
            return newList;
        }
        protected void WriteOutputLine(string line="")
        {
            outputLines.Add(line);
        }
        protected void WriteNotesLine(string line = "")
        {
            notesLines.Add(line);
        }
        /// <summary>
        /// StreamWriter overwrites the file at outputFile. Notes follow the report after a blank
        /// line and a "Notes: " header.
        /// </summary>
        protected virtual void commitOutputToFile(bool openAfter=false)
        {
            using (var file = new StreamWriter(outputFile))
            {
                foreach (string line in outputLines)
                {
                    file.WriteLine(line);
                }
                file.WriteLine("");
                file.WriteLine("Notes: ");
                foreach (string line in notesLines)
                {
                    file.WriteLine(line);
                }
            }
            if(openAfter)
            {
                // Hands the .csv path to the shell, which opens it with its associated program.
                System.Diagnostics.Process.Start(outputFile);
            }
        }



        // Sandbox code
        public void testTerms(string input="")
        {
            // The converted value is discarded.
            convertTerms(input);
        }
    }
}
