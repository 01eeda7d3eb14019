/*
 * Checks the CSV reading, site-name conversion and report writing of Workstations through a
 * subclass that exposes its protected members, using temporary files for input and output.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace BillingReconciliation.Tests
{
    /// <summary>
    /// Opens the protected members of Workstations and its base Comparer to the tests.
    /// </summary>
    class OpenWorkstations : Workstations
    {
        public OpenWorkstations() : base("test") { }
        public List<List<string>> Read(string fileName) { return populateCSVData(fileName); }
        public string Convert(string term) { return convertTerms(term); }
        /// <summary>
        /// Sets the target file and appends the lines before committing, since commitOutputToFile
        /// writes from these inherited fields; lines add to any already in outputLines.
        /// </summary>
        public void Commit(string file, params string[] lines)
        {
            outputFile = file;
            outputLines.AddRange(lines);
            commitOutputToFile();
        }
    }

    public class ComparerTests
    {
        [Fact]
        public void CsvReaderKeepsAQuotedCommaAndGivesNullForNoFile()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "\"Tenvik, Ltd.\",Managed Services,PC/Laptop,3.00\n");
            List<List<string>> rows = new OpenWorkstations().Read(file);
            // The quoted comma does not split the cell, and the quotes stay in the cell text, so
            // there are four cells.
            Assert.Equal(new[] { "\"Tenvik, Ltd.\"", "Managed Services", "PC/Laptop", "3.00" }, rows[0]);
            // An empty file name gives null, not an empty list.
            Assert.Null(new OpenWorkstations().Read(""));
        }

        [Fact]
        public void ConvertTermsJoinsTownshipSitesAndDropsUnknownSites()
        {
            OpenWorkstations workstations = new OpenWorkstations();
            // Both of these sites map to the same township name.
            Assert.Equal("Elmstead Township", workstations.Convert("Elmstead Constabulary - MANAGED"));
            Assert.Equal("Elmstead Township", workstations.Convert("Elmstead Municipal Offices - MANAGED"));
            // A site with no mapping gives null.
            Assert.Null(workstations.Convert("Ferngate Spans - MANAGED"));
        }

        [Fact]
        public void WorkstationsReportKeepsANameWithACommaInOneQuotedCell()
        {
            string file = Path.GetTempFileName();
            new OpenWorkstations().Commit(file, "Tenvik, Ltd.,3,4,,1");
            // The name is wrapped in quotes so its comma stays in one cell, and the empty cell
            // between 4 and 1 is kept.
            Assert.Equal(new[] { "\"Tenvik, Ltd.\",3,4,,1" }, File.ReadAllLines(file));
        }
    }
}
