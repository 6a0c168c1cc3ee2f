/*
 * Stand-in for the signing service that SigningClient talks to, which can't be had here. It hosts
 * the project's own ISigningService on basicHttpBinding at http://localhost:8733/SigningService,
 * reads its project types and projects from SigningData.xml beside it, signs with a 2048-bit RSA
 * key made at start, and runs until it is stopped.
 */
using System;
using System.ServiceModel;
using System.Threading;

namespace SigningServiceStandIn
{
    class Program
    {
        const string Address = "http://localhost:8733/SigningService";
        const int MaxMessageSize = 64 * 1024 * 1024;

        static void Main(string[] args)
        {
            StandInSigningService service = new StandInSigningService(SigningData.Load(AppDomain.CurrentDomain.BaseDirectory + "SigningData.xml"));

            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = MaxMessageSize;
            binding.MaxBufferSize = MaxMessageSize;
            binding.ReaderQuotas.MaxArrayLength = MaxMessageSize;

            ServiceHost host = new ServiceHost(service, new Uri(Address));
            host.AddServiceEndpoint(typeof(ISigningService), binding, string.Empty);
            host.Open();
            Console.WriteLine("Stand-in signing service listening at " + Address);

            Thread.Sleep(Timeout.Infinite);
        }
    }
}
