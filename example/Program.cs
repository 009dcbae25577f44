using System;
using System.Configuration;
using System.ServiceModel.Web;
using System.Threading;

namespace ActivAssureChanges.Host
{
    /// <summary>
    /// Does the part of IIS: hosts Service1 at the address of the setting "serviceAddress" until
    /// the process is stopped. The service reads its own settings from App.config beside it.
    /// </summary>
    class Program
    {
        static void Main()
        {
            var host = new WebServiceHost(typeof(Service1), new Uri(ConfigurationManager.AppSettings["serviceAddress"]));
            host.Open();
            Console.WriteLine("Service1 listening at " + host.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
