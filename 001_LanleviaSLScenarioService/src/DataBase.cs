/*
 * Declares an empty data contract class with only a parameterless constructor.
 */
using System.Runtime.Serialization;

namespace Lanlevia.SLScenario.Service
{
    [DataContract]
    public class DataBase
    {
        public DataBase()
        {
        }
    }
}
