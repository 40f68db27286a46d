// Stand-in for the Silverlight plug-in: its Main does the plug-in's part and shows the screen as text.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Silverlight
{
    internal static class Host
    {
        /// <summary>
        /// Silverlight.exe APP-DLL PAGE-URI: creates the app's Application on the UI thread and raises
        /// Startup. Each line of standard input then is a command: NAME=TEXT types TEXT into the
        /// TextBox NAME, a bare NAME clicks the Button NAME. At the end of input the queued work is
        /// run out, and Exit is raised.
        /// </summary>
        private static void Main(string[] args)
        {
            Assembly app = Assembly.LoadFrom(args[0]);
            HtmlPage.Document = new HtmlDocument(new Uri(args[1]));
            Dispatcher dispatcher = Dispatcher.UIThread;
            dispatcher.BeginInvoke(() =>
            {
                var application = (Application)Activator.CreateInstance(app.GetTypes().Single(t => t.IsSubclassOf(typeof(Application))));
                application.OnStartup();
            });
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string command = line;
                    dispatcher.BeginInvoke(() => Run((FrameworkElement)Application.Current.RootVisual, command));
                }
                dispatcher.BeginInvoke(() => dispatcher.InputEnded = true);
            }) { IsBackground = true }.Start();
            dispatcher.Run();
            Application.Current.OnExit();
        }

        private static void Run(FrameworkElement root, string command)
        {
            int equals = command.IndexOf('=');
            if (equals < 0)
            {
                ((Button)root.FindName(command)).OnClick();
            }
            else
            {
                ((TextBox)root.FindName(command.Substring(0, equals))).Text = command.Substring(equals + 1);
            }
        }
    }
}
