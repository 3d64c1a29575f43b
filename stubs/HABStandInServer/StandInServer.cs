// Stand-in for the online address-book service (not the real service). The real SOAP maintenance
// service and the two OData services can't be had here; this small HttpListener program answers
// what the project's client code sends, on one base address:
//   /HABDataMainteService.svc            SOAP 1.1 (StandInSoap)
//   /HABDataService.svc/<operation>      OData Atom feeds (StandInOData)
//   /OnlineManagementService.svc/<operation>
// Data lives in memory (StandInData), seeded from seed.xml at every start.
// Only Signin goes through without signing in: every other call carries the cookie of a successful
// Signin (forms authentication) or answers an HTTP Basic challenge with an enabled user's ID and
// password (Windows authentication); anything else gets 401.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HABStandIn
{
    public class StandInServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        private readonly StandInSoap soap;
        private readonly StandInOData odata;

        /// <summary>Base address without trailing slash, e.g. http://127.0.0.1:8080</summary>
        public string BaseAddress { get; }

        /// <summary>The in-memory data (seeded at start).</summary>
        public StandInData Data { get; }

        /// <summary>Where each request is logged (one line); null logs nothing.</summary>
        public TextWriter Log { get; set; }

        public StandInServer(string baseAddress, string seedPath = null)
        {
            BaseAddress = baseAddress.TrimEnd('/');
            Data = StandInData.Load(seedPath);
            soap = new StandInSoap(Data);
            odata = new StandInOData(Data);
            listener.Prefixes.Add(BaseAddress + "/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "HABStandInServer" };
            thread.Start();
        }

        /// <summary>Starts on 127.0.0.1 at a free port with freshly seeded data.</summary>
        public static StandInServer StartOnFreePort()
        {
            for (int attempt = 0; ; attempt++)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                try
                {
                    return new StandInServer("http://127.0.0.1:" + port);
                }
                catch (HttpListenerException) when (attempt < 5)
                {
                }
            }
        }

        /// <summary>mono HABStandInServer.exe [base address]</summary>
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:8080";
            using (var server = new StandInServer(address) { Log = Console.Out })
            {
                Console.WriteLine("HAB stand-in server listening on " + server.BaseAddress);
                Console.WriteLine("  SOAP  " + server.BaseAddress + "/HABDataMainteService.svc");
                Console.WriteLine("  OData " + server.BaseAddress + "/HABDataService.svc, " + server.BaseAddress + "/OnlineManagementService.svc");
                Console.WriteLine("Press Enter (or kill the process) to stop.");
                if (Console.ReadLine() == null)
                {
                    // No console input (started in the background): run until killed.
                    Thread.Sleep(Timeout.Infinite);
                }
            }
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                try
                {
                    lock (Data)
                    {
                        bool signedIn = soap.HasSession(context.Request) || soap.Authenticates(BasicCredentials(context.Request));
                        if (IsSoap(context.Request))
                        {
                            soap.Handle(context, Log, signedIn);
                        }
                        else
                        {
                            Log?.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
                            if (signedIn)
                            {
                                odata.Handle(context);
                            }
                            else
                            {
                                Unauthorized(context, Log);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log?.WriteLine("  error: " + ex.Message);
                    try
                    {
                        Reply(context, 500, "text/plain", ex.ToString());
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private static bool IsSoap(HttpListenerRequest request) =>
            request.Url.AbsolutePath.TrimEnd('/').EndsWith("/habdatamainteservice.svc", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// The ID and password of an "Authorization: Basic" header, or null. Read here rather than by the listener's
        /// own Basic scheme: Mono's listener answers that challenge itself and then now and then never hands on the
        /// request that follows, so the client waits until it times out.
        /// </summary>
        private static HttpListenerBasicIdentity BasicCredentials(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"] ?? "";
            if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            int colon = pair.IndexOf(':');
            return colon < 0 ? null : new HttpListenerBasicIdentity(pair.Substring(0, colon), pair.Substring(colon + 1));
        }

        /// <summary>401 with the Basic challenge; nothing is read or changed.</summary>
        internal static void Unauthorized(HttpListenerContext context, TextWriter log)
        {
            log?.WriteLine("  refused: not signed in");
            context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"HABStandIn\"");
            Reply(context, 401, "text/plain", "Not signed in.");
        }

        /// <summary>Writes a UTF-8 reply and closes the response.</summary>
        internal static void Reply(HttpListenerContext context, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            try
            {
                listener.Stop();
                listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }
            thread.Join(5000);
        }
    }
}
