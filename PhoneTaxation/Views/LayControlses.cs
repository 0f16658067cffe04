/*
 * Supplies the label texts and visibilities for the money-entry page shared by every kind of
 * income, with one subclass per kind. The page passes a class name from its query string to
 * GetLayControls, which builds that subclass by reflection. The page then copies the properties
 * onto its controls. Each subclass fixes every value in its constructor.
 */
using System.Reflection;
using System.Windows;

namespace PhoneTaxation.Views
{
    public class LayControlses
    {
        /// <summary>
        /// typeName must be the bare name of a LayControls subclass in PhoneTaxation.Views, such as
        /// SalaryLayControls. The namespace is prefixed here and the public parameterless
        /// constructor is run. If no type has that name, CreateInstance gives null and the cast
        /// hands that null to the caller.
        /// </summary>
        public static LayControls GetLayControls(string typeName)
        {
            Assembly asm = System.Reflection.Assembly.Load("PhoneTaxation");
            return (LayControls)asm.CreateInstance("PhoneTaxation.Views." + typeName);
        }
    }
    /// <summary>
    /// The setters are protected, so only a subclass constructor fills these values.
    /// </summary>
    public abstract class LayControls
    {
        /// <summary>
        /// 页面标题
        /// </summary>
        public string PageTitleText { get; protected set; }
        /// <summary>
        /// 金额输入框标题
        /// </summary>
        public string TbSalaryText { get; protected set; }
        /// <summary>
        /// 减免框标题是否显示
        /// </summary>
        public Visibility TbSubtractIsVisibility { get; protected set; }
        /// <summary>
        /// 减免框标题
        /// </summary>
        public string TbSubtractText { get; protected set; }
        /// <summary>
        /// 减免框是否显示
        /// </summary>
        public Visibility TxtSubtractIsVisibility { get; protected set; }
       
        public LayControls(string pageTitleText, string tbSalaryText, Visibility tbSubtractIsVisibility, string tbSubtractText, Visibility txtSubtractIsVisibility)
        {
            this.PageTitleText = pageTitleText;
            this.TbSalaryText = tbSalaryText;
            this.TbSubtractIsVisibility = tbSubtractIsVisibility;
            this.TbSubtractText = tbSubtractText;
            this.TxtSubtractIsVisibility = txtSubtractIsVisibility;
        }
    }
    /// <summary>
    /// Salary, Privately and Business are the three subclasses that show the second entry row. The
    /// others pass an empty label and Collapsed for both visibilities.
    /// </summary>
    public class SalaryLayControls : LayControls
    {
        public SalaryLayControls() : base("工资薪金所得", "税前月收入：", Visibility.Visible, "社保/公积金：", Visibility.Visible)
        { }
    }
    public class WorkLayControls : LayControls
    {
        public WorkLayControls(): base("劳务报酬所得", "税前收入：", Visibility.Collapsed, "", Visibility.Collapsed)
        { }
    }
    public class WriterLayControls : LayControls
    {
        public WriterLayControls() : base("稿酬所得", "税前收入：", Visibility.Collapsed, "", Visibility.Collapsed)
        { }
    }
    public class LoyalityLayControls : LayControls
    {
        public LoyalityLayControls() : base("特许权使用费所得", "税前收入：", Visibility.Collapsed, "", Visibility.Collapsed)
        { }
    }
    public class PropertyRentLayControls : LayControls
    {
        public PropertyRentLayControls() : base("财产租赁所得", "税前收入：", Visibility.Collapsed, "", Visibility.Collapsed)
        { }
    }
    public class PropertyTransferLayControls : LayControls
    {
        public PropertyTransferLayControls() : base("财产转让所得", "税前收入：", Visibility.Collapsed, "", Visibility.Collapsed)
        { }
    }
    public class StockLayControls : LayControls
    {
        public StockLayControls() : base("利息、股息、红利所得", "税前收入：", Visibility.Collapsed, "", Visibility.Collapsed)
        { }
    }
    public class PrivatelyLayControls : LayControls
    {
        public PrivatelyLayControls() : base("个体工商户的生产、经营所得", "年度收入：", Visibility.Visible, "成本、费用及损失：", Visibility.Visible)
        { }
    }
    public class BusinessLayControls : LayControls
    {
        /// <summary>
        /// Here the second box takes an operating time in months, not an amount, yet PageMoney
        /// still passes it to the calculation as the deduction.
        /// </summary>
        public BusinessLayControls() : base("对企事业单位的承包经营、承租经营所得", "税前收入：", Visibility.Visible, "经营时间 (以月为单位)：", Visibility.Visible)
        { }
    }
    public class AccidentalLayControls : LayControls
    {
        public AccidentalLayControls() : base("偶然所得", "税前收入：", Visibility.Collapsed, "", Visibility.Collapsed)
        { }
    }
}
