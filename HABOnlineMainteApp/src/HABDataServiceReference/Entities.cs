/*
 * Hooks a WCF Data Services context so that its cookie, credential and proxy properties are read
 * at the moment each request goes out. A change to them therefore affects all later requests.
 */
using System;
using System.Data.Services.Client;
using System.Net;

namespace DrameVia.HABDataServiceReference
{
    /// <summary>
    /// Data service context shared by the two OData services. The settings its callers assign are
    /// put on every request it sends: the sign-in cookie, the user's credentials and the proxy.
    /// </summary>
    public class HABServiceContext : DataServiceContext
    {
        public string ServiceUri { get; set; }
        public int MainteAuthType { get; set; } = 1;
        public string Cookie { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        // Proxy関連
        public bool ProxyUse { get; set; }
        public bool ProxyManual { get; set; }
        public int ProxyCredentialType { get; set; }
        public string ProxyAddress { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUID { get; set; }
        public string ProxyPWD { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }
        public string ProxyDomain { get; set; }

        public HABServiceContext(Uri serviceRoot) : base(serviceRoot)
        {
            this.SendingRequest += OnSendingRequest;
        }

        private void OnSendingRequest(object sender, SendingRequestEventArgs e)
        {
            // The string is sent verbatim as the Cookie header, so it must already have the form
            // name=value; name2=value2.
            if (!string.IsNullOrEmpty(Cookie))
            {
                e.Request.Headers.Add("Cookie", Cookie);
            }
            // Credentials already on the request take precedence; UserName and Password are used
            // only when none are set.
            if (e.Request.Credentials == null && !string.IsNullOrEmpty(UserName))
            {
                e.Request.Credentials = new NetworkCredential(UserName, Password);
            }
            // When ProxyUse is false, the request keeps the proxy it was created with.
            if (ProxyUse)
            {
                IWebProxy proxy = ProxyManual
                    ? new WebProxy(new Uri(string.Format(@"http://{0}:{1}", ProxyAddress, ProxyPort)), true)
                    : WebRequest.GetSystemWebProxy();
                // Type 3 uses ProxyUID/ProxyPWD. Type 2 uses ProxyUserName, ProxyPassword and
                // ProxyDomain, or the current logon's default credentials when ProxyUserName is
                // empty. Any other value sets no proxy credentials here.
                if (ProxyCredentialType == 3)
                {
                    proxy.Credentials = new NetworkCredential(ProxyUID, ProxyPWD);
                }
                else if (ProxyCredentialType == 2)
                {
                    proxy.Credentials = string.IsNullOrEmpty(ProxyUserName)
                        ? CredentialCache.DefaultNetworkCredentials
                        : new NetworkCredential(ProxyUserName, ProxyPassword, ProxyDomain);
                }
                e.Request.Proxy = proxy;
            }
        }
    }

    /// <summary>
    /// HABDataService.svc のデータ サービス コンテキストです。
    /// </summary>
    public class Entities : HABServiceContext
    {
        public Entities(Uri serviceRoot) : base(serviceRoot) { }
    }
}
