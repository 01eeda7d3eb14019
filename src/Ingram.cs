/*
 * Builds per-customer subscription lists from two chosen CSV files and prints them one after the
 * other for comparison by eye. Customer and product names in the second file are mapped through
 * convertTermsEitherWay to their counterpart in a fixed pair table; rows whose name maps to
 * nothing are noted and grouped under an empty name. Each customer is built once: runComparison
 * skips names it has already collected, and SetSubscriptions rescans the whole file to gather that
 * customer's rows. populateAllData must run first, because runComparison reads the lists it fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BillingReconciliation
{
    class Ingram : Comparer
    {
        
        /// <summary>
        /// Raw rows of the first chosen file, replaced by populateAllData. It is null after a
        /// cancelled chooser, which runComparison checks before reading.
        /// </summary>
        private List<List<string>> autotaskDataFile = new List<List<string>>();
        /// <summary>
        /// Raw rows of the second chosen file, read with the customer name in column 3, the product
        /// in column 5 and the count in column 16.
        /// </summary>
        private List<List<string>> ingramDataFile = new List<List<string>>();
        /// <summary>
        /// One Customer for each distinct column-0 name of the first file, added by runComparison
        /// in first-seen order.
        /// </summary>
        private List<Customer> autotaskCustomerData = new List<Customer>();
        /// <summary>
        /// One Customer for each distinct mapped name of the second file; every unmapped row falls
        /// under the single Customer whose name is empty.
        /// </summary>
        private List<Customer> ingramCustomerData = new List<Customer>();

        

        /// <summary>
        /// Stores the output name in the base class's outFileName. The probe calls below each run
        /// convertTermsEitherWay, which rewrites its pair log file on every call.
        /// </summary>
        public Ingram(string outName)
        {
            outFileName = outName;
            // These calls go to convertTerms, which maps through convertTermsEitherWay; none of
            // these names has a pair, so they print blank lines.
            Console.WriteLine(convertTerms("Yes"));
            Console.WriteLine(convertTerms("No"));
            Console.WriteLine(convertTerms("Yo Grow"));
        }

        protected override string convertTerms(string term)
        {
            // A name with no pair comes back empty, and its rows gather under one nameless
            // customer.
            return convertTermsEitherWay(term);
        }
        /// <summary>
        /// Strips surrounding double quotes, then returns the other side of the first pair in a
        /// fixed table that holds the term, or an empty string if none does. The first group pairs
        /// customer spellings of the two files; the second maps product names, many of them to an
        /// empty right side. The table is rebuilt on every call and the pair log file is rewritten
        /// each time, so every lookup also does file I/O.
        /// </summary>
        public string convertTermsEitherWay(string term)
        {
            term = term.Trim('"');

            List<(string, string)> terms = new List<(string, string)>();
            //AUTOTASK , INGRAM
            terms.Add(("Quillon Labs", "Quillon Labs"));
            terms.Add(("Brightmoor Estates Group", ""));
            terms.Add(("Pennocks Floor Supply", "Pennock Floor Supply"));
            terms.Add(("Vantro Motors Co.", "Vantro Motors Co"));
            terms.Add(("Tallow Ridge Drilling", ""));
            terms.Add(("QRV Frieght", "QRV Freight"));
            terms.Add(("Halvorsen Builders", "Halvorsen Builders Group, Ltd."));
            terms.Add(("Marrowfield Dinning Co", "Marrowfield Dining Co"));
            terms.Add(("Tevnik, Ltd.", "Tenvik, Ltd."));
            terms.Add(("Lakeshire Realty, Ltd.", ""));
            terms.Add(("Orbeck Advisory, Ltd.", "Orbeck Advisory, Ltd."));
            terms.Add(("Rendall Fabrication Works, Ltd.", "Rendall Fabrication Works"));
            terms.Add(("Ferngate Spans, Ltd.", "Ferngate Spans, Ltd."));
            terms.Add(("Lindqvist Studio", "Lindqvist Studio"));
            terms.Add(("Harrow & Daughters", "Harrow & Daughters"));
            terms.Add(("PQ Kindred Trades, Ltd.", "PQ Kindred Trades, Ltd."));
            terms.Add(("Milo Brennick Works", "Milo Brennick Works, Ltd."));
            terms.Add(("Corliss Fuel Ltd.", "Corliss Fuel Group"));
            terms.Add(("Wyrmfire Ltd", "Wyrmfire, Ltd"));
            terms.Add(("Seaboard Registrars", "Seaboard Registrars"));
            terms.Add(("Sunmere Vitality", "Sunmere Vitality"));
            terms.Add(("Ostrander Vell Partners", "Ostrander Vell Partners"));
            terms.Add(("Rusty Tankard Pub", "Alex Fenwick"));
            terms.Add(("Premier Gala Ltd", ""));
            terms.Add(("Tolliver Woodcraft", "Tolliver Woodcraft"));
            terms.Add(("Sam Whitcomb Boilers", "Sam Whitcomb Boiler"));
            terms.Add(("Vescari Ltd", "Vescari Wholesale, Ltd"));
            terms.Add(("KCoat Plus", "K-Coat"));
            terms.Add(("Thornquist Holdings", "Thornquist Holdings"));
            terms.Add(("Tress Studio Lumen", "Tress Studio Lumen"));
            terms.Add(("Archer Vale Partners", "Archer Vale Partners, Ltd."));
            terms.Add(("Ember Skies", ""));
            terms.Add(("Novacraft Tooling, Ltd.", "Novacraft Tooling, Ltd."));
            terms.Add(("K&K Bargains", "K & K Bargains"));
            terms.Add(("Eli Pellerin Collision Repair Ltd.", "Eli Pellerin Collision"));
            terms.Add(("Marwick Coverage Brokers", "Marwick Coverage Brokers"));
            terms.Add(("Delmont Electrics, Ltd.", "Delmont Electrics Ltd."));
            terms.Add(("Ashby Sisers Pipefitting and Boilers", "Ashby Sisters Pipefitting & Boilers"));
            terms.Add(("Otto's Garage Hub", "Otto's Garage Hub"));
            terms.Add(("Calm Tide Spa & Well Being", "Calm Tide Spa & Wellbeing"));
            terms.Add(("Rosa Whitlock", "Rosa Whitlock"));
            terms.Add(("Crestline Exhaust", ""));
            terms.Add(("RT Appraisal", "R&T Appraisal Group, Ltd."));
            terms.Add(("Pembry Gavel", "Pembry Gavel House"));
            terms.Add(("SproutWell", "SproutWell"));
            terms.Add(("Highmark Funds & Counsel", ""));
            terms.Add(("Pinnacle Ledger", "Pinnacle Ledger Ltd"));
            terms.Add(("Vellum Packworks", "Vellum Packworks"));
            terms.Add(("Carebridge Outreach", "Carebridge Outreach"));
            terms.Add(("Hollis Hardware Depot", "Hollis Hardware Depot"));
            terms.Add(("Dana Fairbrook, EA", "Dana Fairbrook"));
            terms.Add(("Clearstream Systems", "Clearstream Systems, Ltd."));
            terms.Add(("T.J. Morrow", "T. J. Morrow & Partners"));
            terms.Add(("Parcel Hut", "Parcel Hut"));
            terms.Add(("Clever Rooms", ""));
            terms.Add(("Gus's Panelbeaters", "Gus's Panel Beaters Ltd."));
            terms.Add(("Brantwood Fuel", "Brantwood Fuel"));
            terms.Add(("Brackwell Township, Northshire", "Brackwell Township"));
            terms.Add(("Dunford Township", "Dunford Township"));
            terms.Add(("Tripoint Intl", "Tripoint Digital Assets, Ltd."));
            terms.Add(("Corbin Motorcars", "Corbin Motorcars"));
            //FROM INGRAM
            terms.Add(("Azure Information Protection Premium P1(Monthly Pre-Paid)", ""));
            terms.Add(("Azure New Commerce Experience(NCE)", ""));
            terms.Add(("Azure Reserved Instances(NCE only)", ""));
            terms.Add(("Common Area Phone(Monthly Pre-Paid)", ""));
            terms.Add(("Exchange Online(Plan 1)(Monthly Pre - Paid)", "Exchange Online (Plan 1)"));
            terms.Add(("L2 Reseller Service Plan", ""));
            terms.Add(("Microsoft 365 Apps for Business(Monthly Pre - Paid)", "Microsoft 365 Apps"));
            terms.Add(("Microsoft 365 Apps for Enterprise(Monthly Pre - Paid)", ""));
            terms.Add(("Microsoft 365 Business Basic(Monthly Pre - Paid)", ""));
            terms.Add(("Microsoft 365 Business Premium(Monthly Pre-Paid)", ""));
            terms.Add(("Microsoft 365 Business Standard(Monthly Pre - Paid)", "Microsoft 365 Business Standard"));
            terms.Add(("Microsoft 365 E3(Monthly Pre - Paid)", ""));
            terms.Add(("Microsoft 365 F1(Monthly Pre - Paid)", ""));
            terms.Add(("Office 365 E1(Monthly Pre - Paid)", "O365 Enterprise E1"));
            terms.Add(("Office 365 E3(Monthly Pre - Paid)", "O365 Enterprise E3"));
            terms.Add(("Office 365 E5(Monthly Pre - Paid)", "O365 Enterprise E5"));
            terms.Add(("Project Online Essentials (Monthly Pre-Paid)", ""));
            terms.Add(("Project Plan 3(Monthly Pre - Paid)", ""));
            terms.Add(("Visio Plan 1(Monthly Pre - Paid)", ""));
            terms.Add(("Visio Plan 2(Monthly Pre - Paid)", ""));
            terms.Add(("Windows 10 Enterprise E3(Monthly Pre - Paid)", ""));
            //write to file

            string termFile = "C:\\Temp\\termConversion.txt";
            // Deleting first means the log holds only the current call's lines, even though the
            // writer below opens in append mode.
            if (File.Exists(termFile))
                File.Delete(termFile);
            using (StreamWriter logFile = new StreamWriter(termFile, true))
            {

                foreach ((string, string) tup in terms)
                {

                        // Each logged line starts with the total pair count in parentheses, not
                        // the pair's position, then gives both names in quotes. Logging stops at
                        // the matching pair, because the return below leaves the loop and disposes
                        // the writer.
                        logFile.WriteLine("(" + terms.Count.ToString() + ") \"" + tup.Item1 + "\", \"" + tup.Item2 + "\"");
                    Console.WriteLine("\"" + tup.Item1 + "\", \"" + tup.Item2 + "\"");
                    // The left side is checked before the right, and pairs are checked in list
                    // order, so the first pair holding the term on either side decides. A pair
                    // with the same text on both sides returns the term unchanged.
                    if (tup.Item1 == term)
                    {
                        return tup.Item2;
                    }
                    else if (tup.Item2 == term)
                    {
                        return tup.Item1;
                    }
                }
            }

            // Reached only when no pair holds the term; runComparison treats this empty result as
            // unmapped and writes a note.
            return "";
        }

        /// <summary>
        /// Opens two file choosers in turn, source file first. runComparison needs both lists
        /// filled before it runs.
        /// </summary>
        protected override void populateAllData()
        {
            autotaskDataFile = populateCSVData(Master.GetValidCSVFile("Choose the Source File from Autotask"));
            ingramDataFile = populateCSVData(Master.GetValidCSVFile("Choose the Source File from Ingram-Micro"));
        }

        /// <summary>
        /// Prints the first file's customers, then the second file's, each with its subscription
        /// lines, and stores every new Customer in the matching list. It writes no report rows;
        /// only the unmapped-name notes go to notesLines.
        /// </summary>
        protected override void runComparison()
        {
            // A cancelled file chooser leaves no data, so the run stops.
            if (autotaskDataFile == null || ingramDataFile == null) return;
            Master.WriteLine("Autotask---------------------------------------------------------------");
            foreach (List<string> list in autotaskDataFile)
            {
                // Rows with fewer than four columns, such as blank lines, are skipped.
                if (list.Count < 4) continue;
                // Column 0 is the customer name. The header row is visited here too and becomes a
                // Customer, but SetSubscriptions skips row 0, so that entry has no subscriptions
                // unless another row shares its name.
                string custName = list[0];
                // Later rows of a customer that is already built are skipped, because
                // SetSubscriptions gathered all of that customer's rows on the first sighting.
                if (CustomerExistInData(autotaskCustomerData, custName)) continue;

                Customer newCust = new Customer(custName);
                newCust.subscriptions = SetSubscriptions(autotaskDataFile, custName);
                newCust.Write();
                autotaskCustomerData.Add(newCust);
            }

            Master.WriteLine("Ingram---------------------------------------------------------------");
            foreach (List<string> list in ingramDataFile)
            {
                // Rows too short to hold the seat count in column 16, such as blank lines, are
                // skipped.
                if (list.Count < 17) continue;
                string custName = convertTerms(list[3]);
                // This check runs before the duplicate check, so every row with an unmapped name
                // writes its own note, not just the first such row.
                if(custName == "")
                {
                    WriteNote(list[3] + " was unable to mapped to a common term...");
                }
                if (CustomerExistInData(ingramCustomerData, custName)) continue;
                
                Customer newCust = new Customer(custName);
                // Passes the second file's layout: name in column 3, product in column 5, count in
                // column 16. Both names are mapped, so a row's name compares equal to custName,
                // which was mapped above.
                newCust.subscriptions = SetSubscriptions(ingramDataFile, custName, 3, 5, 16, true);
                newCust.Write();
                ingramCustomerData.Add(newCust);
            }
        }
        
        /// <summary>
        /// Rescans every row of dataFile and collects the rows whose name equals customerName,
        /// mapping the name first when convertingTerms is set. Building all customers therefore
        /// costs rows times customers. The defaults fit the first file: name in column 0, product
        /// in column 2, count in column 3.
        /// </summary>
        private List<Subscription> SetSubscriptions(List<List<string>> dataFile, string customerName, int nameIndex = 0, int subNameIndex = 2, int countIndex = 3, bool convertingTerms = false)
        {
            List<Subscription> subscriptions = new List<Subscription>();
            foreach (List<string> list in dataFile)
            {
                // The count column is the last one read; shorter rows, such as blank lines, are
                // skipped.
                if (list.Count <= countIndex) continue;
                string custName = list[nameIndex];
                if (convertingTerms) 
                    custName = convertTerms(custName);

                // IndexOf compares list references, so only the first row object is treated as the
                // header and skipped.
                if (dataFile.IndexOf(list) == 0) continue; //ignore first
                if (custName != customerName) continue;
                string subName = list[subNameIndex];
                if (convertingTerms) subName = convertTerms(subName);
                // Whitespace is trimmed and everything from the first dot on is dropped, so
                // "12.00" becomes 12 and " 7.5" becomes 7; no rounding is done.
                string count = list[countIndex].Trim().Split('.')[0];
                // A count that does not parse drops that row with a note instead of stopping the run.
                try
                {
                    // int.Parse throws on empty or non-numeric text and on values outside the int
                    // range; the catch turns either case into a note.
                    int num = int.Parse(count);
                    subscriptions.Add(new Subscription(subName, num));
                }
                catch (Exception)
                {
                    WriteNote(custName + ": " + subName + " has a count that is not a number, " + list[countIndex]);
                }
                
            }

            return subscriptions;

        }

        /// <summary>
        /// Linear search by exact, case-sensitive name, so that each customer is built only once
        /// per file.
        /// </summary>
        private bool CustomerExistInData(List<Customer> customerData, string name)
        {
            foreach (Customer cust in customerData)
                if (cust.name == name) return true;
            return false;
        }

        /// <summary>
        /// Sends the note to Master.WriteLog with false as its second argument and also keeps it in
        /// notesLines.
        /// </summary>
        private void WriteNote(string input)
        {
            Master.WriteLog(input, false);
            notesLines.Add(input);
        }
    }
}
