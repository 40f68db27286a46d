/*
 * Declares a REST contract over users, their posts and post comments, where each extra URI segment
 * narrows the lookup: the root lists users, a name lists that user's posts, a post ID picks one
 * post, and an author picks one comment.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace Lanlevia.SLScenario.Service
{
    [ServiceContract(Namespace="http://api.lanlevia.example/rest/")]
    public interface IPostService
    {
        [OperationContract]
        [WebGet(UriTemplate = "/", ResponseFormat = WebMessageFormat.Xml)]
        List<User> GetAllUsers();

        [OperationContract]
        [WebGet(UriTemplate = "/{name}", ResponseFormat = WebMessageFormat.Xml)]
        List<Post> GetPostsByName(string name);     
 
        [OperationContract]
        [WebGet(UriTemplate = "/{name}/{post}", ResponseFormat = WebMessageFormat.Json)]
        Post GetPostByID(string name, string post);

        [OperationContract]
        [WebGet(UriTemplate = "/{name}/{post}/{author}", ResponseFormat = WebMessageFormat.Json)]
        Comment GetCommentByAuthor(string name, string post, string author);

        /// <summary>
        /// A POST to the same path as the single-post GET adds the comment from the request body to
        /// that post and returns it.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate="/{name}/{post}",Method="POST")]
        Comment AddComment(string name, string post, Comment comment);

    }
}
