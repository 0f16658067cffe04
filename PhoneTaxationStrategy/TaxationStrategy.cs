namespace PhoneTaxationStrategy
{
    public abstract class TaxationStrategy
    {
        /// <summary>
        /// Returns the tax owed on money; subtract is an extra amount removed first.
        /// </summary>
        public abstract double GetTaxation(double money, double subtract);
    }
}
