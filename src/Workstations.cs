/*
 * Reconciles per-customer workstation counts between two chosen CSV files and writes a comparison
 * report. runComparison reads licence rows from the first file and counts one workstation per
 * asset row of the second, after mapping each name through convertTerms. It sorts both lists and
 * emits one five-field line for each customer found in both. It then sums those lines into a
 * totals row and appends fixed trailer lines, and the overridden commitOutputToFile re-quotes the
 * name field before writing. populateAllData must fill both lists first; a null list ends the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;






namespace BillingReconciliation
{
    class Workstations : Comparer
    {
        private string IdentifierConverter = Directory.GetCurrentDirectory() + "\\AutotaskIdentifierConverter.csv";
        private List<List<string>> autotaskDataFile = new List<List<string>>();
        private List<List<string>> WorkstationDataFile = new List<List<string>>();


        public Workstations(string outName)
        {
            outFileName = outName;
        }

        /// <summary>
        /// Asks for the source file, then the workstation comparison file; runComparison requires
        /// both lists.
        /// </summary>
        protected override void populateAllData()
        {
            autotaskDataFile = populateCSVData(Master.GetValidCSVFile("Choose the Source File from Autotask"));
            WorkstationDataFile = populateCSVData(Master.GetValidCSVFile("Choose the Compairson File for Workstations"));
        }

        protected override void runComparison()
        {
            // A cancelled file chooser leaves no data, so the run stops without a report.
            if (autotaskDataFile == null || WorkstationDataFile == null) return;
            Master.ClearOutput();
            // Holds one entry per mapped customer of the comparison file, with the number of asset
            // rows counted for it.
            List<ReconciliationData> workstationCount = new List<ReconciliationData>();
            // Holds one entry per matching licence row of the source file, so a customer with two
            // such rows appears twice.
            List<ReconciliationData> autotask = new List<ReconciliationData>();

            foreach (List<string> list in autotaskDataFile)
            {
                // Rows with fewer than four columns, such as blank lines, are skipped.
                if (list.Count < 4) continue;
                // A row with more than four columns is taken to have a comma inside the customer
                // name. The first two cells are rejoined with a comma and the first is removed, so
                // "Foo", " Ltd.", x, lic, "5" becomes "Foo, Ltd.", x, lic, "5" and the later
                // indexes line up.
                if(list.Count > 4)
                {
                    list[1] = list[0] + "," + list[1];
                    list.RemoveAt(0);
                }

                if (isAWorkstationLicenseName(list[2]))
                {
                    // Surrounding quotes are trimmed from the name, and the count keeps only the
                    // part before the first dot, so "12.00" gives 12. A count that does not parse
                    // throws out of runComparison.
                    autotask.Add(new ReconciliationData(list[0].Trim('"'), int.Parse(list[3].Split('.')[0])));
                    continue;
                }
            }
            

            //workstation counting
            bool assetsTableFound = false;
            // Rows are counted only after the row whose first cell is the assets table marker has
            // been seen. From then on, each row of five or more columns, other than a row equal to
            // the mobile table marker, adds one workstation to its mapped customer.
            for (int i = 0; i < WorkstationDataFile.Count; i++)
            {
                if (WorkstationDataFile[i].Count < 5) continue;
                if (assetsTableFound && WorkstationDataFile[i][0] != "txt_HW_MobileTable_CustomerName")
                {
                    string name;
                    // A null from convertTerms skips the row, which drops both unlisted names and
                    // the one excluded name. A mapped name is written back into the row.
                    if ((name = convertTerms(WorkstationDataFile[i][0])) != null)
                    {
                        WorkstationDataFile[i][0] = name;
                    }
                    else
                    {
                        continue;
                    };

                    bool nameAlreadyAdded = false;
                    // Several source names map to one target, so their rows add into a single
                    // entry. For example, two sites of one customer with 3 and 4 rows give one
                    // entry of 7.
                    foreach (ReconciliationData data in workstationCount)
                    {
                        if (data.customerName == WorkstationDataFile[i][0])
                        {
                            data.Workstations++;
                            nameAlreadyAdded = true;
                        }
                    }

                    if (!nameAlreadyAdded)
                    {
                        workstationCount.Add(new ReconciliationData(WorkstationDataFile[i][0], 1));
                    }
                    
                }
                // This is checked after the counting branch, so the marker row itself is never
                // counted.
                if (WorkstationDataFile[i][0] == "txt_HW_AssetsTable_CustomerName")
                {
                    assetsTableFound = true;
                }
                
            }
            // Sorting by name orders the report rows; the matching below is by name equality, not
            // position.
            ReconciliationData.Sort(ref workstationCount);
            ReconciliationData.Sort(ref autotask);

            // The totals loop reads outputLines from index 1, so this header must be the first
            // line written.
            WriteOutputLine("Name, Autotask Workstations, NCentral Workstations, Autotask Extras, NCentral Extras");
            // A line is written only for names present in both lists. A customer found on just one
            // side does not appear in the report or in its totals.
            foreach (ReconciliationData autotaskData in autotask)
            {
                foreach(ReconciliationData wData in workstationCount)
                {
                    
                    if (autotaskData.customerName == wData.customerName)
                    {
                        string outputLine = GenerateOutputLine(autotaskData, wData);
                        if(outputLine != null)
                            WriteOutputLine(outputLine);
                    }
                }
            }
            int WSTotal = 0;
            int NCTotal = 0;
            int extraWS = 0;
            int extraNC = 0;
            // Sums the data rows back out of their text. The extra columns are blank when zero, so
            // int.Parse throws there and the empty catch leaves that total unchanged; the first
            // two counts are parsed without a guard.
            for (int i = 1; i < outputLines.Count; i++)//skip top row
            {
                int exceptionFix = 0;
                string[] split = outputLines[i].Split(',');
                // A name holding one comma splits into six fields, so the indexes shift by one:
                // "Foo, Ltd.,4,6,,2" reads 4, 6, a blank, then 2.
                if (split.Length > 5)
                {
                    exceptionFix++;
                }
                WSTotal += int.Parse(split[1 + exceptionFix]);
                NCTotal = NCTotal + int.Parse(split[2 + exceptionFix]);
                try
                {
                    extraWS = extraWS + int.Parse(split[3 + exceptionFix]);
                }
                catch (Exception)
                {

                }
                try
                {
                    extraNC = extraNC + int.Parse(split[4 + exceptionFix]);
                }
                catch(Exception)
                {

                }
                
                
            }
            // Five fields, matching the data rows, so commitOutputToFile can read its last four.
            string totalsLine = string.Format("Totals:,{0},{1},{2},{3}", WSTotal, NCTotal, extraWS, extraNC);
            WriteOutputLine(totalsLine);


            // Trailer lines are padded with four commas so each splits into at least five fields,
            // which commitOutputToFile requires.
            WriteOutputLine(",,,,");
            WriteOutputLine("Excluded Companies:,,,,");
            WriteOutputLine("Gus's Panelbeaters,,,,");
            WriteOutputLine("Ferngate Spans,,,,");
            WriteOutputLine("Home End Users,,,,");
            WriteOutputLine(",,,,");
            WriteOutputLine("Notes:,,,,");
            WriteOutputLine("Elmstead has both TH and PD under one contract,,,,");
            WriteOutputLine("Brackwell has both TH and PD under one contract,,,,");
            WriteOutputLine("Dunford has both TH and PD under one contract,,,,");
            // These dumps go to Master.WriteLine only, not to the report file.
            foreach (ReconciliationData data in autotask)
            {
                data.print("AUTO TASK OUTPUT: ");
            }
            foreach (ReconciliationData data in workstationCount)
            {
                data.print("WORKSTAION OUTPUT: ");
            }
            Master.WriteLine(String.Format("AUTO: {0} - WORK: {1}", autotask.Count, workstationCount.Count));
            commitOutputToFile(true);
        }

        /// <summary>
        /// Writes outputLines to outputFile, overwriting any earlier file. Every line must split
        /// into at least five comma fields. The last four fields are copied as they are, and all
        /// fields before them are rejoined with commas and wrapped in quotes. So "Foo, Ltd.,4,6,,2"
        /// is written with Foo, Ltd. in quotes followed by ,4,6,,2, and the name stays one CSV
        /// cell.
        /// </summary>
        protected override void commitOutputToFile(bool openAfter = false)//override for Workstations, diff write logic
        {
            using (StreamWriter file = new StreamWriter(outputFile))
            {
                foreach (string outputLine in outputLines)
                {
                    string[] split = outputLine.Split(',');
                    string nameCombined = "";
                    for (int i = 0; i < split.Length - 4; i++)
                    {
                        if (i + 1 < split.Length - 4)
                            nameCombined += split[i] + ",";
                        else
                            nameCombined += split[i];
                    }
                    file.WriteLine("\"" + nameCombined + "\"," + split[split.Length - 4] + "," + split[split.Length - 3] + "," + split[split.Length - 2] + "," + split[split.Length - 1]);
                }
            }

            // When openAfter is true, the written file is handed to Process.Start after the writer
            // has been closed.
            if (openAfter)
            {
                Process.Start(outputFile);
                return;
            }
        }

        /// <summary>
        /// Builds one five-field report line for a matched pair: name, source count, comparison
        /// count, then the difference in whichever extra column belongs to the larger side, with
        /// the other left blank. For example, 10 and 7 give "Name,10,7,3," and 5 and 8 give
        /// "Name,5,8,,3"; equal counts leave both extra columns blank. Different names return null,
        /// and the caller skips null.
        /// </summary>
        private string GenerateOutputLine(ReconciliationData autotask, ReconciliationData workstations)
        {
            if (autotask.customerName != workstations.customerName) return null; //we dont want to deal with this

            if(autotask.Workstations > workstations.Workstations)//autotask has more
            {                                                    //autotask , ncentral , extraautotaskws , extraNCws
                return string.Format("{0},{1},{2},{3},", autotask.customerName, autotask.Workstations, workstations.Workstations, autotask.Workstations - workstations.Workstations);
            }
            else if(autotask.Workstations < workstations.Workstations)//ncentral has more
            {
                return string.Format("{0},{1},{2},,{3}", autotask.customerName, autotask.Workstations, workstations.Workstations , workstations.Workstations - autotask.Workstations);
            }
            else if (autotask.Workstations == workstations.Workstations) //equals
            {
                return string.Format("{0},{1},{2},,", autotask.customerName, autotask.Workstations, workstations.Workstations);
            }
            return null;
        }
        
        
       


        /// <summary>
        /// Maps a comparison-file customer cell, matched exactly and case-sensitively, to the
        /// source file's spelling. Several cells map to one name, so their workstations merge.
        /// Unlisted cells, and one listed excluded name, return null, which makes runComparison
        /// skip the row.
        /// </summary>
        protected override string convertTerms(string term)
        {
            switch (term)
            {
                case "Pennock Floor Supply - MANAGED":
                    return "Pennock Floor Supply";
                case "Vantro Dealership - MANAGED":
                    return "Vantro Motors Co";
                case "QRV Freight - MANAGED":
                    return "QRV Freight";
                case "Halvorsen Builders - MANAGED":
                    return "Halvorsen Builders Group, Ltd.";
                case "Tenvik - MANAGED":
                    return "Tenvik, Ltd.";
                case "Orbeck Advisory - Monitored":
                    return "Orbeck Advisory, Ltd.";
                case "Rendall Fabrication - MANAGED":
                    return "Rendall Fabrication Works";
                case "Outline Precision Dies - MANAGED":
                    return "Outline Precision Dies";
                case "Harrow & Daughters - MONITORED":
                    return "Harrow & Daughters";
                case "Milo Brennick Works - MONITORED":
                    return "Milo Brennick Works, Ltd.";
                case "Corliss Fuel - MANAGED":
                    return "Corliss Fuel Group";
                case "Seaboard Registrars - MONITORED":
                    return "Seaboard Registrars";
                case "Stretchwell Co - MANAGED":
                    return "Stretchwell, a Pliantex Group Firm.";
                case "Sam Whitcomb - MONITORED":
                    return "Sam Whitcomb Boiler";
                case "Novacraft Tooling - MONITORED":
                    return "Novacraft Tooling, Ltd.";
                case "Marwick Coverage - MANAGED":
                    return "Marwick Coverage Brokers";
                case "Harwick Cosmetology School - MONITORED":
                    return "Harwick Cosmetology School";
                case "Harwick Motors - MANAGED":
                    return "Harwick Motors Dealership";
                case "Delmont Electrics Ltd. - MANAGED":
                    return "Delmont Electrics Ltd.";
                case "Ashby Sis. P&B - MANAGED":
                    return "Ashby Sisters Pipefitting & Boilers";
                case "Ottos Garage Hub - MANAGED":
                    return "Otto's Garage Hub";
                case "R&T Appraisal - MANAGED":
                    return "R&T Appraisal Group, Ltd.";
                case "VELLUM Packworks Intl - MANAGED":
                    return "Vellum Packworks";
                case "Hollis Hardware Depot - MANAGED":
                    return "Hollis Hardware Depot";
                case "Clearstream Systems - MONITORED":
                    return "Clearstream Systems, Ltd.";
                case "Parcel Hut - MONITORED":
                    return "Parcel Hut";
                case "Guss Panel Beaters Ltd. - MONITORED":
                    return null;
                case "Brantwood Fuel - MANAGED":
                    return "Brantwood Fuel";
                case "Elmstead Constabulary - MANAGED":
                    return "Elmstead Township";
                case "Brackwell Constabulary - MANAGED":
                    return "Brackwell Township";
                case "Dunford Constabulary - MANAGED":
                    return "Dunford Township";
                case "Elmstead Municipal Offices - MANAGED":
                    return "Elmstead Township";
                case "Brackwell Municipal Hall - MANAGED":
                    return "Brackwell Township";
                case "Dunford Municipal Hall - MANAGED":
                    return "Dunford Township";
                case "Corbin Motorcars - T&M":
                    return "Corbin Motorcars";
                default:
                    return null;

            }
        }

        private bool nameNotAnException(string input)
        {
            return input != "Ferngate Spans - MANAGED" && input != "Home End User Clients - T&M" && input != "Guss Panel Beaters Ltd. - MONITORED";
        }


        /// <summary>
        /// Returns true only for an exact match with one of the two licence names. No trimming is
        /// done, so a name with quotes or spaces around it does not match.
        /// </summary>
        private bool isAWorkstationLicenseName(string input)//0 autotask sheet
        {
            string[] names = new string[] {"_Workstation Monitor Agent", "PC/Laptop"};
            foreach (string name in names)
            { 
                    if(name == input) return true;
            }
            return false;
        }
    }
}
