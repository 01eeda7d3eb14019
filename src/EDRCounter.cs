using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BillingReconciliation
{
    /// <summary>
    /// Totals endpoint-protection seats from one Autotask export and writes the total to the
    /// report.
    /// </summary>
    class EDRCounter : Comparer
    {
        private List<List<string>> autotaskDataFile = new List<List<string>>();
        public EDRCounter(string outName)
        {
            outFileName = outName;
        }

        protected override string convertTerms(string term)
        {
            return term;
        }

        protected override void populateAllData()
        {
            autotaskDataFile = populateCSVData(Master.GetValidCSVFile("Choose the Source File from Autotask"));
        }

        protected override void runComparison()
        {
            // A cancelled file chooser leaves no data, so the run stops without a report.
            if (autotaskDataFile == null) return;
            int total = 0;
            Master.ClearOutput();
            foreach (List<string> list in autotaskDataFile)
            {
                // Column 2 holds the product name; only rows naming the EDR product count, and a
                // row with fewer than four columns, such as a blank line, is skipped.
                if (list.Count < 4) continue;
                if (list[2] != null && list[2].Contains("Endpoint Detection and Response"))
                {
                    
                    string line = "";
                    foreach (string col in list)
                    {
                        line += col + ", ";
                    }
                    Master.WriteLine(line);
                    // The count is cut at the first dot, so "12.00" adds 12; a blank or
                    // non-numeric count throws and stops the run.
                    total += int.Parse(list[3].Split('.')[0]);
                }
            }

            MessageBox.Show("TOTAL EDRs: " + total.ToString());
            // The comma puts the total in the second column of the CSV report.
            outputLines.Add("TOTAL EDRs: ," + total.ToString());
            commitOutputToFile(true);
        }
    }
}
