// What Silverlight's build generates from Page.xaml.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Lanlevia.SLScenario.AccessHandler
{
    public partial class Page
    {
        internal Grid LayoutRoot;
        internal TextBox name;
        internal TextBox pwd;
        internal Button btnGetByWebClient;
        internal Button btnGetByWebRequest;
        internal TextBlock result;
        internal TextBlock copyright;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/Lanlevia.SLScenario.AccessHandler;component/Page.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            name = (TextBox)FindName("name");
            pwd = (TextBox)FindName("pwd");
            btnGetByWebClient = (Button)FindName("btnGetByWebClient");
            btnGetByWebRequest = (Button)FindName("btnGetByWebRequest");
            result = (TextBlock)FindName("result");
            copyright = (TextBlock)FindName("copyright");
        }
    }
}
