using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Browser;


namespace Lanlevia.SLScenario.AccessHandler
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// Lets Dispatcher.BeginInvoke hand the response text to BindAndNext as its single string
        /// argument.
        /// </summary>
        private delegate void DispatcherInvoke(string param); 

        public Page()
        {
            InitializeComponent();
        }

        private void btnGetByWebClient_Click(object sender, RoutedEventArgs e)
        {
            GetResultByWebClientUploadString(name.Text, pwd.Text);
        }

        private void GetResultByWebClient(string name, string pwd)
        {
            string url = HtmlPage.Document.DocumentUri.AbsoluteUri;
            string serverUrl = url.Substring(0, url.LastIndexOf('/'));
            
            string requestUrl = serverUrl + "/Handler/UserHandler.ashx?name=" + Uri.EscapeDataString(name ?? string.Empty) + "&pwd=" + Uri.EscapeDataString(pwd ?? string.Empty);
            Uri reqUri = new Uri(requestUrl);
            
            WebClient wc = new WebClient();

            wc.DownloadStringCompleted += (sender, e) =>
            {
                if (null==e.Error)
                {
                    result.Text = e.Result;
                }
                else
                {
                    MessageBox.Show(e.Error.Message);
                }
            };

            wc.DownloadStringAsync(reqUri);
        }

        private void GetResultByWebClientUploadString(string name, string pwd)
        {
            string url = HtmlPage.Document.DocumentUri.AbsoluteUri;
            string serverUrl = url.Substring(0, url.LastIndexOf('/'));

            string requestUrl = serverUrl + "/Handler/UserHandler.ashx";
            Uri reqUri = new Uri(requestUrl);

            WebClient wc = new WebClient();

            // WebClient raises this on the UI thread that started the call, so result is set
            // directly; the WebRequest path needs the dispatcher.
            wc.UploadStringCompleted+=(sender,e) =>
                {
                    if (null == e.Error)
                    {
                        result.Text = e.Result;
                    }
                    else
                    {
                        MessageBox.Show(e.Error.Message);
                    }
                };

            // The body is form-encoded with each value escaped, e.g. "a b&c" becomes a%20b%26c. A
            // null text is sent as an empty value.
            wc.UploadStringAsync(reqUri, "name=" + Uri.EscapeDataString(name ?? string.Empty) + "&pwd=" + Uri.EscapeDataString(pwd ?? string.Empty));
        }
        private void client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (null == e.Error)
            {
                result.Text = e.Result;
            }
            else
            {
                MessageBox.Show(e.Error.Message);
            }
        }

        private void btnGetByWebRequest_Click(object sender, RoutedEventArgs e)
        {
            GetResultByWebRequest(name.Text, pwd.Text);
        }

        private void GetResultByWebRequest(string name, string pwd)
        {
            string url = HtmlPage.Document.DocumentUri.AbsoluteUri;
            string serverUrl = url.Substring(0, url.LastIndexOf('/'));

            // As on the WebClient path, name and pwd travel form-encoded in the POST body that
            // RequestReady writes, so the password stays out of the URL.
            string requestUrl = serverUrl + "/Handler/UserHandler.ashx";
            string postData = "name=" + Uri.EscapeDataString(name ?? string.Empty) + "&pwd=" + Uri.EscapeDataString(pwd ?? string.Empty);
            Uri reqUri = new Uri(requestUrl);

            WebRequest client = WebRequest.Create(reqUri);

            client.Method = "POST";
            client.ContentType = "application/x-www-form-urlencoded";
            // The request is passed as async state so both callbacks end their operations on the
            // same object.
            client.BeginGetRequestStream(ar => RequestReady(ar, postData), client);

        }

        /// <summary>
        /// The writer must be disposed, closing the request stream, before BeginGetResponse is
        /// called.
        /// </summary>
        private void RequestReady(IAsyncResult ar, string postData)
        {
            // Obtain the state object from the AsyncState
            WebRequest client = ar.AsyncState as WebRequest;

            try
            {
                // End the async operation on the request
                // Get a StreamWriter on the returned stream
                using (StreamWriter writer = new StreamWriter(client.EndGetRequestStream(ar)))
                {
                    // Write the data with the StreamWriter
                    writer.Write(postData);
                }

                // Start an async response to the request
                client.BeginGetResponse(new AsyncCallback(ResponseReady), client);
            }
            catch (WebException ex)
            {
                // A connection that fails is shown as ResponseReady shows a failed response.
                Dispatcher.BeginInvoke(() => MessageBox.Show(ex.Message));
            }
        }

        /// <summary>
        /// Runs off the UI thread, so the text is not put into the control here.
        /// </summary>
        private void ResponseReady(IAsyncResult ar)
        {
            // Obtain the state object from the AsyncState
            WebRequest client = ar.AsyncState as WebRequest;

            try
            {
                // End the async operation on the response
                // Dispose the response as it's IDisposable
                using (WebResponse response = client.EndGetResponse(ar))
                {
                    // Get the response stream from the response, wrap it in a reader
                    // and read to the end
                    using (Stream stream = response.GetResponseStream())
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        // Invoke action on the Dispatcher thread to bind the result
                        Dispatcher.BeginInvoke(new DispatcherInvoke(BindAndNext), reader.ReadToEnd());
                    }
                }
            }
            catch (WebException ex)
            {
                // An error status or a failed network is shown on the UI thread, as WebClient's are.
                Dispatcher.BeginInvoke(() => MessageBox.Show(ex.Message));
            }
        }

        // Bind the result data
        private void BindAndNext(string result) 
        {
            // An empty body is shown as an error even when the request itself succeeded.
            if (!string.IsNullOrEmpty(result))
            {                
                this.result.Text = result;
            }
            else
            {
                MessageBox.Show("Error");
            }
        }
    }
}
