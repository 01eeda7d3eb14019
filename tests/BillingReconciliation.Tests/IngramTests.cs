/*
 * Checks that Ingram's name lookup maps each pair in both directions and strips surrounding quotes
 * before lookup.
 */
using Xunit;

namespace BillingReconciliation.Tests
{
    public class IngramTests
    {
        [Fact]
        public void ConvertTermsEitherWayMapsBothWaysTrimsQuotesAndGivesEmptyWithoutAPair()
        {
            Ingram ingram = new Ingram("test");
            Assert.Equal("Pennock Floor Supply", ingram.convertTermsEitherWay("Pennocks Floor Supply"));
            Assert.Equal("Pennocks Floor Supply", ingram.convertTermsEitherWay("Pennock Floor Supply"));
            Assert.Equal("Tevnik, Ltd.", ingram.convertTermsEitherWay("\"Tenvik, Ltd.\""));
            // A name with no pair gives an empty string, where Comparer's convertTerms gives null.
            Assert.Equal("", ingram.convertTermsEitherWay("Unknown Client Co"));
        }
    }
}
