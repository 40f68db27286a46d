// What Silverlight's build generates from App.xaml.
using System;
using System.Windows;

namespace Lanlevia.SLScenario.AccessHandler
{
    public partial class App
    {
        public void InitializeComponent()
        {
            LoadComponent(this, new Uri("/Lanlevia.SLScenario.AccessHandler;component/App.xaml", UriKind.Relative));
        }
    }
}
