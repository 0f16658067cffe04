/*
 * Drives the money-entry page. On each navigation it reads two names from the query string: one
 * builds the calculation context, and the other picks a LayControls subclass whose texts,
 * visibility and control positions are applied to the page. On a tap, GetMoney checks the entries
 * and writes any error text. The tax is computed only when that text is empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace PhoneTaxation.Views
{
    public partial class PageMoney : PhoneApplicationPage
    {
        /// <summary>
        /// Set in OnNavigatedTo only when taxationType is present; btnCalculator_Click relies on
        /// it.
        /// </summary>
        PhoneTaxationStrategy.TaxationContext context;
        // Constructor
        public PageMoney()
        {
            InitializeComponent();
           
        }
        //根据Xaml页面类型显示相应信息
        private void LayControls(Views.LayControls lc)
        {
            this.PageTitle.Text = lc.PageTitleText;
            this.tbSalary.Text = lc.TbSalaryText;
            // The deduction label and its box both take TxtSubtractIsVisibility, so the two appear
            // together.
            this.tbSubtract.Visibility = this.txtSocialSecurity.Visibility = lc.TxtSubtractIsVisibility;
            this.tbSubtract.Text = lc.TbSubtractText;
            // With the deduction row shown, the button moves down from 161 to 299 and the result
            // text from 253 to 420, below that row.
            if (lc.TxtSubtractIsVisibility == System.Windows.Visibility.Visible)
            {
                btnCalculator.Margin = new Thickness(290, 299, 0, 0);
                tbResult.Margin = new Thickness(20, 420, 0, 0);
            }
            else
            {
                btnCalculator.Margin = new Thickness(290, 161, 0, 0);
                tbResult.Margin = new Thickness(20, 253, 0, 0);
            }
                
        }
        //当页面呈现之前，即查看页面时
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            string taxationType = "";
            string layType = "";
            //获得导航传递过来的参数：题目类型和页面类型
            bool result = this.NavigationContext.QueryString.TryGetValue("taxationType", out taxationType);
            //实体化一个计算类，并由其完成构造、生成税种
            if (result)
            {
                context = new PhoneTaxationStrategy.TaxationContext(taxationType);
            }
            result =this.NavigationContext.QueryString.TryGetValue("layType", out layType);
            if (result)
            {
                   this.LayControls(Views.LayControlses.GetLayControls(layType));
            }
        }
        //计算的响应方法
        private void btnCalculator_Click(object sender, RoutedEventArgs e)
        {
            double money = 0;
            double subtract = 0;
            //拼接提示信息   计算
            if(GetMoney(ref money,ref subtract))
            {
                string explain = "税后收入： {0} 元\r\n缴纳个税： {1} 元";
                // For example, with 5000 entered and a returned tax of 45, the text reads 4955,
                // then 45 on the next line.
                double tax = context.GetTaxation(money, subtract);
                this.tbResult.Text = string.Format(explain, money - tax, tax);
            }
                
            else
                this.tbResult.Text = "出现异常，请联系作者！";
        }
        //设置错误提示信息
        private bool GetMoney(ref double money, ref double subtract)
        {
            string result = "";
            bool bl;
            // A failed parse leaves money at 0, so the sign test passes and bl alone marks the
            // error. A parsed negative such as -1 is rejected.
            bl = double.TryParse(txtSalary.Text, out money);
            if (!(money < 0) && bl)
                bl = true;
            else
            {
                result += this.tbSalary.Text + "  输入有误！";
                bl = false;
            }
            // The deduction is read only while its box is visible; otherwise subtract stays 0.
            if (this.txtSocialSecurity.Visibility == System.Windows.Visibility.Visible)
            {
                if(double.TryParse(txtSocialSecurity.Text,out subtract))
                    bl = true;
                else
                {
                    result += "\r\n" + this.tbSubtract.Text + "  输入有误！";
                    bl = false;
                }
            }
            // Writing the message here clears any earlier result. On success the caller then
            // overwrites it with the figures.
            this.tbResult.Text = result;
            if (result == "")
                return true;
            return false;
        }
    }
}
