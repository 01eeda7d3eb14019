using Xunit;

namespace BillingReconciliation.Tests
{
    public class IngramTests
    {
        [Fact]
        public void ConvertTTermsMapsBothWaysTrimsQuotesAndGivesEmptyWithoutAPair()
        {
            Ingram ingram = new Ingram("test");
            Assert.Equal("Pennock Floor Supply", ingram.convertTTerms("Pennocks Floor Supply"));
            Assert.Equal("Pennocks Floor Supply", ingram.convertTTerms("Pennock Floor Supply"));
            Assert.Equal("Tevnik, Ltd.", ingram.convertTTerms("\"Tenvik, Ltd.\""));
            Assert.Equal("", ingram.convertTTerms("Unknown Client Co"));
        }
    }
}
