using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Lanlevia.SLScenario.Tests
{
    /// <summary>
    /// Starts the web side of 002 with its own serve script for the tests that need it, and
    /// stops it after them.
    /// </summary>
    public class WebSide : IDisposable
    {
        public const string Root = "http://127.0.0.1:5004/";

        public static readonly string ProjectRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        public WebSide()
        {
            Serve("start");
        }

        public void Dispose()
        {
            Serve("stop");
        }

        static void Serve(string command)
        {
            var start = new ProcessStartInfo("bash", "002_LanleviaSLScenarioAccessHandler/Web/serve " + command)
            {
                UseShellExecute = false,
                WorkingDirectory = ProjectRoot
            };
            Process.Start(start).WaitForExit();
        }
    }

    [CollectionDefinition("Web side")]
    public class WebSideCollection : ICollectionFixture<WebSide>
    {
    }
}
