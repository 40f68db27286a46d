/*
 * Checks PostService's routes by hosting it in a WebServiceHost on port 5013 and calling it over
 * HTTP. Each test gets a fresh class instance from xUnit, so the host is opened in the constructor
 * and closed in Dispose around every test. Get downloads a path below BaseUri and Read
 * deserializes the bytes with the serializer the test picks, XML or JSON, to match the route. The
 * tests cover listing users and a user's posts, one post and an author's comment, posting a
 * comment, and the server error that unknown names, posts or authors give.
 */
using Lanlevia.SLScenario.Service;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using System.Text;
using Xunit;

namespace Lanlevia.SLScenario.Tests
{
    /// <summary>
    /// Hosts PostService the way the self host does, on a port of the tests' own.
    /// </summary>
    public class PostServiceTests : IDisposable
    {
        /// <summary>
        /// A port distinct from the web side's 5004, so these tests do not clash with the "Web
        /// side" collection.
        /// </summary>
        const string BaseUri = "http://localhost:5013/PostService";
        readonly WebServiceHost host = new WebServiceHost(typeof(PostService), new Uri(BaseUri));

        public PostServiceTests()
        {
            host.Open();
        }

        public void Dispose()
        {
            host.Close();
        }

        /// <summary>
        /// The cast fails if the serializer was made for a type other than T.
        /// </summary>
        static T Read<T>(XmlObjectSerializer serializer, byte[] body)
        {
            return (T)serializer.ReadObject(new MemoryStream(body));
        }

        /// <summary>
        /// A status other than success makes DownloadData throw a WebException, which the last test
        /// relies on.
        /// </summary>
        static T Get<T>(string path, XmlObjectSerializer serializer)
        {
            return Read<T>(serializer, new WebClient().DownloadData(BaseUri + path));
        }

        [Fact]
        public void XmlRoutesListUsersAndTheirPosts()
        {
            var users = Get<List<User>>("/", new DataContractSerializer(typeof(List<User>)));
            // The users come back in this order, so the list's order is part of what is checked.
            Assert.Equal(new[] { "Lanlevia", "Zhang3" }, users.Select(u => u.Name));

            var posts = Get<List<Post>>("/Zhang3", new DataContractSerializer(typeof(List<Post>)));
            Assert.Equal(new[] { 3, 4, 5 }, posts.Select(p => p.ID));
        }

        [Fact]
        public void JsonRoutesAnswerAPostAndTheFirstCommentOfAnAuthor()
        {
            // The post ID comes as a path segment after the user's name, and this route answers
            // JSON.
            var post = Get<Post>("/Zhang3/5", new DataContractJsonSerializer(typeof(Post)));
            Assert.Equal("555", post.Content);
            Assert.Equal(new[] { 9, 10, 11 }, post.Comments.Select(c => c.ID));

            var comment = Get<Comment>("/Zhang3/5/Oh", new DataContractJsonSerializer(typeof(Comment)));
            // Comment 9 is expected: the first in post 5's list of 9, 10, 11.
            Assert.Equal(9, comment.ID);
        }

        [Fact]
        public void PostedCommentIsAnswered()
        {
            var client = new WebClient();
            // Marks the body as XML so the service deserializes it with the XML data contract
            // serializer.
            client.Headers[HttpRequestHeader.ContentType] = "application/xml";
            // UploadData sends a POST by default. The xmlns is the data contract default
            // namespace, the contract prefix followed by the CLR namespace
            // Lanlevia.SLScenario.Service, and the members appear alphabetically (Author, Desc,
            // ID) as the serializer expects when no order is set.
            byte[] answer = client.UploadData(BaseUri + "/Lanlevia/1", Encoding.UTF8.GetBytes(
                "<Comment xmlns=\"http://schemas.datacontract.org/2004/07/Lanlevia.SLScenario.Service\">" +
                "<Author>Tester</Author><Desc>Posted.</Desc><ID>12</ID></Comment>"));

            // The answer is read back as XML, and all three fields must match what was sent.
            var comment = Read<Comment>(new DataContractSerializer(typeof(Comment)), answer);
            Assert.Equal(12, comment.ID);
            Assert.Equal("Tester", comment.Author);
            Assert.Equal("Posted.", comment.Desc);
        }

        /// <summary>
        /// Covers an unknown user, a post ID that Zhang3 does not have, and an author with no
        /// comment on post 5.
        /// </summary>
        [Theory]
        [InlineData("/Nobody")]
        [InlineData("/Zhang3/1")]
        [InlineData("/Zhang3/5/Nobody")]
        public void UnknownNamePostOrAuthorFails(string path)
        {
            var error = Assert.Throws<WebException>(() => new WebClient().DownloadString(BaseUri + path));
            // The service answers these with 500 rather than 404, read from the response carried
            // by the WebException.
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
        }
    }
}
