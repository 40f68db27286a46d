/*
 * A data contract for a post: its ID, its text and the comments on it, serialized together with
 * it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlevia.SLScenario.Service
{
    [DataContract]
    public class Post
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Content { get; set; }
        [DataMember]
        public List<Comment> Comments { get; set; }
    }
}
