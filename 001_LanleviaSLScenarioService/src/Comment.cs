/*
 * A data contract for one comment on a post: its ID, author and text.
 */
using System.Runtime.Serialization;

namespace Lanlevia.SLScenario.Service
{
    [DataContract]
    public class Comment
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Author { get; set; }
        [DataMember]
        public string Desc { get; set; }
    }
}
