// Stand-in for the Silverlight plug-in: the browser page that hosts the app.
namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlDocument Document { get; internal set; }

        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlDocument
    {
        internal HtmlDocument(Uri documentUri)
        {
            DocumentUri = documentUri;
        }

        public Uri DocumentUri { get; private set; }
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Runs no script: prints it, as a browser's console would show the error it throws.
        /// </summary>
        public object Eval(string code)
        {
            Console.WriteLine("Eval: " + code);
            return null;
        }
    }
}
