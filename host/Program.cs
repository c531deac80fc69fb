using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;
using Implementationen;

namespace IPOS.Host
{
    /// <summary>
    /// Hostet jede Service-Klasse der Assembly Implementationen, wie es IIS tut: ein ServiceHost je Klasse,
    /// BasicHttpBinding unter http://127.0.0.1:&lt;Port&gt;/&lt;Klassenname&gt;, erzeugt über den öffentlichen
    /// parameterlosen Konstruktor. Wie IIS öffnet er einen Service erst bei dessen erster Anfrage: ein vorgeschalteter
    /// HttpListener nimmt die Adressen an, öffnet den Host (auf einem zweiten lokalen Port) und reicht ihm die Anfragen weiter.
    /// </summary>
    public static class Program
    {
        private static HttpListener _Vorschaltung;

        public static void Main()
        {
            // Throws at start-up if the Port setting is missing or not a whole number.
            var port = int.Parse(ConfigurationManager.AppSettings["Port"]);
            var hosts = StarteDienste(port);
            foreach (var host in hosts)
            {
                // Prints the outer port that clients use; the host itself listens on the inner
                // port, and only its path is reused here.
                Console.WriteLine($"http://127.0.0.1:{port}{host.BaseAddresses.Single().AbsolutePath}");
            }
            Console.WriteLine("{0} Services laufen; beenden mit Strg+C.", hosts.Count);
            var ende = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                // Cancelling the default termination lets WaitOne return, so StoppeDienste still
                // closes every host.
                e.Cancel = true;
                ende.Set();
            };
            ende.WaitOne();
            StoppeDienste(hosts);
        }

        public static List<ServiceHost> StarteDienste(int port)
        {
            var hosts = new List<ServiceHost>();
            // Die Hosts lauschen auf einem zweiten lokalen Port, den nur die Vorschaltung anspricht: kein Präfix wechselt den Besitzer.
            var innererPort = FreierPort();
            // The order by name keeps the printed list and the prefix order the same on every
            // start.
            var klassen = typeof(IImplementation<>).Assembly.GetTypes()
                .Where(x => x.IsPublic && x.IsClass && !x.IsAbstract && x.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(x => x.Name);
            foreach (var klasse in klassen)
            {
                var vertraege = klasse.GetInterfaces().Where(x => x.IsDefined(typeof(ServiceContractAttribute), false)).ToList();
                // Drops every contract that another contract of the class derives from, so only
                // the most derived one gets an endpoint; with IB : IA, only IB remains.
                vertraege.RemoveAll(x => vertraege.Any(y => y != x && x.IsAssignableFrom(y)));
                if (!vertraege.Any())
                {
                    continue;
                }
                var host = new ServiceHost(klasse, new Uri($"http://127.0.0.1:{innererPort}/{klasse.Name}"));
                foreach (var vertrag in vertraege)
                {
                    // With one contract, the endpoint is the base address itself; with several,
                    // each sits under its interface name, e.g. /Klasse/IB.
                    host.AddServiceEndpoint(vertrag, Binding(), vertraege.Count == 1 ? string.Empty : vertrag.Name);
                }
                // Mono's WCF hält je offenem Host und Kanal Threads des Pools: keine Hilfeseite, ein Aufruf zur Zeit.
                host.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
                // Wie unter IIS mit BasicHttpBinding (ohne Sitzung): eine neue Instanz je Aufruf; Mono's WCF behielte sonst eine.
                host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.PerCall;
                host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentCalls = 1, MaxConcurrentInstances = 1, MaxConcurrentSessions = 1 });
                hosts.Add(host);
            }
            // For example, 10 hosts give 90 threads. Max is set before min because SetMinThreads
            // refuses a value above the current maximum.
            var threads = hosts.Count * 4 + 50;
            ThreadPool.SetMaxThreads(threads, threads);
            ThreadPool.SetMinThreads(threads, threads);
            _Vorschaltung = new HttpListener();
            foreach (var host in hosts)
            {
                // HttpListener prefixes must end in "/"; the host "*" accepts the outer port on
                // every interface.
                _Vorschaltung.Prefixes.Add($"http://*:{port}{host.BaseAddresses.Single().AbsolutePath}/");
            }
            _Vorschaltung.Start();
            // The accept loop runs in the background, so StarteDienste returns while requests are
            // already being taken.
            Task.Run(() => _NimmAnfragenAn(_Vorschaltung, hosts));
            return hosts;
        }

        public static void StoppeDienste(List<ServiceHost> hosts)
        {
            // The listener closes first, so no request is forwarded to a host that is already
            // closing; closing also ends the accept loop.
            _Vorschaltung.Close();
            hosts.ForEach(x => x.Close());
        }

        /// <summary>
        /// Ein Port des Rechners, der gerade frei ist.
        /// </summary>
        public static int FreierPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static BasicHttpBinding Binding()
        {
            return new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
        }

        private static async Task _NimmAnfragenAn(HttpListener vorschaltung, List<ServiceHost> hosts)
        {
            while (vorschaltung.IsListening)
            {
                HttpListenerContext anfrage;
                try
                {
                    anfrage = await vorschaltung.GetContextAsync();
                }
                catch (Exception) when (!vorschaltung.IsListening)
                {
                    return;
                }
                // Appending "/" to both sides keeps /Kunde from matching /KundeX. With no match,
                // host stays null, and the forwarder fails inside its try and answers 500.
                var host = hosts.FirstOrDefault(x => (anfrage.Request.Url.AbsolutePath + "/").StartsWith(x.BaseAddresses.Single().AbsolutePath + "/", StringComparison.OrdinalIgnoreCase));
                // Each request runs on its own pool task, so a slow first Open does not block
                // accepting the next ones.
                var _ = Task.Run(() => _OeffneUndLeiteWeiter(host, anfrage));
            }
        }

        /// <summary>
        /// Öffnet den Host des Services (einmal) und reicht ihm die Anfrage weiter: Status, Inhaltstyp und Inhalt
        /// seiner Antwort, SOAP-Fehler eingeschlossen, gehen an den Aufrufer zurück.
        /// </summary>
        private static void _OeffneUndLeiteWeiter(ServiceHost host, HttpListenerContext anfrage)
        {
            try
            {
                // Mono's WCF teilt die Lauscher eines Ports: ein Host öffnet zur Zeit.
                lock (_Vorschaltung)
                {
                    // The check and the Open sit in the same lock, so simultaneous first requests
                    // open a host only once.
                    if (host.State == CommunicationState.Created)
                    {
                        host.Open();
                    }
                }
                // PathAndQuery is absolute, so it replaces the base path with the same path on the
                // inner port and keeps queries such as ?wsdl.
                var weiter = (HttpWebRequest)WebRequest.Create(new Uri(host.BaseAddresses.Single(), anfrage.Request.Url.PathAndQuery));
                weiter.Method = anfrage.Request.HttpMethod;
                weiter.ContentType = anfrage.Request.ContentType;
                // SOAPAction is the only header passed on; the SOAP 1.1 endpoint of
                // BasicHttpBinding needs it to pick the operation.
                foreach (var kopf in new[] { "SOAPAction" }.Where(x => anfrage.Request.Headers[x] != null))
                {
                    weiter.Headers[kopf] = anfrage.Request.Headers[kopf];
                }
                if (anfrage.Request.HasEntityBody)
                {
                    using (var inhalt = weiter.GetRequestStream())
                    {
                        anfrage.Request.InputStream.CopyTo(inhalt);
                    }
                }
                HttpWebResponse antwort;
                try
                {
                    antwort = (HttpWebResponse)weiter.GetResponse();
                }
                catch (WebException fehler) when (fehler.Response != null)
                {
                    antwort = (HttpWebResponse)fehler.Response;
                }
                using (antwort)
                {
                    anfrage.Response.StatusCode = (int)antwort.StatusCode;
                    anfrage.Response.ContentType = antwort.ContentType;
                    using (var inhalt = antwort.GetResponseStream())
                    {
                        inhalt.CopyTo(anfrage.Response.OutputStream);
                    }
                }
            }
            catch (Exception fehler)
            {
                anfrage.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
                using (var schreiber = new StreamWriter(anfrage.Response.OutputStream))
                {
                    schreiber.Write(fehler.Message);
                }
            }
            finally
            {
                // Runs on every path, so the caller always gets an answer and the context is
                // released.
                anfrage.Response.Close();
            }
        }
    }
}
