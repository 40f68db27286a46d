/*
 * A data contract for a user with ID, name, age and description, whose Posts list nests each post
 * and, within each post, its comments.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlevia.SLScenario.Service
{
    [DataContract]
    public class User
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Age { get; set; }
        [DataMember]
        public string Desc { get; set; }
        [DataMember]
        public List<Post> Posts { get; set; }
    }
}
