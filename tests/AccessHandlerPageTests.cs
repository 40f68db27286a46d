/*
 * Drives the AccessHandler app through the Silverlight host process as a user would, and reads
 * what it shows. Run starts the host under mono with the app's DLL and a page URI, feeds it
 * commands on standard input, and returns standard output as the screen. The tests check that both
 * buttons show the handler's answer, that failures surface as message boxes or script errors, and
 * that the WebRequest button sends the password in the request body. The "Web side" collection
 * fixture keeps the web side serving at WebSide.Root while these tests run.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Lanlevia.SLScenario.Tests
{
    /// <summary>
    /// Runs the AccessHandler app on the Silverlight stand-in as a user does, and reads its screen.
    /// </summary>
    [Collection("Web side")]
    public class AccessHandlerPageTests
    {
        /// <summary>
        /// Each command becomes one input line, so "name=Bob" types into the name box and a bare
        /// "btnGetByWebClient" clicks that button.
        /// </summary>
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
                // Closing standard input ends the host's input, so it runs out its queued work and
                // exits; without this, ReadToEnd would never return.
                host.StandardInput.Close();
                // The output is read to the end before waiting, so a full output pipe cannot stall
                // the host while the test waits for it to exit.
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
            // The space and the & in the name must reach the handler intact, so this checks that
            // each button's request carries the form values encoded.
            Assert.Equal("result: User: a b&c, password: secret\n", Run(WebSide.Root, "name=a b&c", "pwd=secret", button));
        }

        /// <summary>
        /// InlineData cannot take arrays of strings here, so each case's commands are joined with
        /// '|' and split again before being sent.
        /// </summary>
        [Theory]
        [InlineData(WebSide.Root, "pwd=secret|btnGetByWebRequest", "MessageBox: Error\n")]
        [InlineData("http://127.0.0.1:5006/", "name=Bob|btnGetByWebClient", "MessageBox: ")]
        [InlineData("http://127.0.0.1:5006/", "name=Bob|btnGetByWebRequest", "MessageBox: ")]
        [InlineData(WebSide.Root + "no/page.html", "name=Bob|btnGetByWebRequest", "MessageBox: The remote server returned an error: (404)")]
        [InlineData("about:blank", "btnGetByWebClient", "Eval: throw new Error(\"Unhandled Error in Silverlight 2 Application ")]
        public void MistakeIsShown(string pageUri, string commands, string shown)
        {
            // Only the start of the screen is compared, because the error text after each prefix
            // can vary.
            Assert.StartsWith(shown, Run(pageUri, commands.Split('|')));
        }

        /// <summary>
        /// Uses its own listener on port 5007 instead of the web side, so it can read the raw
        /// request the app sends.
        /// </summary>
        [Fact]
        public void WebRequestSendsThePasswordInTheBodyNotTheUrl()
        {
            using (var site = new HttpListener())
            {
                site.Prefixes.Add("http://127.0.0.1:5007/");
                site.Start();
                // The host runs on another task because it blocks until this listener answers;
                // GetContext below waits for the app's request.
                var screen = Task.Run(() => Run("http://127.0.0.1:5007/", "name=Bob", "pwd=secret", "btnGetByWebRequest"));
                var context = site.GetContext();
                // The raw URL carries no query string, so neither name nor password is sent in the
                // URL.
                Assert.Equal("/Handler/UserHandler.ashx", context.Request.RawUrl);
                Assert.Equal("name=Bob&pwd=secret", new StreamReader(context.Request.InputStream).ReadToEnd());
                // An empty response lets the app's request complete, so the host can run out its
                // work and exit before the listener is disposed.
                context.Response.Close();
                screen.Wait();
            }
        }
    }
}
