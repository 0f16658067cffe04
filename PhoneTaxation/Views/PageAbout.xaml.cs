/*
 * Code-behind for the about page; it only loads the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace PhoneTaxation.Views
{
    public partial class PageAbout : PhoneApplicationPage
    {
        // Constructor
        public PageAbout()
        {
            InitializeComponent();
        }
    }
}
