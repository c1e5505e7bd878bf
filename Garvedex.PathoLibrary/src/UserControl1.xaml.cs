using System.Windows;
using System.Windows.Controls;

namespace Garvedex.PathoLibrary
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the markup from UserControl1.xaml.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
        }
    }

}
