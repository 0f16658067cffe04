using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace PhoneTaxation
{
    public partial class MainPage : PhoneApplicationPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The two type names go to PageMoney in the query string. There they select a calculation
        /// strategy and a LayControls subclass.
        /// The selection is then cleared, so that the same entry can be tapped again on coming back;
        /// clearing raises this handler with no added item.
        /// </summary>
        private void lbTaxation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                return;
            Taxation taxation = e.AddedItems[0] as Taxation;
            if (taxation != null)
            {
                // The names go in unescaped, so they must remain plain class names with no
                // query-string characters.
                Navigate(string.Format("/Views/PageMoney.xaml?taxationType={0}&layType={1}", taxation.TaxationTypeName, taxation.ExplainTypeName));
                lbTaxation.SelectedIndex = -1;
            }
        }

        private void Navigate(string str)
        {
            this.NavigationService.Navigate(new Uri(str,UriKind.Relative));
        }

        private void ApplicationBarMenuItem_Click(object sender, EventArgs e)
        {
            this.Navigate("/Views/PageAbout.xaml");
        }
    }
    /// <summary>
    /// Entries live in Items, not in the List base, so bindings must use Items.
    /// </summary>
    public class Taxations:List<Taxation>
    {
        public ObservableCollection<Taxation> Items { get; private set; }
        public Taxations()
        {
            AddTaxations();
        }
        /// <summary>
        /// Insertion order is the display order. Several entries share one strategy: royalties and
        /// property rent both use PrerogativeTaxation, and three categories use
        /// AccidentalGetTaxation.
        /// </summary>
        private ObservableCollection<Taxation> AddTaxations()
        {
            Items = new ObservableCollection<Taxation>();
            AddItem("PersonalTaxation", "工资薪金所得", "SalaryLayControls");
            AddItem("ServiceTaxation", "劳务报酬所得", "WorkLayControls");
            AddItem("RemunerationTaxation", "稿酬所得", "WriterLayControls");
            AddItem("PrerogativeTaxation", "特许权使用费所得", "LoyalityLayControls");
            AddItem("PrerogativeTaxation", "财产租赁所得", "PropertyRentLayControls");
            AddItem("AccidentalGetTaxation", "财产转让所得", "PropertyTransferLayControls");
            AddItem("AccidentalGetTaxation", "利息股息红利所得", "StockLayControls");

            AddItem("SelfEmployedTaxation", "个体工商户的生产、经营所得", "PrivatelyLayControls");
            AddItem("BusinessTaxation", "对企事业单位的承包经营、承租经营所得", "BusinessLayControls");
            AddItem("AccidentalGetTaxation", "偶然所得", "AccidentalLayControls");
            return Items;
        }
        

        /// <summary>
        /// 添加一项
        /// </summary>
        /// <param name="typeName">税种类名</param>
        /// <param name="explain">说明信息</param>
        /// <param name="explainTypeName">说明类型类名</param>
        private void AddItem(string typeName, string explain, string explainTypeName)
        {
            // explainTypeName must match a class name in PhoneTaxation.Views, or PageMoney gets no
            // layout.
            Items.Add(new Taxation(typeName, explain, explainTypeName));
        }
    }

    /// <summary>
    /// One list entry: strategy class name, caption shown in the list, and layout class name.
    /// </summary>
    public class Taxation
    {
        /// <summary>
        /// 题目类型工厂类名
        /// </summary>
        public string TaxationTypeName { get; private set; }
        /// <summary>
        /// 说明信息
        /// </summary>
        public string Explain { get; private set; }
        /// <summary>
        /// 说明类型类名
        /// </summary>
        public string ExplainTypeName { get; private set; }
        /// <summary>
        /// 构造题目列表
        /// </summary>
        /// <param name="taxationtypeName"></param>
        /// <param name="explain"></param>
        /// <param name="explainTypeName"></param>
        public Taxation(string taxationtypeName,string explain,string explainTypeName)
        {
            //获得一个题目
            this.TaxationTypeName = taxationtypeName;
            //获得说明
            this.Explain = explain;
            //获得说明类型
            this.ExplainTypeName = explainTypeName;
        }
    }
}
