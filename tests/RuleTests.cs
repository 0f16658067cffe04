/*
 * Checks each named rule at the incomes where its computation turns, building TaxationContext from
 * the rule name with a deduction of 0 and comparing to six decimal places. The pairs show, for
 * example, that PrerogativeTaxation gives 640 at 4000 and 640.16 at 4001, and that an income of
 * 500 gives no tax.
 */
using PhoneTaxationStrategy;
using Xunit;

namespace PhoneTaxation.Tests
{
    /// <summary>
    /// The rules at their edges, chosen by name through TaxationContext as PageMoney does.
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData("PrerogativeTaxation", 4000, 640)]
        [InlineData("PrerogativeTaxation", 4001, 640.16)]
        [InlineData("PrerogativeTaxation", 500, 0)]
        [InlineData("RemunerationTaxation", 3000, 308)]
        [InlineData("RemunerationTaxation", 5000, 560)]
        [InlineData("RemunerationTaxation", 500, 0)]
        [InlineData("ServiceTaxation", 62500, 13000)]
        [InlineData("ServiceTaxation", 75000, 17000)]
        [InlineData("ServiceTaxation", 500, 0)]
        [InlineData("PersonalTaxation", 3000, 0)]
        public void RuleGivesTheTaxAtItsEdges(string rule, double income, double tax)
        {
            Assert.Equal(tax, new TaxationContext(rule).GetTaxation(income, 0), 6);
        }
    }
}
