<%@ WebHandler Language="C#" Class="Lanlevia.SLScenario.AccessHandler.Web.UserHandler" %>

using System.IO;
using System.Web;

namespace Lanlevia.SLScenario.AccessHandler.Web
{
    /// <summary>
    /// Answers the page with the name and password it was sent: as a form body by both buttons,
    /// or in the query string when the request has one.
    /// </summary>
    public class UserHandler : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            var values = context.Request.QueryString;
            if (values["name"] == null)
            {
                // WebClient sends the body with no Content-Type, so Request.Form stays empty.
                values = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
            }

            context.Response.ContentType = "text/plain";
            // With no name the body stays empty.
            if (!string.IsNullOrEmpty(values["name"]))
            {
                context.Response.Write("User: " + values["name"] + ", password: " + values["pwd"]);
            }
        }

        public bool IsReusable
        {
            get { return false; }
        }
    }
}
