using System.Diagnostics;
using Xunit;

namespace Lanlevia.SLScenario.Tests
{
    /// <summary>
    /// Runs the AccessHandler app on the Silverlight stand-in as a user does, and reads its screen.
    /// </summary>
    [Collection("Web side")]
    public class AccessHandlerPageTests
    {
        static string Run(string pageUri, params string[] commands)
        {
            var start = new ProcessStartInfo("mono", "stubs/Silverlight/bin/Debug/net48/Silverlight.exe " +
                "002_LanleviaSLScenarioAccessHandler/bin/Debug/net48/Lanlevia.SLScenario.AccessHandler.dll " + pageUri)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                WorkingDirectory = WebSide.ProjectRoot
            };
            using (var host = Process.Start(start))
            {
                host.StandardInput.Write(string.Join("\n", commands) + "\n");
                host.StandardInput.Close();
                string screen = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                return screen;
            }
        }

        [Theory]
        [InlineData("btnGetByWebClient")]
        [InlineData("btnGetByWebRequest")]
        public void ButtonShowsTheHandlersAnswer(string button)
        {
            Assert.Equal("result: User: a b&c, password: secret\n", Run(WebSide.Root, "name=a b&c", "pwd=secret", button));
        }

        [Theory]
        [InlineData(WebSide.Root, "pwd=secret|btnGetByWebRequest", "MessageBox: Error\n")]
        [InlineData("http://127.0.0.1:5006/", "name=Bob|btnGetByWebClient", "MessageBox: ")]
        [InlineData("about:blank", "btnGetByWebClient", "Eval: throw new Error(\"Unhandled Error in Silverlight 2 Application ")]
        public void MistakeIsShown(string pageUri, string commands, string shown)
        {
            Assert.StartsWith(shown, Run(pageUri, commands.Split('|')));
        }
    }
}
