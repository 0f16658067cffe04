/*
 * Drives the app as the phone would, through App and its root frame: each test gets a new App
 * navigated to MainPage, then finds named elements on whatever page the frame currently holds.
 * Tests set a list selection and box text, tap buttons and menu items, and read what is shown.
 * Page is read afresh on each use because a selection or a tap replaces the frame's content.
 * Calculate chains those steps for one computation and returns the result text. The theories
 * compare that text, or the page's layout, with expected values.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using PhoneTaxation.Views;
using Xunit;

namespace PhoneTaxation.Tests
{
    /// <summary>
    /// The jobs of ../shared/JOBS.md, through App and its RootFrame as the phone (the example) joins them.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from its own App and a
        /// MainPage whose list has no selection.
        /// </summary>
        readonly App app = new App();

        public JobTests()
        {
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        PhoneApplicationPage Page => (PhoneApplicationPage)app.RootFrame.Content;

        /// <summary>
        /// FindName searches the current page's logical children depth first and returns null for a
        /// missing name, so the cast yields null instead of throwing.
        /// </summary>
        T Find<T>(string name) => (T)Page.FindName(name);

        string Calculate(int entry, string income, string deduction)
        {
            // On MainPage's list this navigates to PageMoney, so the Finds that follow already
            // look on the new page.
            Find<ListBox>("lbTaxation").SelectedIndex = entry;
            Find<TextBox>("txtSalary").Text = income;
            // The deduction is set even when its box is collapsed, since FindName does not skip
            // hidden elements.
            Find<TextBox>("txtSocialSecurity").Text = deduction;
            Find<Button>("btnCalculator").PerformClick();
            // The click handler has already run when this is read, because Dispatch calls it
            // synchronously; an exception it throws is rethrown here unless UnhandledException
            // marks it handled.
            return Find<TextBlock>("tbResult").Text;
        }

        [Fact]
        public void LaunchListsTheTenCategories()
        {
            Assert.Same(app.RootFrame, app.RootVisual);
            var list = Find<ListBox>("lbTaxation");
            Assert.Equal(new[] { "工资薪金所得", "劳务报酬所得", "稿酬所得", "特许权使用费所得", "财产租赁所得", "财产转让所得", "利息股息红利所得", "个体工商户的生产、经营所得", "对企事业单位的承包经营、承租经营所得", "偶然所得" },
                list.ItemsSource.Cast<object>().Select(item => item.GetType().GetProperty(list.DisplayMemberPath).GetValue(item)));
        }

        /// <summary>
        /// The deduction row's visibility and the button's top margin change together: with the row
        /// shown the button sits at 299, and with it collapsed at 161.
        /// </summary>
        [Theory]
        [InlineData(0, "工资薪金所得", "税前月收入：", "社保/公积金：", Visibility.Visible, 299)]
        [InlineData(1, "劳务报酬所得", "税前收入：", "", Visibility.Collapsed, 161)]
        public void ChoosingAnEntryShowsItsLayout(int entry, string title, string label, string deduction, Visibility row, double buttonTop)
        {
            Find<ListBox>("lbTaxation").SelectedIndex = entry;
            Assert.IsType<PageMoney>(Page);
            Assert.Equal(title, Find<TextBlock>("PageTitle").Text);
            Assert.Equal(label, Find<TextBlock>("tbSalary").Text);
            Assert.Equal(deduction, Find<TextBlock>("tbSubtract").Text);
            Assert.Equal(row, Find<TextBlock>("tbSubtract").Visibility);
            Assert.Equal(row, Find<TextBox>("txtSocialSecurity").Visibility);
            Assert.Equal(buttonTop, Find<Button>("btnCalculator").Margin.Top);
        }

        [Fact]
        public void GoingBackAndTappingTheSameEntryOpensItAgain()
        {
            var list = Find<ListBox>("lbTaxation");
            // The list starts at -1, so index 1 is a change; SelectionChanged fires and the frame
            // moves to PageMoney.
            list.SelectedIndex = 1;
            var first = Page;
            // MainPage, with its list, is what the phone's back key shows again.
            list.SelectedIndex = 1;
            Assert.NotSame(first, Page);
            Assert.IsType<PageMoney>(Page);
            Assert.Equal("劳务报酬所得", Find<TextBlock>("PageTitle").Text);
        }

        /// <summary>
        /// In every row the after-tax amount plus the tax equals the income, e.g. 9455 + 545 =
        /// 10000; the deduction lowers the tax but is not taken from the after-tax figure.
        /// </summary>
        [Theory]
        [InlineData(0, "10000", "1000", 9455, 545)]
        [InlineData(1, "10000", "", 8400, 1600)]
        [InlineData(2, "10000", "", 8880, 1120)]
        [InlineData(3, "10000", "", 8400, 1600)]
        [InlineData(4, "3000", "", 2560, 440)]
        [InlineData(5, "10000", "", 8000, 2000)]
        [InlineData(6, "10000", "", 8000, 2000)]
        [InlineData(7, "100000", "40000", 91750, 8250)]
        [InlineData(8, "100000", "12", 86950, 13050)]
        [InlineData(9, "10000", "", 8000, 2000)]
        public void CalculateShowsTheCategorysTax(int entry, string income, string deduction, double afterTax, double tax)
        {
            // Both amounts go through default double formatting, so whole values show no decimals,
            // and the two lines are joined by "\r\n".
            Assert.Equal($"税后收入： {afterTax} 元\r\n缴纳个税： {tax} 元", Calculate(entry, income, deduction));
        }

        /// <summary>
        /// Unparsable text in either box, or a negative income, ends in the same message instead of
        /// a result.
        /// </summary>
        [Theory]
        [InlineData("abc", "0")]
        [InlineData("-1", "0")]
        [InlineData("10000", "abc")]
        public void WrongInputGivesAMessageAndNoResult(string income, string deduction)
        {
            Assert.Equal("出现异常，请联系作者！", Calculate(0, income, deduction));
        }

        [Fact]
        public void AboutOpensPageAbout()
        {
            ((ApplicationBarMenuItem)Page.ApplicationBar.MenuItems[0]).PerformClick();
            // The menu item's handler runs synchronously, so the frame already holds PageAbout.
            Assert.IsType<PageAbout>(Page);
        }
    }
}
