using System;

namespace PhoneTaxationStrategy
{
    public abstract class WorkTaxation : TaxationStrategy
    {
        protected int[] needToSubtract;
        protected double[] TaxLimit;
        protected double[] TaxRate;
        protected int start;

        public WorkTaxation(int[] needToSubtract, Double[] TaxLimit, Double[] TaxRate, int start)
        {
            this.needToSubtract = needToSubtract;
            this.TaxLimit = TaxLimit;

            this.TaxRate = TaxRate;
            this.start = start;
        }

        public override double GetTaxation(double money, double subtract = 0)
        {
            // The threshold start and the caller's subtract are both taken off before any bracket
            // is looked up.
            double realMoney = money - start - subtract;
            // TaxLimit holds ascending bracket upper limits, parallel to TaxRate and needToSubtract.
            // The last limit is Double.MaxValue, so a bracket always matches for real numbers.
            for (int i = 0; i < this.TaxLimit.Length; i++)
            {
                if (realMoney <= this.TaxLimit[i])
                {
                    // Quick deduction, e.g. PersonalTaxation, money 8500: 8500-3500=5000, bracket
                    // 9000, 5000*0.2-555=445.
                    realMoney = realMoney * this.TaxRate[i] - this.needToSubtract[i];
                    break;
                }
            }
            // A zero or negative remainder hits the first bracket, rate 0, so tax is never
            // negative.
            return realMoney < 0 ? 0 : realMoney;
        }
    }

    public class ServiceTaxation : TaxationStrategy
    {
        public override double GetTaxation(double money, double subtract = 0)
        {
            // Deduct once: 800 up to 4000, 20% above.
            money = money <= 4000 ? money - 800 : money * 0.8;
            double tax = money * 0.2;
            if (money > 20000) // a further 10% on the part above 20000
            {
                tax += (money <= 50000 ? (money - 20000) * 0.1
                    : 3000 + (money - 50000) * 0.2); // 3000, and a further 20% on the part above 50000
            }

            return tax < 0 ? 0 : tax;
        }
    }

    public class RemunerationTaxation : TaxationStrategy
    {
        public override double GetTaxation(double money, double subtract = 0)
        {
            // Deducted as in ServiceTaxation; the 20% tax is then reduced by 30%.
            money = money <= 4000 ? money - 800 : money * 0.8;
            return money < 0 ? 0 : money * 0.2 * 0.7;
        }
    }

    public class TaxationContext
    {
        public TaxationStrategy strategy { get; private set; }

        public TaxationContext(string typeName)
        {
            // typeName must be a class name in this namespace; the cast fails for a type that is
            // not a TaxationStrategy.
            this.strategy = (TaxationStrategy)System.Reflection.Assembly.Load("PhoneTaxationStrategy").CreateInstance("PhoneTaxationStrategy." + typeName);
        }

        public double GetTaxation(double money, double subtract)
        {
            return this.strategy.GetTaxation(money, subtract);
        }
    }

    public class SelfEmployedTaxation : WorkTaxation
    {
        public SelfEmployedTaxation()
            : base(new int[] { 0, 0, 750, 3750, 9750, 14750 }, new Double[] { 0.0, 15000.0, 30000.0, 60000.0, 100000.0, Double.MaxValue }, new Double[] { 0, 5d / 100, 10d / 100, 20d / 100, 30d / 100, 35d / 100 }, 0)
        {
        }
    }

    public class BusinessTaxation : SelfEmployedTaxation
    {
        public override double GetTaxation(double money, double subtract = 0)
        {
            // subtract is scaled by 2000 before being taken off.
            return base.GetTaxation(money, subtract * 2000);
        }
    }

    public class PersonalTaxation : WorkTaxation
    {
        public PersonalTaxation()
            : base(new int[] { 0, 0, 105, 555, 1005, 2755, 5505, 13505 }, new Double[] { 0.0, 1500.0, 4500.0, 9000.0, 35000.0, 55000.0, 80000.0, Double.MaxValue }, new Double[] { 0, 3d / 100, 10d / 100, 20d / 100, 25d / 100, 30d / 100, 35d / 100, 45d / 100 }, 3500)
        {
        }
    }

    public class AccidentalGetTaxation : TaxationStrategy
    {
        public override double GetTaxation(double money, double subtract = 0)
        {
            // Flat 20%; subtract is ignored.
            return money * 0.2;
        }
    }

    public class PrerogativeTaxation : TaxationStrategy
    {
        public override double GetTaxation(double money, double subtract = 0)
        {
            // Above 4000, 20% is deducted.
            money = money <= 4000 ? money - 800 : money * 0.8;
            return money < 0 ? 0 : money * 0.2;
        }
    }
}
