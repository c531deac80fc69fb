using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Implementationen;

namespace IPOS.Host
{
    /// <summary>
    /// Hostet jede Service-Klasse der Assembly Implementationen, wie es IIS tut: ein ServiceHost je Klasse,
    /// BasicHttpBinding unter http://127.0.0.1:&lt;Port&gt;/&lt;Klassenname&gt;, erzeugt über den öffentlichen
    /// parameterlosen Konstruktor.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var hosts = StarteDienste(int.Parse(ConfigurationManager.AppSettings["Port"]));
            foreach (var host in hosts)
            {
                Console.WriteLine(host.BaseAddresses.Single());
            }
            Console.WriteLine("{0} Services laufen; beenden mit Strg+C.", hosts.Count);
            var ende = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                ende.Set();
            };
            ende.WaitOne();
            hosts.ForEach(x => x.Close());
        }

        public static List<ServiceHost> StarteDienste(int port)
        {
            // Mono's WCF hält je Host Threads des Pools beim Warten auf Anfragen: ohne genug Threads wartet die erste Anfrage lange.
            ThreadPool.GetMaxThreads(out var arbeitsThreads, out var ioThreads);
            ThreadPool.SetMinThreads(arbeitsThreads, ioThreads);
            var hosts = new List<ServiceHost>();
            var klassen = typeof(IImplementation<>).Assembly.GetTypes()
                .Where(x => x.IsPublic && x.IsClass && !x.IsAbstract && x.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(x => x.Name);
            foreach (var klasse in klassen)
            {
                var vertraege = klasse.GetInterfaces().Where(x => x.IsDefined(typeof(ServiceContractAttribute), false)).ToList();
                vertraege.RemoveAll(x => vertraege.Any(y => y != x && x.IsAssignableFrom(y)));
                if (!vertraege.Any())
                {
                    continue;
                }
                var host = new ServiceHost(klasse, new Uri($"http://127.0.0.1:{port}/{klasse.Name}"));
                foreach (var vertrag in vertraege)
                {
                    host.AddServiceEndpoint(vertrag, Binding(), vertraege.Count == 1 ? string.Empty : vertrag.Name);
                }
                host.Open();
                hosts.Add(host);
            }
            return hosts;
        }

        public static BasicHttpBinding Binding()
        {
            return new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
        }
    }
}
