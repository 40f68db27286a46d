/*
 * Posts straight to the web side's UserHandler.ashx and checks its answer: name and password come
 * from the query string when given there, else from the form body, and an empty name yields an
 * empty answer.
 */
using System.Net;
using Xunit;

namespace Lanlevia.SLScenario.Tests
{
    [Collection("Web side")]
    public class UserHandlerTests
    {
        const string Handler = WebSide.Root + "Handler/UserHandler.ashx";

        [Theory]
        [InlineData("", "name=a%20b%26c&pwd=p%3Dq", "User: a b&c, password: p=q")]
        [InlineData("?name=Bob&pwd=secret", "Post data to server.", "User: Bob, password: secret")]
        [InlineData("?name=&pwd=secret", "Post data to server.", "")]
        public void AnswersTheNameAndPasswordItWasSent(string query, string body, string answer)
        {
            // Sent with no Content-Type, as the page's WebClient sends it.
            Assert.Equal(answer, new WebClient().UploadString(Handler + query, body));
        }
    }
}
