/*
 * Self-hosts PostService as a WCF web endpoint at a fixed localhost address and keeps it listening
 * until a console line is entered.
 */
using Lanlevia.SLScenario.Service;
using System;
using System.ServiceModel.Web;

namespace Lanlevia.SLScenario.SelfHost
{
    class Program
    {
        static void Main(string[] args)
        {
            WebServiceHost host;
            var baseUri = @"http://localhost:5003/PostService";
            host = new WebServiceHost(typeof(PostService), new Uri(baseUri));
            host.Opened += (s1, s2) => { Console.WriteLine("Service begin to listen via {0}", baseUri); };
            host.Open();
            // Blocks Main so the process, and with it the open host, stays alive until input
            // arrives.
            Console.ReadLine();
        }
    }
}
