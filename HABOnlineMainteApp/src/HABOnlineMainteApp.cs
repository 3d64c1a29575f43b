/*
 * Builds SOAP 1.1 envelopes as strings for a maintenance web service and posts them over one
 * WebRequest kept in a private field. The constructor may set the process-wide default proxy, then
 * CreateWebRequest makes the request; Signin or SetCookie add a Cookie header to it. Each public
 * operation HTML-encodes its arguments into an element named after the service operation and
 * passes the text and a quoted SOAPAction to one of five private senders. The senders write the
 * UTF-8 body, load the reply into an XmlDocument and return a boolean, a ResultInfo or a list of
 * records. CreateWebRequest replaces the request, so add the cookie again after calling it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.ServiceModel;
using System.Web;
using HABOnlineClientAuth;
using MaintenanceDataServices = HABOnlineClientAuth.MaintenanceDataServices;

namespace DrameVia
{
    /// <summary>
    /// Holds connection settings as public properties with defaults, plus the private request that
    /// every operation writes to. The public operations cover address and hierarchy edits (plain
    /// forms and Ex forms that add an address book number), address book and book group
    /// maintenance, CSV-style import and export, user accounts, customer configuration and single
    /// checks. Every builder except IsAdmin puts serviceType and isMaintenance first, with the
    /// fixed texts 0 and 1. HtmlEncode leaves those two texts unchanged.
    /// </summary>
    public class HabOnlineMainteApp
    {
        /// <summary>
        /// Set once in the constructor and read only by Signin, which hands it to
        /// ClientAuthentication. It is the whole service URI lowercased with every
        /// "/habdatamainteservice.svc" removed. For example, a URI ending in
        /// /App/HABDataMainteService.svc ends in /app here. If the segment is absent, only the
        /// lowercasing applies.
        /// </summary>
        private string ServiceUri;
        /// <summary>
        /// The single request that CreateWebRequest creates and that all five senders configure and
        /// write to. Signin and SetCookie add headers to this object, not to a template, so a new
        /// request from CreateWebRequest starts without them.
        /// </summary>
        private WebRequest request;
        /// <summary>
        /// Holds the cookie text returned by the last Signin, and is passed back into
        /// ClientAuthentication on the next Signin. SetCookie adds a header but leaves this
        /// property as it was.
        /// </summary>
        public string Cookie { get; set; } = null;
        /// <summary>
        /// Read only when Signin copies it into ClientAuthentication; the empty default is passed
        /// through unchanged.
        /// </summary>
        public string AdfsHostFQDN { get; set; } = "";
        public ClientAuthenticationType AuthenticationType { get; set; } = ClientAuthenticationType.Unknown;
        public short SigninResult { get; set; } = -999;


        // Proxy関連
        public bool ProxyUse { get; set; } = false;
        /// <summary>
        /// These proxy values, with ProxyUse above, are filled from the constructor arguments and
        /// are forwarded only to ClientAuthentication in Signin. Changing them after construction
        /// affects later Signin calls but not the process default proxy, which the constructor set
        /// once.
        /// </summary>
        public bool ProxyManual { get; set; } = false;
        public string ProxyAddress { get; set; } = "";
        public int ProxyPort { get; set; } = 0;  // 初期値を受ける箱
        /// <summary>
        /// Uses the codes the constructor tests: 3 selects ProxyUID and ProxyPWD, 2 selects the
        /// service user or the process's default network credentials, and any other value gives the
        /// proxy no credentials from this class.
        /// </summary>
        public int ProxyCredentialType { get; set; } = 0;
        public string ProxyUID { get; set; } = "";
        public string ProxyPWD { get; set; } = "";
        public XmlDocument xmlHierarchies { get; set; } = null;

        // サービスと通信を行いたいアプリがWindows認証を使う場合は、AuthTypeにAD(2)を使用する
        public int pAuthType { get; set; } = 2;  // AD
        public string pUserName { get; set; } = "";
        public string pPassword { get; set; } = "";

        // Proxy使用時の引数に注意（旧バージョンで使用していたパラメータを転記）
        public HabOnlineMainteApp(string uristring, int AuthType = 1,
            bool proxyuse = false, bool proxymanual = false,
            string proxyaddress = "", int proxyport = 0,
            string proxyuid = "", string proxypwd = "", int proxyatuthtype = 2,
            string username = "", string password = "", string domain = "")
        {
            // The constructor first copies the proxy arguments into properties, then may install a
            // process-wide proxy, derives ServiceUri and finally creates the request.
            // CreateWebRequest runs last, so it runs after the proxy is in place.
            var endpointAddress = new System.ServiceModel.EndpointAddress(uristring);
            BasicHttpBinding binding;
            // These copies exist so that Signin can give ClientAuthentication the same proxy
            // settings the constructor used. The constructor itself reads the parameters, not
            // these properties.
            ProxyUse = proxyuse;
            ProxyManual = proxymanual;
            ProxyAddress = proxyaddress;
            ProxyPort = proxyport;
            ProxyCredentialType = proxyatuthtype;
            ProxyUID = proxyuid;
            ProxyPWD = proxypwd;

            if (AuthType == 1)
            {
                if (uristring.ToLower().IndexOf("https:") >= 0)
                {
                    binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                }
                else
                {
                    binding = new BasicHttpBinding();
                }
            }
            else
            {
                if (uristring.ToLower().IndexOf("https:") >= 0)
                {
                    binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
                }
                else
                {
                    binding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
                }
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
            }
            // WebRequest.DefaultWebProxy is static, so this changes the proxy for every WebRequest
            // in the process that does not set its own. When proxyuse is false, the existing
            // default is left as it was.
            if (proxyuse)
            {
                if (proxymanual)
                {
                    WebRequest.DefaultWebProxy = new WebProxy(new Uri(string.Format(@"http://{0}:{1}", proxyaddress, proxyport)), true);

                }
                else
                {
                    // Uses the proxy that the operating system's settings select instead of a
                    // fixed address.
                    WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();

                }
                // Credentials go on the default proxy just installed. Code 3 uses the separate
                // proxy account, code 2 reuses the service account, and any other code leaves the
                // proxy without credentials. The parameter defaults to 2, so a caller who passes
                // nothing gets the code 2 branch.
                if (proxyatuthtype == 3)
                {
                    WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(proxyuid, proxypwd);
                }
                else if (proxyatuthtype == 2)
                {
                    // A non-empty username means explicit credentials. An empty one falls back to
                    // the logged-on identity. A null username would throw here, because Length is
                    // read before any null check.
                    if (username.Length > 0)
                    {
                        WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(username, password);
                    }
                    else
                    {
                        WebRequest.DefaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                    }
                }
            }

            // ToLower runs before Replace, so the match is case-insensitive with respect to the
            // original URI, but the stored value keeps the lowercase form of the whole URI, path
            // included.
            ServiceUri = uristring.ToLower().Replace("/habdatamainteservice.svc", "");

            // The original, not lowercased, URI is used for the request, and AuthType decides
            // whether Windows credentials are attached.
            CreateWebRequest(uristring, AuthType, username, password, domain);

        }

        //サービスURIと認証ヘッダの接続先が異なる場合に使えるように分離（ClientAuthは別に用意）
        public short Signin(string UserName, string Password)
        {
            // Filled through the ref argument by ClientAuthentication.Signin; it starts empty so
            // the helper always receives a non-null string.
            string setCookie = string.Empty;
            // A new helper is built on every call from the current property values, including the
            // previous Cookie. Settings changed since construction therefore take effect here.
            var setAuthHeader = new ClientAuthentication()
            {
                ProxyUse = this.ProxyUse,
                ProxyManual = this.ProxyManual,
                ProxyAddress = this.ProxyAddress,
                ProxyPort = this.ProxyPort,
                ProxyCredentialType = this.ProxyCredentialType,
                ProxyUID = this.ProxyUID,
                ProxyPWD = this.ProxyPWD,
                AdfsHostFQDN = this.AdfsHostFQDN,
                ServiceUri = this.ServiceUri,
                Cookie = this.Cookie
            };
            // The result code comes back to the caller unchanged; this method does not check it
            // before storing the cookie.
            var resultCode = setAuthHeader.Signin(UserName, Password, ref setCookie);
            // The cookie is stored and added as a header whatever the result code is, even when
            // the returned text is empty. WebHeaderCollection.Add appends to an existing Cookie
            // header instead of replacing it, so a second Signin on the same request sends both
            // values.
            this.Cookie = setCookie;
            request.Headers.Add("Cookie", setCookie);
            return resultCode;
        }

        /// <summary>
        /// Adds a cookie obtained elsewhere, for example a stored Cookie value, to the current
        /// request. The Cookie property is not updated, and repeated calls append to the same
        /// header.
        /// </summary>
        public void SetCookie(string cookie)
        {
            request.Headers.Add("Cookie", cookie);
        }

        /// <summary>
        /// Replaces the shared request, so any Cookie header added before is lost; call Signin or
        /// SetCookie again afterwards. PreAuthenticate makes HttpWebRequest send credentials on
        /// later requests to the same URI without waiting for a challenge.
        /// </summary>
        public void CreateWebRequest(string uristring, int AuthType = 1, string username = "", string password = "", string domain = "")
        {  // WindowsAuthentication Proxy credentialCache 20130823

            // WebRequest.Create chooses the request class from the URI scheme. For http and https
            // it is HttpWebRequest, which is why the senders cast the response to HttpWebResponse.
            request = WebRequest.Create(uristring);

            //WindowsAuthentication Proxy

            request.PreAuthenticate = true;
            // 900000 ms is 15 minutes. Every sender sets the same value again before posting.
            request.Timeout = 900000;
            // Only AuthType 2 attaches Windows credentials. The constructor's default of 1, and
            // any other value, leaves the request with no credentials.
            if (AuthType == 2)
            {
                // Null or empty selects the credentials of the current security context; otherwise
                // the given name and password are used.
                if (String.IsNullOrEmpty(username))
                {
                    request.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    request.Credentials = new NetworkCredential(username, password);
                }
            }
            //　Authentication対応処置　2010/03/22完 --- ここまで
        }

        /// <summary>
        /// Builds an InsertAddressesSV body and returns the boolean from InsertAddressesSVResult.
        /// The address, display name and the two numbers are always sent with content; the eleven
        /// optional texts follow the empty-tag rule below. HtmlEncode escapes markup characters, so
        /// "A&amp;B" goes out as "A&amp;amp;B" and the XML stays well formed.
        /// </summary>
        public bool InsertAddresses(Guid parentHierarchyId,
                                                  String address, String displayname, String sn, String givenname, String sn_kana,
                                                  String given_kana, String displayname_kana, String mailnickname, String title, String department, String company,
                                                  String officename, String l, String telnumber, int priority, short addresstype)
        {
            //Update
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<InsertAddressesSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<parentHierarchyId>"
            + HttpUtility.HtmlEncode(parentHierarchyId.ToString().ToLower())
            + "</parentHierarchyId>"
            + "<address>"
            + HttpUtility.HtmlEncode(address)
            + "</address>"
            + "<displayname>"
            + HttpUtility.HtmlEncode(displayname)
            + "</displayname>";
            // A null or empty value is written as a self-closing element such as <sn/>. Any other
            // value is encoded between start and end tags. Each optional field below repeats this
            // pattern in a fixed order: sn, givenname, sn_kana, given_kana, displayname_kana,
            // mailnickname, title, department, company, officename, l, telnumber.
            if (string.IsNullOrEmpty(sn))
            {
                postData = postData + @"<sn/>";
            }
            else
            {
                postData = postData + "<sn>"
                + HttpUtility.HtmlEncode(sn)
                + "</sn>";
            }
            if (string.IsNullOrEmpty(givenname))
            {
                postData = postData + @"<givenname/>";
            }
            else
            {
                postData = postData + "<givenname>"
                + HttpUtility.HtmlEncode(givenname)
                + "</givenname>";
            }
            if (string.IsNullOrEmpty(sn_kana))
            {
                postData = postData + @"<sn_kana/>";
            }
            else
            {
                postData = postData + "<sn_kana>"
                + HttpUtility.HtmlEncode(sn_kana)
                + "</sn_kana>";
            }
            if (string.IsNullOrEmpty(given_kana))
            {
                postData = postData + @"<given_kana/>";
            }
            else
            {
                postData = postData + "<given_kana>"
                + HttpUtility.HtmlEncode(given_kana)
                + "</given_kana>";
            }
            if (string.IsNullOrEmpty(displayname_kana))
            {
                postData = postData + @"<displayname_kana/>";
            }
            else
            {
                postData = postData + "<displayname_kana>"
                + HttpUtility.HtmlEncode(displayname_kana)
                + "</displayname_kana>";
            }
            if (string.IsNullOrEmpty(mailnickname))
            {
                postData = postData + @"<mailnickname/>";
            }
            else
            {
                postData = postData + "<mailnickname>"
                + HttpUtility.HtmlEncode(mailnickname)
                + "</mailnickname>";
            }
            if (string.IsNullOrEmpty(title))
            {
                postData = postData + @"<title/>";
            }
            else
            {
                postData = postData + "<title>"
                + HttpUtility.HtmlEncode(title)
                + "</title>";
            }
            if (string.IsNullOrEmpty(department))
            {
                postData = postData + @"<department/>";
            }
            else
            {
                postData = postData + "<department>"
                + HttpUtility.HtmlEncode(department)
                + "</department>";
            }
            if (string.IsNullOrEmpty(company))
            {
                postData = postData + @"<company/>";
            }
            else
            {
                postData = postData + "<company>"
                + HttpUtility.HtmlEncode(company)
                + "</company>";
            }
            if (string.IsNullOrEmpty(officename))
            {
                postData = postData + @"<officename/>";
            }
            else
            {
                postData = postData + "<officename>"
                + HttpUtility.HtmlEncode(officename)
                + "</officename>";
            }
            if (string.IsNullOrEmpty(l))
            {
                postData = postData + @"<l/>";
            }
            else
            {
                postData = postData + "<l>"
                + HttpUtility.HtmlEncode(l)
                + "</l>";
            }
            if (string.IsNullOrEmpty(telnumber))
            {
                postData = postData + @"<telnumber/>";
            }
            else
            {
                postData = postData + "<telnumber>"
                + HttpUtility.HtmlEncode(telnumber)
                + "</telnumber>";
            }
            // Both numbers are always sent, using their ToString text. A priority of 10 and an
            // addresstype of 1 give <priority>10</priority><addresstype>1</addresstype>.
            postData = postData + "<priority>"
            + HttpUtility.HtmlEncode(priority.ToString())
            + "</priority>"
               + "<addresstype>"
                + HttpUtility.HtmlEncode(addresstype.ToString())
                  + "</addresstype>";

            postData = postData + "</InsertAddressesSV>" +
            "</s:Body>" +
            "</s:Envelope>";
            // The SOAPAction value keeps its surrounding double quotes, which SOAP 1.1 uses for
            // that header. The result tag is the operation name plus "Result"; the senders look
            // for that name in the reply.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/InsertAddressesSV\"", "InsertAddressesSVResult", "POST");

        }

        /// <summary>
        /// Sends the same fields in the same order as InsertAddresses, with addressId added after
        /// parentHierarchyId to name the record being changed. It returns UpdateAddressesSVResult.
        /// </summary>
        public bool UpdateAddresses(Guid parentHierarchyId, Guid addressId,
                                                    String address, String displayname, String sn, String givenname, String sn_kana,
                                                    String given_kana, String displayname_kana, String mailnickname, String title, String department, String company,
                                                  String officename, String l, String telnumber, int priority, short addresstype)
        {
            // Guid.ToString gives the 36-character hyphenated form in lowercase hex, so the extra
            // ToLower leaves the text unchanged.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<UpdateAddressesSV xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<parentHierarchyId>"
            + HttpUtility.HtmlEncode(parentHierarchyId.ToString().ToLower())
            + "</parentHierarchyId>"
            + "<addressId>"
            + HttpUtility.HtmlEncode(addressId.ToString().ToLower())
            + "</addressId>"
            + "<address>"
            + HttpUtility.HtmlEncode(address)
            + "</address>"
            + "<displayname>"
            + HttpUtility.HtmlEncode(displayname)
            + "</displayname>";
            // The empty-tag rule matches InsertAddresses: null or "" becomes a self-closing
            // element, and anything else is encoded.
            if (string.IsNullOrEmpty(sn))
            {
                postData = postData + @"<sn/>";
            }
            else
            {
                postData = postData + "<sn>"
                + HttpUtility.HtmlEncode(sn)
                + "</sn>";
            }
            if (string.IsNullOrEmpty(givenname))
            {
                postData = postData + @"<givenname/>";
            }
            else
            {
                postData = postData + "<givenname>"
                + HttpUtility.HtmlEncode(givenname)
                + "</givenname>";
            }
            if (string.IsNullOrEmpty(sn_kana))
            {
                postData = postData + @"<sn_kana/>";
            }
            else
            {
                postData = postData + "<sn_kana>"
                + HttpUtility.HtmlEncode(sn_kana)
                + "</sn_kana>";
            }
            if (string.IsNullOrEmpty(given_kana))
            {
                postData = postData + @"<given_kana/>";
            }
            else
            {
                postData = postData + "<given_kana>"
                + HttpUtility.HtmlEncode(given_kana)
                + "</given_kana>";
            }
            if (string.IsNullOrEmpty(displayname_kana))
            {
                postData = postData + @"<displayname_kana/>";
            }
            else
            {
                postData = postData + "<displayname_kana>"
                + HttpUtility.HtmlEncode(displayname_kana)
                + "</displayname_kana>";
            }
            if (string.IsNullOrEmpty(mailnickname))
            {
                postData = postData + @"<mailnickname/>";
            }
            else
            {
                postData = postData + "<mailnickname>"
                + HttpUtility.HtmlEncode(mailnickname)
                + "</mailnickname>";
            }
            if (string.IsNullOrEmpty(title))
            {
                postData = postData + @"<title/>";
            }
            else
            {
                postData = postData + "<title>"
                + HttpUtility.HtmlEncode(title)
                + "</title>";
            }
            if (string.IsNullOrEmpty(department))
            {
                postData = postData + @"<department/>";
            }
            else
            {
                postData = postData + "<department>"
                + HttpUtility.HtmlEncode(department)
                + "</department>";
            }
            if (string.IsNullOrEmpty(company))
            {
                postData = postData + @"<company/>";
            }
            else
            {
                postData = postData + "<company>"
                + HttpUtility.HtmlEncode(company)
                + "</company>";
            }
            if (string.IsNullOrEmpty(officename))
            {
                postData = postData + @"<officename/>";
            }
            else
            {
                postData = postData + "<officename>"
                + HttpUtility.HtmlEncode(officename)
                + "</officename>";
            }
            if (string.IsNullOrEmpty(l))
            {
                postData = postData + @"<l/>";
            }
            else
            {
                postData = postData + "<l>"
                 + HttpUtility.HtmlEncode(l)
                 + "</l>";
            }
            if (string.IsNullOrEmpty(telnumber))
            {
                postData = postData + @"<telnumber/>";
            }
            else
            {
                postData = postData + "<telnumber>"
                + HttpUtility.HtmlEncode(telnumber)
                + "</telnumber>";
            }
            // As in InsertAddresses, priority and addresstype close the field list and are never
            // omitted.
            postData = postData + "<priority>"
            + HttpUtility.HtmlEncode(priority.ToString())
            + "</priority>"
               + "<addresstype>"
                + HttpUtility.HtmlEncode(addresstype.ToString())
                  + "</addresstype>";

            postData = postData + "</UpdateAddressesSV>" +
            "</s:Body>" +
            "</s:Envelope>";

            // Returns the parsed UpdateAddressesSVResult. A missing element or text other than
            // true or false makes the sender throw instead of returning false.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateAddressesSV\"", "UpdateAddressesSVResult", "POST");

        }

        /// <summary>
        /// Identifies the record only by its parent hierarchy and its own id, then returns
        /// DeleteAddressesSVResult.
        /// </summary>
        public bool DeleteAddresses(Guid parentHierarchyId, Guid addressId)
        {
            //update
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<DeleteAddressesSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<parentHierarchyId>"
            + HttpUtility.HtmlEncode(parentHierarchyId.ToString().ToLower())
            + "</parentHierarchyId>"
            + "<addressId>"
            + HttpUtility.HtmlEncode(addressId.ToString().ToLower())
            + "</addressId>"
             + "</DeleteAddressesSV>" +
            "</s:Body>" +
            "</s:Envelope>";

            // Goes through the same sender as the other boolean operations, so the request is
            // aborted in its finally block after the reply is read.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/DeleteAddressesSV\"", "DeleteAddressesSVResult", "POST");

        }

        /// <summary>
        /// Sends the current parent id, the address id and the target parent id as updateparentHId,
        /// all as lowercase Guid text, and returns UpdateParentHIdAddressesSVResult.
        /// </summary>
        public bool UpdateParentHIdAddresses(Guid parentHierarchyId, Guid addressId, Guid updateparentHId)
        {
            //update
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<UpdateParentHIdAddressesSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<parentHierarchyId>"
            + HttpUtility.HtmlEncode(parentHierarchyId.ToString().ToLower())
            + "</parentHierarchyId>"
            + "<addressId>"
            + HttpUtility.HtmlEncode(addressId.ToString().ToLower())
            + "</addressId>"
             + "<updateparentHId>"
            + HttpUtility.HtmlEncode(updateparentHId.ToString().ToLower())
            + "</updateparentHId>"
                     + "</UpdateParentHIdAddressesSV>" +
            "</s:Body>" +
            "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateParentHIdAddressesSV\"", "UpdateParentHIdAddressesSVResult", "POST");

        }

        /// <summary>
        /// Builds an InsertHierarchiesSV body from the parent id, display name, description and
        /// priority. Description has no empty-tag branch: HttpUtility.HtmlEncode returns null for
        /// null, and concatenation turns that into &lt;description&gt;&lt;/description&gt;.
        /// </summary>
        public bool InsertHierarchies(Guid parentHierarchyId, String displayname,
                                      String description, int priority)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<InsertHierarchiesSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<parentHierarchyId>"
            + HttpUtility.HtmlEncode(parentHierarchyId.ToString().ToLower())
            + "</parentHierarchyId>"
            + "<displayname>"
            + HttpUtility.HtmlEncode(displayname)
            + "</displayname>"
               + "<description>"
            + HttpUtility.HtmlEncode(description)
            + "</description>"
             + "<priority>"
             + HttpUtility.HtmlEncode(priority.ToString())
             + "</priority>";

            postData = postData + "</InsertHierarchiesSV>" +
            "</s:Body>" +
            "</s:Envelope>";
            // Returns InsertHierarchiesSVResult parsed as a boolean.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/InsertHierarchiesSV\"", "InsertHierarchiesSVResult", "POST");
        }


        /// <summary>
        /// Like InsertHierarchies, with hierarchyId placed after parentHierarchyId to select the
        /// node being updated.
        /// </summary>
        public bool UpdateHierarchies(Guid parentHierarchyId, Guid hierarchyId, String displayname,
                                                String description, int priority)
        {
            // 更新
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<UpdateHierarchiesSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<parentHierarchyId>"
            + HttpUtility.HtmlEncode(parentHierarchyId.ToString().ToLower())
            + "</parentHierarchyId>"
            + "<hierarchyId>"
            + HttpUtility.HtmlEncode(hierarchyId.ToString().ToLower())
            + "</hierarchyId>"
            + "<displayname>"
            + HttpUtility.HtmlEncode(displayname)
            + "</displayname>"
               + "<description>"
            + HttpUtility.HtmlEncode(description)
            + "</description>"
             + "<priority>"
             + HttpUtility.HtmlEncode(priority.ToString())
             + "</priority>";
            postData = postData + "</UpdateHierarchiesSV>" +
            "</s:Body>" +
            "</s:Envelope>";
            // Returns UpdateHierarchiesSVResult parsed as a boolean.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateHierarchiesSV\"", "UpdateHierarchiesSVResult", "POST");
        }

        /// <summary>
        /// Unlike UpdateHierarchies, the element names here start with a capital letter. XML names
        /// are case-sensitive, so this spelling is part of what is sent.
        /// </summary>
        public bool DeleteHierarchies(Guid parentHierarchyId, Guid hierarchyId)
        {
            // 削除
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<DeleteHierarchiesSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<ParentHierarchyId>"
            + HttpUtility.HtmlEncode(parentHierarchyId.ToString().ToLower())
            + "</ParentHierarchyId>"
            + "<HierarchyId>"
            + HttpUtility.HtmlEncode(hierarchyId.ToString().ToLower())
            + "</HierarchyId>";
            postData = postData + "</DeleteHierarchiesSV>" +
            "</s:Body>" +
            "</s:Envelope>";
            // Returns DeleteHierarchiesSVResult parsed as a boolean.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/DeleteHierarchiesSV\"", "DeleteHierarchiesSVResult", "POST");
        }

        /// <summary>
        /// Sends three lowercase Guid strings after the fixed fields and returns
        /// UpdateParentHIdHierarchiesSVResult.
        /// </summary>
        public bool UpdateParentHIdHierarchies(Guid parentHierarchyId, Guid hierarchyId, Guid updateparentHId)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<UpdateParentHIdHierarchiesSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<parentHierarchyId>"
            + HttpUtility.HtmlEncode(parentHierarchyId.ToString().ToLower())
            + "</parentHierarchyId>"
            + "<addressId>"
            + HttpUtility.HtmlEncode(hierarchyId.ToString().ToLower())
            + "</addressId>"
             + "<updateparentHId>"
            + HttpUtility.HtmlEncode(updateparentHId.ToString().ToLower())
            + "</updateparentHId>"
                     + "</UpdateParentHIdHierarchiesSV>" +
            "</s:Body>" +
            "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateParentHIdHierarchiesSV\"", "UpdateParentHIdHierarchiesSVResult", "POST");
        }

        /// <summary>
        /// The Ex form of InsertAddresses. It adds the address book number, uses capitalised
        /// element names such as Address and DisplayName, replaces officename and telnumber with
        /// physicalDeliveryOfficeName and telephoneNumber, and appends fifteen UserItem fields. It
        /// returns InsertAddressesExSVResult.
        /// </summary>
        public bool InsertAddressesEx(int AddressBookID, Guid ParentHierarchyId, String Address, String DisplayName, String sn, String givenName, String sn_kana,
            String given_kana, String DisplayName_kana, String mailNickname, String Title, String department, String company,
            String physicalDeliveryOfficeName, String l, String telephoneNumber, int Priority, short AddressType,
            String UserItem01, String UserItem02, String UserItem03, String UserItem04, String UserItem05,
            String UserItem06, String UserItem07, String UserItem08, String UserItem09, String UserItem10,
            String UserItem11, String UserItem12, String UserItem13, String UserItem14, String UserItem15)
        {
            // About sixty appends build this body, so a StringBuilder avoids copying the growing
            // string at each step. Each Append returns the builder, which lets the start tag,
            // value and end tag share one line.
            var postData = new StringBuilder();

	        postData.Append("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">");
	        postData.Append("<s:Body>");
            postData.Append("<InsertAddressesExSV xmlns=\"http://tempuri.org/\">");
     		postData.Append("<serviceType>").Append(HttpUtility.HtmlEncode("0")).Append("</serviceType>");
            postData.Append("<isMaintenance>").Append(HttpUtility.HtmlEncode("1")).Append("</isMaintenance>");
      		// Interpolating an int gives the same text as ToString; book 12 is sent as
      		// <Addressbookid>12</Addressbookid>. The element name uses a lowercase id, unlike the
      		// AddressBookID spelling in the other Ex calls.
      		postData.Append("<Addressbookid>").Append(HttpUtility.HtmlEncode($"{AddressBookID}")).Append("</Addressbookid>");
			postData.Append("<ParentHierarchyId>").Append(HttpUtility.HtmlEncode(ParentHierarchyId.ToString().ToLower())).Append("</ParentHierarchyId>");
			postData.Append("<Address>").Append(HttpUtility.HtmlEncode(Address)).Append("</Address>");
            postData.Append("<DisplayName>").Append(HttpUtility.HtmlEncode(DisplayName)).Append("</DisplayName>");
		    // Each optional text uses the same rule: null or "" becomes a self-closing element,
		    // and anything else is HTML-encoded between tags.
		    if (string.IsNullOrEmpty(sn))
		    {
		        postData.Append("<sn/>");
		    }
		    else
		    {
                postData.Append("<sn>").Append(HttpUtility.HtmlEncode(sn)).Append("</sn>");
            }
		    if (string.IsNullOrEmpty(givenName))
		    {
			    postData.Append("<givenName/>");
		    }
		    else
		    {
                postData.Append("<givenName>").Append(HttpUtility.HtmlEncode(givenName)).Append("</givenName>");
            }
		    if (string.IsNullOrEmpty(sn_kana))
		    {
			    postData.Append("<sn_kana/>");
		    }
		    else
		    {
                postData.Append("<sn_kana>").Append(HttpUtility.HtmlEncode(sn_kana)).Append("</sn_kana>");
            }
		    if (string.IsNullOrEmpty(given_kana))
		    {
			    postData.Append("<given_kana/>");
		    }
		    else
		    {
                postData.Append("<given_kana>").Append(HttpUtility.HtmlEncode(given_kana)).Append("</given_kana>");
            }
		    if (string.IsNullOrEmpty(DisplayName_kana))
		    {
			    postData.Append("<DisplayName_kana/>");
		    }
		    else
		    {
                postData.Append("<DisplayName_kana>").Append(HttpUtility.HtmlEncode(DisplayName_kana)).Append("</DisplayName_kana>");
            }
		    if (string.IsNullOrEmpty(mailNickname))
		    {
			    postData.Append("<mailNickname/>");
		    }
		    else
		    {
                postData.Append("<mailNickname>").Append(HttpUtility.HtmlEncode(mailNickname)).Append("</mailNickname>");
            }
		    if (string.IsNullOrEmpty(Title))
		    {
			    postData.Append("<Title/>");
		    }
		    else
		    {
                postData.Append("<Title>").Append(HttpUtility.HtmlEncode(Title)).Append("</Title>");
            }
		    if (string.IsNullOrEmpty(department))
		    {
			    postData.Append("<department/>");
		    }
		    else
		    {
                postData.Append("<department>").Append(HttpUtility.HtmlEncode(department)).Append("</department>");
            }
		    if (string.IsNullOrEmpty(company))
		    {
			    postData.Append("<company/>");
		    }
		    else
		    {
                postData.Append("<company>").Append(HttpUtility.HtmlEncode(company)).Append("</company>");
            }
		    if (string.IsNullOrEmpty(physicalDeliveryOfficeName))
		    {
			    postData.Append("<physicalDeliveryOfficeName/>");
		    }
		    else
		    {
                postData.Append("<physicalDeliveryOfficeName>").Append(HttpUtility.HtmlEncode(physicalDeliveryOfficeName)).Append("</physicalDeliveryOfficeName>");
            }
		    if (string.IsNullOrEmpty(l))
		    {
			    postData.Append("<l/>");
		    }
		    else
		    {
                postData.Append("<l>").Append(HttpUtility.HtmlEncode(l)).Append("</l>");
            }
		    if (string.IsNullOrEmpty(telephoneNumber))
		    {
			    postData.Append("<telephoneNumber/>");
		    }
		    else
		    {
                postData.Append("<telephoneNumber>").Append(HttpUtility.HtmlEncode(telephoneNumber)).Append("</telephoneNumber>");
            }
			// Priority and AddressType are always sent. A short prints like an int, so AddressType
			// 2 becomes <AddressType>2</AddressType>.
			postData.Append("<Priority>").Append(HttpUtility.HtmlEncode($"{Priority}")).Append("</Priority>");
			postData.Append("<AddressType>").Append(HttpUtility.HtmlEncode($"{AddressType}")).Append("</AddressType>");

		    // The fifteen UserItem fields, UserItem01 through UserItem15, follow in numeric order,
		    // each with the empty-tag rule. Their order and spelling must match the operation's
		    // parameter names exactly.
		    if (string.IsNullOrEmpty(UserItem01))
		    {
			    postData.Append("<UserItem01/>");
		    }
		    else
		    {
                postData.Append("<UserItem01>").Append(HttpUtility.HtmlEncode(UserItem01)).Append("</UserItem01>");
            }
		    if (string.IsNullOrEmpty(UserItem02))
		    {
			    postData.Append("<UserItem02/>");
		    }
		    else
		    {
                postData.Append("<UserItem02>").Append(HttpUtility.HtmlEncode(UserItem02)).Append("</UserItem02>");
            }
		    if (string.IsNullOrEmpty(UserItem03))
		    {
			    postData.Append("<UserItem03/>");
		    }
		    else
		    {
                postData.Append("<UserItem03>").Append(HttpUtility.HtmlEncode(UserItem03)).Append("</UserItem03>");
            }
		    if (string.IsNullOrEmpty(UserItem04))
		    {
			    postData.Append("<UserItem04/>");
		    }
		    else
		    {
                postData.Append("<UserItem04>").Append(HttpUtility.HtmlEncode(UserItem04)).Append("</UserItem04>");
            }
		    if (string.IsNullOrEmpty(UserItem05))
		    {
			    postData.Append("<UserItem05/>");
		    }
		    else
		    {
                postData.Append("<UserItem05>").Append(HttpUtility.HtmlEncode(UserItem05)).Append("</UserItem05>");
            }
		    if (string.IsNullOrEmpty(UserItem06))
		    {
			    postData.Append("<UserItem06/>");
		    }
		    else
		    {
                postData.Append("<UserItem06>").Append(HttpUtility.HtmlEncode(UserItem06)).Append("</UserItem06>");
            }
		    if (string.IsNullOrEmpty(UserItem07))
		    {
			    postData.Append("<UserItem07/>");
		    }
		    else
		    {
                postData.Append("<UserItem07>").Append(HttpUtility.HtmlEncode(UserItem07)).Append("</UserItem07>");
            }
		    if (string.IsNullOrEmpty(UserItem08))
		    {
			    postData.Append("<UserItem08/>");
		    }
		    else
		    {
                postData.Append("<UserItem08>").Append(HttpUtility.HtmlEncode(UserItem08)).Append("</UserItem08>");
            }
		    if (string.IsNullOrEmpty(UserItem09))
		    {
			    postData.Append("<UserItem09/>");
		    }
		    else
		    {
                postData.Append("<UserItem09>").Append(HttpUtility.HtmlEncode(UserItem09)).Append("</UserItem09>");
            }
		    if (string.IsNullOrEmpty(UserItem10))
		    {
			    postData.Append("<UserItem10/>");
		    }
		    else
		    {
                postData.Append("<UserItem10>").Append(HttpUtility.HtmlEncode(UserItem10)).Append("</UserItem10>");
            }
		    if (string.IsNullOrEmpty(UserItem11))
		    {
			    postData.Append("<UserItem11/>");
		    }
		    else
		    {
                postData.Append("<UserItem11>").Append(HttpUtility.HtmlEncode(UserItem11)).Append("</UserItem11>");
            }
		    if (string.IsNullOrEmpty(UserItem12))
		    {
			    postData.Append("<UserItem12/>");
		    }
		    else
		    {
                postData.Append("<UserItem12>").Append(HttpUtility.HtmlEncode(UserItem12)).Append("</UserItem12>");
            }
		    if (string.IsNullOrEmpty(UserItem13))
		    {
			    postData.Append("<UserItem13/>");
		    }
		    else
		    {
                postData.Append("<UserItem13>").Append(HttpUtility.HtmlEncode(UserItem13)).Append("</UserItem13>");
            }
		    if (string.IsNullOrEmpty(UserItem14))
		    {
			    postData.Append("<UserItem14/>");
		    }
		    else
		    {
                postData.Append("<UserItem14>").Append(HttpUtility.HtmlEncode(UserItem14)).Append("</UserItem14>");
            }
		    if (string.IsNullOrEmpty(UserItem15))
		    {
			    postData.Append("<UserItem15/>");
		    }
		    else
		    {
                postData.Append("<UserItem15>").Append(HttpUtility.HtmlEncode(UserItem15)).Append("</UserItem15>");
            }

		    postData.Append("</InsertAddressesExSV>");
		    postData.Append("</s:Body>");
		    postData.Append("</s:Envelope>");

            // The builder is turned into a string once, here, and the sender measures that
            // string's UTF-8 byte count for ContentLength.
            return AccessMenteService(postData.ToString(), "\"http://tempuri.org/IHABDataMainteService/InsertAddressesExSV\"", "InsertAddressesExSVResult", "POST");
        }

        /// <summary>
        /// The Ex form of UpdateAddresses, identical to InsertAddressesEx except that AddressId is
        /// sent after ParentHierarchyId. It returns UpdateAddressesExSVResult.
        /// </summary>
        public bool UpdateAddressesEx(int AddressBookID, Guid ParentHierarchyId, Guid AddressId, String Address, String DisplayName, String sn, String givenName, String sn_kana,
            String given_kana, String DisplayName_kana, String mailNickname, String Title, String department, String company,
            String physicalDeliveryOfficeName, String l, String telephoneNumber, int Priority, short AddressType,
            String UserItem01, String UserItem02, String UserItem03, String UserItem04, String UserItem05,
            String UserItem06, String UserItem07, String UserItem08, String UserItem09, String UserItem10,
            String UserItem11, String UserItem12, String UserItem13, String UserItem14, String UserItem15)
        {
            var postData = new StringBuilder();

	        postData.Append("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">");
	        postData.Append("<s:Body>");
            postData.Append("<UpdateAddressesExSV xmlns=\"http://tempuri.org/\">");
     		postData.Append("<serviceType>").Append(HttpUtility.HtmlEncode("0")).Append("</serviceType>");
            postData.Append("<isMaintenance>").Append(HttpUtility.HtmlEncode("1")).Append("</isMaintenance>");
      		postData.Append("<Addressbookid>").Append(HttpUtility.HtmlEncode($"{AddressBookID}")).Append("</Addressbookid>");
			postData.Append("<ParentHierarchyId>").Append(HttpUtility.HtmlEncode(ParentHierarchyId.ToString().ToLower())).Append("</ParentHierarchyId>");
			// The target record is named by its lowercase Guid text.
			postData.Append("<AddressId>").Append(HttpUtility.HtmlEncode(AddressId.ToString().ToLower())).Append("</AddressId>");
			postData.Append("<Address>").Append(HttpUtility.HtmlEncode(Address)).Append("</Address>");
            postData.Append("<DisplayName>").Append(HttpUtility.HtmlEncode(DisplayName)).Append("</DisplayName>");
		    // The optional texts use the same empty-tag rule as InsertAddressesEx, in the same
		    // order.
		    if (string.IsNullOrEmpty(sn))
		    {
		        postData.Append("<sn/>");
		    }
		    else
		    {
                postData.Append("<sn>").Append(HttpUtility.HtmlEncode(sn)).Append("</sn>");
            }
		    if (string.IsNullOrEmpty(givenName))
		    {
			    postData.Append("<givenName/>");
		    }
		    else
		    {
                postData.Append("<givenName>").Append(HttpUtility.HtmlEncode(givenName)).Append("</givenName>");
            }
		    if (string.IsNullOrEmpty(sn_kana))
		    {
			    postData.Append("<sn_kana/>");
		    }
		    else
		    {
                postData.Append("<sn_kana>").Append(HttpUtility.HtmlEncode(sn_kana)).Append("</sn_kana>");
            }
		    if (string.IsNullOrEmpty(given_kana))
		    {
			    postData.Append("<given_kana/>");
		    }
		    else
		    {
                postData.Append("<given_kana>").Append(HttpUtility.HtmlEncode(given_kana)).Append("</given_kana>");
            }
		    if (string.IsNullOrEmpty(DisplayName_kana))
		    {
			    postData.Append("<DisplayName_kana/>");
		    }
		    else
		    {
                postData.Append("<DisplayName_kana>").Append(HttpUtility.HtmlEncode(DisplayName_kana)).Append("</DisplayName_kana>");
            }
		    if (string.IsNullOrEmpty(mailNickname))
		    {
			    postData.Append("<mailNickname/>");
		    }
		    else
		    {
                postData.Append("<mailNickname>").Append(HttpUtility.HtmlEncode(mailNickname)).Append("</mailNickname>");
            }
		    if (string.IsNullOrEmpty(Title))
		    {
			    postData.Append("<Title/>");
		    }
		    else
		    {
                postData.Append("<Title>").Append(HttpUtility.HtmlEncode(Title)).Append("</Title>");
            }
		    if (string.IsNullOrEmpty(department))
		    {
			    postData.Append("<department/>");
		    }
		    else
		    {
                postData.Append("<department>").Append(HttpUtility.HtmlEncode(department)).Append("</department>");
            }
		    if (string.IsNullOrEmpty(company))
		    {
			    postData.Append("<company/>");
		    }
		    else
		    {
                postData.Append("<company>").Append(HttpUtility.HtmlEncode(company)).Append("</company>");
            }
		    if (string.IsNullOrEmpty(physicalDeliveryOfficeName))
		    {
			    postData.Append("<physicalDeliveryOfficeName/>");
		    }
		    else
		    {
                postData.Append("<physicalDeliveryOfficeName>").Append(HttpUtility.HtmlEncode(physicalDeliveryOfficeName)).Append("</physicalDeliveryOfficeName>");
            }
		    if (string.IsNullOrEmpty(l))
		    {
			    postData.Append("<l/>");
		    }
		    else
		    {
                postData.Append("<l>").Append(HttpUtility.HtmlEncode(l)).Append("</l>");
            }
		    if (string.IsNullOrEmpty(telephoneNumber))
		    {
			    postData.Append("<telephoneNumber/>");
		    }
		    else
		    {
                postData.Append("<telephoneNumber>").Append(HttpUtility.HtmlEncode(telephoneNumber)).Append("</telephoneNumber>");
            }
			// As in the insert form, the two numbers are never omitted.
			postData.Append("<Priority>").Append(HttpUtility.HtmlEncode($"{Priority}")).Append("</Priority>");
			postData.Append("<AddressType>").Append(HttpUtility.HtmlEncode($"{AddressType}")).Append("</AddressType>");

		    // The UserItem fields mirror InsertAddressesEx one for one.
		    if (string.IsNullOrEmpty(UserItem01))
		    {
			    postData.Append("<UserItem01/>");
		    }
		    else
		    {
                postData.Append("<UserItem01>").Append(HttpUtility.HtmlEncode(UserItem01)).Append("</UserItem01>");
            }
		    if (string.IsNullOrEmpty(UserItem02))
		    {
			    postData.Append("<UserItem02/>");
		    }
		    else
		    {
                postData.Append("<UserItem02>").Append(HttpUtility.HtmlEncode(UserItem02)).Append("</UserItem02>");
            }
		    if (string.IsNullOrEmpty(UserItem03))
		    {
			    postData.Append("<UserItem03/>");
		    }
		    else
		    {
                postData.Append("<UserItem03>").Append(HttpUtility.HtmlEncode(UserItem03)).Append("</UserItem03>");
            }
		    if (string.IsNullOrEmpty(UserItem04))
		    {
			    postData.Append("<UserItem04/>");
		    }
		    else
		    {
                postData.Append("<UserItem04>").Append(HttpUtility.HtmlEncode(UserItem04)).Append("</UserItem04>");
            }
		    if (string.IsNullOrEmpty(UserItem05))
		    {
			    postData.Append("<UserItem05/>");
		    }
		    else
		    {
                postData.Append("<UserItem05>").Append(HttpUtility.HtmlEncode(UserItem05)).Append("</UserItem05>");
            }
		    if (string.IsNullOrEmpty(UserItem06))
		    {
			    postData.Append("<UserItem06/>");
		    }
		    else
		    {
                postData.Append("<UserItem06>").Append(HttpUtility.HtmlEncode(UserItem06)).Append("</UserItem06>");
            }
		    if (string.IsNullOrEmpty(UserItem07))
		    {
			    postData.Append("<UserItem07/>");
		    }
		    else
		    {
                postData.Append("<UserItem07>").Append(HttpUtility.HtmlEncode(UserItem07)).Append("</UserItem07>");
            }
		    if (string.IsNullOrEmpty(UserItem08))
		    {
			    postData.Append("<UserItem08/>");
		    }
		    else
		    {
                postData.Append("<UserItem08>").Append(HttpUtility.HtmlEncode(UserItem08)).Append("</UserItem08>");
            }
		    if (string.IsNullOrEmpty(UserItem09))
		    {
			    postData.Append("<UserItem09/>");
		    }
		    else
		    {
                postData.Append("<UserItem09>").Append(HttpUtility.HtmlEncode(UserItem09)).Append("</UserItem09>");
            }
		    if (string.IsNullOrEmpty(UserItem10))
		    {
			    postData.Append("<UserItem10/>");
		    }
		    else
		    {
                postData.Append("<UserItem10>").Append(HttpUtility.HtmlEncode(UserItem10)).Append("</UserItem10>");
            }
		    if (string.IsNullOrEmpty(UserItem11))
		    {
			    postData.Append("<UserItem11/>");
		    }
		    else
		    {
                postData.Append("<UserItem11>").Append(HttpUtility.HtmlEncode(UserItem11)).Append("</UserItem11>");
            }
		    if (string.IsNullOrEmpty(UserItem12))
		    {
			    postData.Append("<UserItem12/>");
		    }
		    else
		    {
                postData.Append("<UserItem12>").Append(HttpUtility.HtmlEncode(UserItem12)).Append("</UserItem12>");
            }
		    if (string.IsNullOrEmpty(UserItem13))
		    {
			    postData.Append("<UserItem13/>");
		    }
		    else
		    {
                postData.Append("<UserItem13>").Append(HttpUtility.HtmlEncode(UserItem13)).Append("</UserItem13>");
            }
		    if (string.IsNullOrEmpty(UserItem14))
		    {
			    postData.Append("<UserItem14/>");
		    }
		    else
		    {
                postData.Append("<UserItem14>").Append(HttpUtility.HtmlEncode(UserItem14)).Append("</UserItem14>");
            }
		    if (string.IsNullOrEmpty(UserItem15))
		    {
			    postData.Append("<UserItem15/>");
		    }
		    else
		    {
                postData.Append("<UserItem15>").Append(HttpUtility.HtmlEncode(UserItem15)).Append("</UserItem15>");
            }

		    postData.Append("</UpdateAddressesExSV>");
		    postData.Append("</s:Body>");
		    postData.Append("</s:Envelope>");

            // Returns the parsed UpdateAddressesExSVResult.
            return AccessMenteService(postData.ToString(), "\"http://tempuri.org/IHABDataMainteService/UpdateAddressesExSV\"", "UpdateAddressesExSVResult", "POST");
        }

        /// <summary>
        /// Deletes by book number, parent id and address id, and returns DeleteAddressesExSVResult.
        /// </summary>
        public bool DeleteAddressesEx(int AddressBookID, Guid ParentHierarchyId, Guid AddressId)
        {
            // The segments without placeholders carry a $ prefix that changes nothing. Only the
            // three id segments interpolate values, and each value is HTML-encoded as in the other
            // builders.
            var postData = $"<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
            $"<s:Body>" +
            $"<DeleteAddressesExSV xmlns=\"http://tempuri.org/\">" +
            $"<serviceType>{HttpUtility.HtmlEncode("0")}</serviceType>" +
            $"<isMaintenance>{HttpUtility.HtmlEncode("1")}</isMaintenance>" +
            $"<AddressBookID>{HttpUtility.HtmlEncode($"{AddressBookID}")}</AddressBookID>" +
            $"<ParentHierarchyId>{HttpUtility.HtmlEncode(ParentHierarchyId.ToString().ToLower())}</ParentHierarchyId>" +
            $"<AddressId>{HttpUtility.HtmlEncode(AddressId.ToString().ToLower())}</AddressId>" +
             $"</DeleteAddressesExSV>" +
            $"</s:Body>" +
            $"</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/DeleteAddressesExSV\"", "DeleteAddressesExSVResult", "POST");

        }

        /// <summary>
        /// Moves an address of the given book by sending the current parent, the address id and the
        /// new parent as UpdateParentHId, and returns UpdateParentHIdAddressesExSVResult.
        /// </summary>
        public bool UpdateParentHIdAddressesEx(int AddressBookID, Guid ParentHierarchyId, Guid AddressId, Guid UpdateParentHId)
        {
            // The Guids are sent through ToString without ToLower. The default format is already
            // lowercase, so the text matches what the other calls send.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<UpdateParentHIdAddressesExSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID.ToString())
            + "</AddressBookID>"
            + "<ParentHierarchyId>"
            + HttpUtility.HtmlEncode(ParentHierarchyId.ToString())
            + "</ParentHierarchyId>"
            + "<AddressId>"
            + HttpUtility.HtmlEncode(AddressId.ToString())
            + "</AddressId>"
             + "<UpdateParentHId>"
            + HttpUtility.HtmlEncode(UpdateParentHId.ToString())
            + "</UpdateParentHId>"
                     + "</UpdateParentHIdAddressesExSV>" +
            "</s:Body>" +
            "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateParentHIdAddressesExSV\"", "UpdateParentHIdAddressesExSVResult", "POST");
        }

       

        /// <summary>
        /// The Ex form of InsertHierarchies, with AddressBookID first and capitalised element
        /// names. A null Description again becomes an empty element with start and end tags.
        /// </summary>
        public bool InsertHierarchiesEx(int AddressBookID, Guid ParentHierarchyId, String DisplayName,
                                       String Description, int Priority)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<InsertHierarchiesExSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID.ToString())
            + "</AddressBookID>"
            + "<ParentHierarchyId>"
            + HttpUtility.HtmlEncode(ParentHierarchyId.ToString().ToLower())
            + "</ParentHierarchyId>"
            + "<DisplayName>"
            + HttpUtility.HtmlEncode(DisplayName)
            + "</DisplayName>"
               + "<Description>"
            + HttpUtility.HtmlEncode(Description)
            + "</Description>"
             + "<Priority>"
             + HttpUtility.HtmlEncode(Priority.ToString())
             + "</Priority>";

            postData = postData + "</InsertHierarchiesExSV>" +
            "</s:Body>" +
            "</s:Envelope>";
            // Returns InsertHierarchiesExSVResult parsed as a boolean.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/InsertHierarchiesExSV\"", "InsertHierarchiesExSVResult", "POST");
        }


        /// <summary>
        /// The Ex form of UpdateHierarchies. HierarchyId follows ParentHierarchyId to name the node
        /// whose name, description and priority are replaced.
        /// </summary>
        public bool UpdateHierarchiesEx(int AddressBookID, Guid ParentHierarchyId, Guid HierarchyId, String DisplayName,
                                                String Description, int Priority)
        {
            // 更新
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<UpdateHierarchiesExSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID.ToString())
            + "</AddressBookID>"
            + "<ParentHierarchyId>"
            + HttpUtility.HtmlEncode(ParentHierarchyId.ToString().ToLower())
            + "</ParentHierarchyId>"
            + "<HierarchyId>"
            + HttpUtility.HtmlEncode(HierarchyId.ToString().ToLower())
            + "</HierarchyId>"
            + "<DisplayName>"
            + HttpUtility.HtmlEncode(DisplayName)
            + "</DisplayName>"
               + "<Description>"
            + HttpUtility.HtmlEncode(Description)
            + "</Description>"
             + "<Priority>"
             + HttpUtility.HtmlEncode(Priority.ToString())
             + "</Priority>";
            postData = postData + "</UpdateHierarchiesExSV>" +
            "</s:Body>" +
            "</s:Envelope>";
            // Returns UpdateHierarchiesExSVResult parsed as a boolean.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateHierarchiesExSV\"", "UpdateHierarchiesExSVResult", "POST");
        }

        /// <summary>
        /// Removes a hierarchy node of the given book by parent and node id, and returns
        /// DeleteHierarchiesExSVResult.
        /// </summary>
        public bool DeleteHierarchiesEx(int AddressBookID, Guid ParentHierarchyId, Guid HierarchyId)
        {
            // 削除
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<DeleteHierarchiesExSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID.ToString())
            + "</AddressBookID>"
            + "<ParentHierarchyId>"
            + HttpUtility.HtmlEncode(ParentHierarchyId.ToString().ToLower())
            + "</ParentHierarchyId>"
            + "<HierarchyId>"
            + HttpUtility.HtmlEncode(HierarchyId.ToString().ToLower())
            + "</HierarchyId>";
            postData = postData + "</DeleteHierarchiesExSV>" +
            "</s:Body>" +
            "</s:Envelope>";
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/DeleteHierarchiesExSV\"", "DeleteHierarchiesExSVResult", "POST");
        }

        /// <summary>
        /// Sends book number, parent, node and new parent ids without ToLower, which gives the same
        /// lowercase text, and returns UpdateParentHIdHierarchiesExSVResult.
        /// </summary>
        public bool UpdateParentHIdHierarchiesEx(int AddressBookID, Guid ParentHierarchyId, Guid HierarchyId, Guid UpdateParentHId)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<UpdateParentHIdHierarchiesExSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID.ToString())
            + "</AddressBookID>"
            + "<ParentHierarchyId>"
            + HttpUtility.HtmlEncode(ParentHierarchyId.ToString())
            + "</ParentHierarchyId>"
            + "<HierarchyId>"
            + HttpUtility.HtmlEncode(HierarchyId.ToString())
            + "</HierarchyId>"
             + "<UpdateParentHId>"
            + HttpUtility.HtmlEncode(UpdateParentHId.ToString())
            + "</UpdateParentHId>"
                     + "</UpdateParentHIdHierarchiesExSV>" +
            "</s:Body>" +
            "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateParentHIdHierarchiesExSV\"", "UpdateParentHIdHierarchiesExSVResult", "POST");
        }

        /// <summary>
        /// Asks the service about an address book code and returns the boolean in
        /// CheckDuplicateAddressBooksSVResult. The book number may be null, for example when no
        /// book has been created yet.
        /// </summary>
        public bool CheckDuplicateAddressBooks(int? AddressBookID, String AddressBookCode)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">" +
            "<s:Body>" +
            "<CheckDuplicateAddressBooksSV xmlns=\"http://tempuri.org/\">" +
            "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>";
            // A null number is sent as an element marked xsi nil, with the XML Schema instance
            // namespace declared on the element itself. This is how a null nullable value is
            // written, as opposed to an empty element.
            if (AddressBookID == null)
            {
                postData = postData + @"<AddressBookID i:nil=""true"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""/>";
            }
            else
            {
                // A value is present here, and int? ToString gives its digits, so 7 becomes
                // <AddressBookID>7</AddressBookID>.
                postData = postData + @"<AddressBookID>" + HttpUtility.HtmlEncode(AddressBookID.ToString()) + @"</AddressBookID>";
            }
            // A null code becomes an empty element with start and end tags, because HtmlEncode
            // returns null and concatenation treats it as empty.
            postData = postData + @"<AddressBookCode>" + HttpUtility.HtmlEncode(AddressBookCode) + @"</AddressBookCode>";
            postData = postData + "</CheckDuplicateAddressBooksSV>" +
            "</s:Body>" +
            "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/CheckDuplicateAddressBooksSV\"", "CheckDuplicateAddressBooksSVResult", "POST");

        }


        /// <summary>
        /// Creates an address book from its code, display settings, fifteen custom item names with
        /// fifteen enable flags, a priority and a list of group id and flag pairs. It returns
        /// InsertAddressBooksV423Result. Every argument is always sent; null names become empty
        /// elements with start and end tags.
        /// </summary>
        public bool InsertAddressBooks(String AddressBookCode, String DisplayName, bool Enabled, bool AccessRegurated
            , String DisplayColumns, String UserItem01Name, String UserItem02Name, String UserItem03Name
            , String UserItem04Name, String UserItem05Name, String UserItem06Name, String UserItem07Name
            , String UserItem08Name, String UserItem09Name, String UserItem10Name, String UserItem11Name
            , String UserItem12Name, String UserItem13Name, String UserItem14Name, String UserItem15Name
            , bool UserItem01Enabled, bool UserItem02Enabled, bool UserItem03Enabled, bool UserItem04Enabled
            , bool UserItem05Enabled, bool UserItem06Enabled, bool UserItem07Enabled, bool UserItem08Enabled
            , bool UserItem09Enabled, bool UserItem10Enabled, bool UserItem11Enabled, bool UserItem12Enabled
            , bool UserItem13Enabled, bool UserItem14Enabled, bool UserItem15Enabled, int Priority,
            List<KeyValuePair<Guid, bool>> groupList
            )
        {
            // Each bool goes through ToString().ToLower(): ToString gives True or False, but
            // xsd:boolean accepts only lowercase true, false, 1 or 0. So Enabled = true is sent as
            // <enabled>true</enabled>.
            string postData = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<s:Body>"
                + "<InsertAddressBooksV423 xmlns=\"http://tempuri.org/\">"
                + "<serviceType>"
                + HttpUtility.HtmlEncode("0")
                + "</serviceType>"
                + "<isMaintenance>"
                + HttpUtility.HtmlEncode("1")
                + "</isMaintenance>"
                + "<addressBookCode>"
                + HttpUtility.HtmlEncode(AddressBookCode)
                + "</addressBookCode>"
                + "<displayName>"
                + HttpUtility.HtmlEncode(DisplayName)
                + "</displayName>"
                + "<enabled>"
                + HttpUtility.HtmlEncode(Enabled.ToString().ToLower())
                + "</enabled>"
                + "<accessRegurated>"
                + HttpUtility.HtmlEncode(AccessRegurated.ToString().ToLower())
                + "</accessRegurated>"
                + "<displayColumns>"
                + HttpUtility.HtmlEncode(DisplayColumns)
                + "</displayColumns>"
                + "<userItem01Name>"
                + HttpUtility.HtmlEncode(UserItem01Name)
                + "</userItem01Name>"
                + "<userItem02Name>"
                + HttpUtility.HtmlEncode(UserItem02Name)
                + "</userItem02Name>"
                + "<userItem03Name>"
                + HttpUtility.HtmlEncode(UserItem03Name)
                + "</userItem03Name>"
                + "<userItem04Name>"
                + HttpUtility.HtmlEncode(UserItem04Name)
                + "</userItem04Name>"
                + "<userItem05Name>"
                + HttpUtility.HtmlEncode(UserItem05Name)
                + "</userItem05Name>"
                + "<userItem06Name>"
                + HttpUtility.HtmlEncode(UserItem06Name)
                + "</userItem06Name>"
                + "<userItem07Name>"
                + HttpUtility.HtmlEncode(UserItem07Name)
                + "</userItem07Name>"
                + "<userItem08Name>"
                + HttpUtility.HtmlEncode(UserItem08Name)
                + "</userItem08Name>"
                + "<userItem09Name>"
                + HttpUtility.HtmlEncode(UserItem09Name)
                + "</userItem09Name>"
                + "<userItem10Name>"
                + HttpUtility.HtmlEncode(UserItem10Name)
                + "</userItem10Name>"
                + "<userItem11Name>"
                + HttpUtility.HtmlEncode(UserItem11Name)
                + "</userItem11Name>"
                + "<userItem12Name>"
                + HttpUtility.HtmlEncode(UserItem12Name)
                + "</userItem12Name>"
                + "<userItem13Name>"
                + HttpUtility.HtmlEncode(UserItem13Name)
                + "</userItem13Name>"
                + "<userItem14Name>"
                + HttpUtility.HtmlEncode(UserItem14Name)
                + "</userItem14Name>"
                + "<userItem15Name>"
                + HttpUtility.HtmlEncode(UserItem15Name)
                + "</userItem15Name>"
                + "<userItem01Enabled>"
                + HttpUtility.HtmlEncode(UserItem01Enabled.ToString().ToLower())
                + "</userItem01Enabled>"
                + "<userItem02Enabled>"
                + HttpUtility.HtmlEncode(UserItem02Enabled.ToString().ToLower())
                + "</userItem02Enabled>"
                + "<userItem03Enabled>"
                + HttpUtility.HtmlEncode(UserItem03Enabled.ToString().ToLower())
                + "</userItem03Enabled>"
                + "<userItem04Enabled>"
                + HttpUtility.HtmlEncode(UserItem04Enabled.ToString().ToLower())
                + "</userItem04Enabled>"
                + "<userItem05Enabled>"
                + HttpUtility.HtmlEncode(UserItem05Enabled.ToString().ToLower())
                + "</userItem05Enabled>"
                + "<userItem06Enabled>"
                + HttpUtility.HtmlEncode(UserItem06Enabled.ToString().ToLower())
                + "</userItem06Enabled>"
                + "<userItem07Enabled>"
                + HttpUtility.HtmlEncode(UserItem07Enabled.ToString().ToLower())
                + "</userItem07Enabled>"
                + "<userItem08Enabled>"
                + HttpUtility.HtmlEncode(UserItem08Enabled.ToString().ToLower())
                + "</userItem08Enabled>"
                + "<userItem09Enabled>"
                + HttpUtility.HtmlEncode(UserItem09Enabled.ToString().ToLower())
                + "</userItem09Enabled>"
                + "<userItem10Enabled>"
                + HttpUtility.HtmlEncode(UserItem10Enabled.ToString().ToLower())
                + "</userItem10Enabled>"
                + "<userItem11Enabled>"
                + HttpUtility.HtmlEncode(UserItem11Enabled.ToString().ToLower())
                + "</userItem11Enabled>"
                + "<userItem12Enabled>"
                + HttpUtility.HtmlEncode(UserItem12Enabled.ToString().ToLower())
                + "</userItem12Enabled>"
                + "<userItem13Enabled>"
                + HttpUtility.HtmlEncode(UserItem13Enabled.ToString().ToLower())
                + "</userItem13Enabled>"
                + "<userItem14Enabled>"
                + HttpUtility.HtmlEncode(UserItem14Enabled.ToString().ToLower())
                + "</userItem14Enabled>"
                + "<userItem15Enabled>"
                + HttpUtility.HtmlEncode(UserItem15Enabled.ToString().ToLower())
                + "</userItem15Enabled>"
                + "<priority>"
                + HttpUtility.HtmlEncode(Priority.ToString())
                + "</priority>";
            #region Make groupList
            // An empty list still sends the groupList element, self-closing but with its namespace
            // declarations. A null list throws NullReferenceException here, before anything is
            // posted.
            if (groupList.Count == 0)
		    {
			postData = postData + "<groupList xmlns:a=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>";
		    }
		    else
		    {
			postData = postData + "<groupList xmlns:a=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">";
			// Each pair becomes one KeyValuePairOfguidboolean element in the collections
			// data-contract namespace bound to prefix a. For example, one pair of a group Guid
			// with true yields <a:key> holding that Guid's text and <a:value>true</a:value>.
			for (int j = 0; j < groupList.Count; j++)
			{
				postData = postData + "<a:KeyValuePairOfguidboolean>";
				// The Guid key goes through HtmlEncode(object), which uses its ToString text, so
				// it is lowercase like the other ids.
				postData = postData + "<a:key>"
				+ HttpUtility.HtmlEncode(groupList[j].Key)
				+ "</a:key>"
				+ "<a:value>"
				+ HttpUtility.HtmlEncode(groupList[j].Value.ToString().ToLower())
				+ "</a:value>";
				postData = postData + "</a:KeyValuePairOfguidboolean>";
			}
			postData = postData + "</groupList>";
		}
			#endregion
			// Closes the operation element only after the list, so groupList is the last parameter
			// in the body.
			postData = postData + "</InsertAddressBooksV423>" 
                                + "</s:Body>" 
                                + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/InsertAddressBooksV423\"", "InsertAddressBooksV423Result", "POST");
        }


        /// <summary>
        /// Same body as InsertAddressBooks with addressBookID sent first to select the book, and
        /// returns UpdateAddressBooksV423Result.
        /// </summary>
        public bool UpdateAddressBooks(int AddressBookID, String AddressBookCode, String DisplayName, bool Enabled, bool AccessRegurated
            , String DisplayColumns, String UserItem01Name, String UserItem02Name, String UserItem03Name
            , String UserItem04Name, String UserItem05Name, String UserItem06Name, String UserItem07Name
            , String UserItem08Name, String UserItem09Name, String UserItem10Name, String UserItem11Name
            , String UserItem12Name, String UserItem13Name, String UserItem14Name, String UserItem15Name
            , bool UserItem01Enabled, bool UserItem02Enabled, bool UserItem03Enabled, bool UserItem04Enabled
            , bool UserItem05Enabled, bool UserItem06Enabled, bool UserItem07Enabled, bool UserItem08Enabled
            , bool UserItem09Enabled, bool UserItem10Enabled, bool UserItem11Enabled, bool UserItem12Enabled
            , bool UserItem13Enabled, bool UserItem14Enabled, bool UserItem15Enabled, int Priority,
            List<KeyValuePair<Guid, bool>> groupList
            )
        {
            string postData = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<s:Body>"
                + "<UpdateAddressBooksV423 xmlns=\"http://tempuri.org/\">"
                + "<serviceType>"
                + HttpUtility.HtmlEncode("0")
                + "</serviceType>"
                + "<isMaintenance>"
                + HttpUtility.HtmlEncode("1")
                + "</isMaintenance>"
                 + "<addressBookID>"
                + HttpUtility.HtmlEncode(AddressBookID.ToString())
                + "</addressBookID>"
                + "<addressBookCode>"
                + HttpUtility.HtmlEncode(AddressBookCode)
                + "</addressBookCode>"
                + "<displayName>"
                + HttpUtility.HtmlEncode(DisplayName)
                + "</displayName>"
                + "<enabled>"
                + HttpUtility.HtmlEncode(Enabled.ToString().ToLower())
                + "</enabled>"
                + "<accessRegurated>"
                + HttpUtility.HtmlEncode(AccessRegurated.ToString().ToLower())
                + "</accessRegurated>"
                + "<displayColumns>"
                + HttpUtility.HtmlEncode(DisplayColumns)
                + "</displayColumns>"
                + "<userItem01Name>"
                + HttpUtility.HtmlEncode(UserItem01Name)
                + "</userItem01Name>"
                + "<userItem02Name>"
                + HttpUtility.HtmlEncode(UserItem02Name)
                + "</userItem02Name>"
                + "<userItem03Name>"
                + HttpUtility.HtmlEncode(UserItem03Name)
                + "</userItem03Name>"
                + "<userItem04Name>"
                + HttpUtility.HtmlEncode(UserItem04Name)
                + "</userItem04Name>"
                + "<userItem05Name>"
                + HttpUtility.HtmlEncode(UserItem05Name)
                + "</userItem05Name>"
                + "<userItem06Name>"
                + HttpUtility.HtmlEncode(UserItem06Name)
                + "</userItem06Name>"
                + "<userItem07Name>"
                + HttpUtility.HtmlEncode(UserItem07Name)
                + "</userItem07Name>"
                + "<userItem08Name>"
                + HttpUtility.HtmlEncode(UserItem08Name)
                + "</userItem08Name>"
                + "<userItem09Name>"
                + HttpUtility.HtmlEncode(UserItem09Name)
                + "</userItem09Name>"
                + "<userItem10Name>"
                + HttpUtility.HtmlEncode(UserItem10Name)
                + "</userItem10Name>"
                + "<userItem11Name>"
                + HttpUtility.HtmlEncode(UserItem11Name)
                + "</userItem11Name>"
                + "<userItem12Name>"
                + HttpUtility.HtmlEncode(UserItem12Name)
                + "</userItem12Name>"
                + "<userItem13Name>"
                + HttpUtility.HtmlEncode(UserItem13Name)
                + "</userItem13Name>"
                + "<userItem14Name>"
                + HttpUtility.HtmlEncode(UserItem14Name)
                + "</userItem14Name>"
                + "<userItem15Name>"
                + HttpUtility.HtmlEncode(UserItem15Name)
                + "</userItem15Name>"
                + "<userItem01Enabled>"
                + HttpUtility.HtmlEncode(UserItem01Enabled.ToString().ToLower())
                + "</userItem01Enabled>"
                + "<userItem02Enabled>"
                + HttpUtility.HtmlEncode(UserItem02Enabled.ToString().ToLower())
                + "</userItem02Enabled>"
                + "<userItem03Enabled>"
                + HttpUtility.HtmlEncode(UserItem03Enabled.ToString().ToLower())
                + "</userItem03Enabled>"
                + "<userItem04Enabled>"
                + HttpUtility.HtmlEncode(UserItem04Enabled.ToString().ToLower())
                + "</userItem04Enabled>"
                + "<userItem05Enabled>"
                + HttpUtility.HtmlEncode(UserItem05Enabled.ToString().ToLower())
                + "</userItem05Enabled>"
                + "<userItem06Enabled>"
                + HttpUtility.HtmlEncode(UserItem06Enabled.ToString().ToLower())
                + "</userItem06Enabled>"
                + "<userItem07Enabled>"
                + HttpUtility.HtmlEncode(UserItem07Enabled.ToString().ToLower())
                + "</userItem07Enabled>"
                + "<userItem08Enabled>"
                + HttpUtility.HtmlEncode(UserItem08Enabled.ToString().ToLower())
                + "</userItem08Enabled>"
                + "<userItem09Enabled>"
                + HttpUtility.HtmlEncode(UserItem09Enabled.ToString().ToLower())
                + "</userItem09Enabled>"
                + "<userItem10Enabled>"
                + HttpUtility.HtmlEncode(UserItem10Enabled.ToString().ToLower())
                + "</userItem10Enabled>"
                + "<userItem11Enabled>"
                + HttpUtility.HtmlEncode(UserItem11Enabled.ToString().ToLower())
                + "</userItem11Enabled>"
                + "<userItem12Enabled>"
                + HttpUtility.HtmlEncode(UserItem12Enabled.ToString().ToLower())
                + "</userItem12Enabled>"
                + "<userItem13Enabled>"
                + HttpUtility.HtmlEncode(UserItem13Enabled.ToString().ToLower())
                + "</userItem13Enabled>"
                + "<userItem14Enabled>"
                + HttpUtility.HtmlEncode(UserItem14Enabled.ToString().ToLower())
                + "</userItem14Enabled>"
                + "<userItem15Enabled>"
                + HttpUtility.HtmlEncode(UserItem15Enabled.ToString().ToLower())
                + "</userItem15Enabled>"
                + "<priority>"
                + HttpUtility.HtmlEncode(Priority.ToString())
                + "</priority>";
            #region Make groupList
            // The group list is written exactly as in InsertAddressBooks: a self-closing element
            // when empty, otherwise one pair element per entry in list order.
            if (groupList.Count == 0)
            {
                postData = postData + "<groupList xmlns:a=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>";
            }
            else
            {
                postData = postData + "<groupList xmlns:a=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">";
                for (int j = 0; j < groupList.Count; j++)
                {
                    postData = postData + "<a:KeyValuePairOfguidboolean>";
                    postData = postData + "<a:key>"
                    + HttpUtility.HtmlEncode(groupList[j].Key)
                    + "</a:key>"
                    + "<a:value>"
                    + HttpUtility.HtmlEncode(groupList[j].Value.ToString().ToLower())
                    + "</a:value>";
                    postData = postData + "</a:KeyValuePairOfguidboolean>";
                }
                postData = postData + "</groupList>";
            }
            #endregion
            postData = postData + "</UpdateAddressBooksV423>"
                                + "</s:Body>"
                                + "</s:Envelope>";
            // Returns UpdateAddressBooksV423Result parsed as a boolean.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateAddressBooksV423\"", "UpdateAddressBooksV423Result", "POST");

        }


        /// <summary>
        /// Deletes a whole address book by number and returns DeleteAddressBooksSVResult.
        /// </summary>
        public bool DeleteAddressBooks(int AddressBookID)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<DeleteAddressBooksSV xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
                 + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID.ToString())
            + "</AddressBookID>"
            + "</DeleteAddressBooksSV>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/DeleteAddressBooksSV\"", "DeleteAddressBooksSVResult", "POST");
        }

        /// <summary>
        /// Sends the book number and a column name as plain encoded text, and returns
        /// DeleteAddressCustomItemValueSVResult. The name is not checked against the UserItem names
        /// on this side.
        /// </summary>
        public bool DeleteAddressCustomItemValue(int AddressBookID, string customItemColumnName)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<DeleteAddressCustomItemValueSV xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID.ToString())
            + "</AddressBookID>"
            + "<customItemColumnName>"
            + HttpUtility.HtmlEncode(customItemColumnName)
            + "</customItemColumnName>"
            + "</DeleteAddressCustomItemValueSV>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/DeleteAddressCustomItemValueSV\"", "DeleteAddressCustomItemValueSVResult", "POST");
        }


        /// <summary>
        /// Sends the book number and a lowercased enabled flag, and returns
        /// SetEnableAddressBooksResult. The operation name has no SV suffix, and the SOAPAction and
        /// result tag follow that spelling.
        /// </summary>
        public bool SetEnableAddressBooks(int AddressBookID, bool enabled)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<SetEnableAddressBooks xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
                 + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID.ToString())
            + "</AddressBookID>"
            + "<enabled>"
            + HttpUtility.HtmlEncode(enabled.ToString().ToLower())
            + "</enabled>"
            + "</SetEnableAddressBooks>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/SetEnableAddressBooks\"", "SetEnableAddressBooksResult", "POST");

        }

        /// <summary>
        /// Sends only the book number and returns UpdateAddressBookUsersResult. Passing the int to
        /// HtmlEncode(object) gives the same digits that ToString would.
        /// </summary>
        public bool UpdateAddressBookUsers(int AddressBookID)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<UpdateAddressBookUsers xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
                 + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID)
            + "</AddressBookID>"
            + "</UpdateAddressBookUsers>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateAddressBookUsers\"", "UpdateAddressBookUsersResult", "POST");
        }


        //-------------------------↓アドレス帳グループ管理
        public bool InsertAddressBookGroups(String groupName, bool isExclusion, List<KeyValuePair<int, bool>> bookList)
        {
            // Creates a book group from a name, an exclusion flag and a list of book number and
            // flag pairs, and returns InsertAddressBookGroupsV431Result.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<InsertAddressBookGroupsV431 xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<groupName>"
            + HttpUtility.HtmlEncode(groupName)
            + "</groupName>"
            + "<isExclusion>"
            + HttpUtility.HtmlEncode(isExclusion.ToString().ToLower())
            + "</isExclusion>";
            #region Make bookList
            // An empty bookList still sends a self-closing element with its namespace
            // declarations; a null list throws NullReferenceException before posting.
            if (bookList.Count == 0)
		    {
			postData = postData + "<bookList xmlns:a=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>";
		    }
		    else
		    {
			postData = postData + "<bookList xmlns:a=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">";
			// Each pair is written as KeyValuePairOfintboolean, so the element name differs from
			// the Guid-keyed lists used for address books.
			for (int j = 0; j < bookList.Count; j++)
			{
				postData = postData + "<a:KeyValuePairOfintboolean>";
				// The int key is encoded through HtmlEncode(object), giving its decimal digits;
				// book 5 with false becomes <a:key>5</a:key><a:value>false</a:value>.
				postData = postData + "<a:key>"
				+ HttpUtility.HtmlEncode(bookList[j].Key)
				+ "</a:key>"
				+ "<a:value>"
				+ HttpUtility.HtmlEncode(bookList[j].Value.ToString().ToLower())
				+ "</a:value>";
				postData = postData + "</a:KeyValuePairOfintboolean>";
			}
			postData = postData + "</bookList>";
		}
			#endregion
			postData = postData + "</InsertAddressBookGroupsV431>" 
                                + "</s:Body>" 
                                + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/InsertAddressBookGroupsV431\"", "InsertAddressBookGroupsV431Result", "POST");
        }


        /// <summary>
        /// Replaces a group's name, exclusion flag and book list, identified by groupId. It returns
        /// UpdateAddressBookGroupsV431Result.
        /// </summary>
        public bool UpdateAddressBookGroups(Guid groupId, String groupName, bool isExclusion
            , List<KeyValuePair<int, bool>> bookList
            )
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<UpdateAddressBookGroupsV431 xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
                 + "<groupId>"
            + HttpUtility.HtmlEncode(groupId)
            + "</groupId>"
            + "<groupName>"
            + HttpUtility.HtmlEncode(groupName)
            + "</groupName>"
            + "<isExclusion>"
            + HttpUtility.HtmlEncode(isExclusion.ToString().ToLower())
            + "</isExclusion>";

            #region Make bookList
            // The book list is built exactly as in InsertAddressBookGroups.
            if (bookList.Count == 0)
            {
                postData = postData + "<bookList xmlns:a=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>";
            }
            else
            {
                postData = postData + "<bookList xmlns:a=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">";
                for (int j = 0; j < bookList.Count; j++)
                {
                    postData = postData + "<a:KeyValuePairOfintboolean>";
                    postData = postData + "<a:key>"
                    + HttpUtility.HtmlEncode(bookList[j].Key)
                    + "</a:key>"
                    + "<a:value>"
                    + HttpUtility.HtmlEncode(bookList[j].Value.ToString().ToLower())
                    + "</a:value>";
                    postData = postData + "</a:KeyValuePairOfintboolean>";
                }
                postData = postData + "</bookList>";
            }
            #endregion
            postData = postData + "</UpdateAddressBookGroupsV431>"
                                + "</s:Body>"
                                + "</s:Envelope>";
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateAddressBookGroupsV431\"", "UpdateAddressBookGroupsV431Result", "POST");

        }


        /// <summary>
        /// Deletes a book group by its Guid. The Guid reaches HtmlEncode as an object, which uses
        /// its lowercase ToString text. Returns DeleteAddressBookGroupsResult.
        /// </summary>
        public bool DeleteAddressBookGroups(Guid groupId)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<DeleteAddressBookGroups xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
                 + "<groupId>"
            + HttpUtility.HtmlEncode(groupId)
            + "</groupId>"
            + "</DeleteAddressBookGroups>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/DeleteAddressBookGroups\"", "DeleteAddressBookGroupsResult", "POST");
        }


        /// <summary>
        /// Sends only the group id and returns UpdateAddressBookGroupUsersResult.
        /// </summary>
        public bool UpdateAddressBookGroupUsers(Guid groupId)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<UpdateAddressBookGroupUsers xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
                 + "<groupId>"
            + HttpUtility.HtmlEncode(groupId)
            + "</groupId>"
            + "</UpdateAddressBookGroupUsers>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateAddressBookGroupUsers\"", "UpdateAddressBookGroupUsersResult", "POST");
        }


        /// <summary>
        /// Sends a group id, a book number, a renew flag and a list of user name strings, and
        /// returns UpdateTempAddressBookUsersResult.
        /// </summary>
        public bool UpdateTempAddressBookUsers(Guid groupId, int AddressBookID, bool isRenew, List<string> groupUsers)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<UpdateTempAddressBookUsers xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<groupId>"
            + HttpUtility.HtmlEncode(groupId)
            + "</groupId>"
                 + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID.ToString())
            + "</AddressBookID>"
            + "<isRenew>"
            + HttpUtility.HtmlEncode(isRenew.ToString().ToLower())
            + "</isRenew>"
            ;

            // String lists use the serialization arrays namespace, unlike the key and value lists.
            // An empty list is self-closing, and a null list throws here.
            if (groupUsers.Count == 0)
            {
                postData = postData + @"<groupUsers xmlns:a=""http://schemas.microsoft.com/2003/10/Serialization/Arrays"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance""/>";
            }
            else
            {
                postData = postData + @"<groupUsers xmlns:a=""http://schemas.microsoft.com/2003/10/Serialization/Arrays"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">";
                for (int j = 0; j < groupUsers.Count; j++)
                {
                    // One a:string element per entry, in list order. A null entry becomes an empty
                    // a:string element with start and end tags.
                    postData = postData + @"<a:string>" + HttpUtility.HtmlEncode(groupUsers[j]) + @"</a:string>";
                }
                postData = postData + @"</groupUsers>";
            }
            postData = postData
            + "</UpdateTempAddressBookUsers>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateTempAddressBookUsers\"", "UpdateTempAddressBookUsersResult", "POST");
        }


        //-------------------------↑アドレス帳グループ管理



        public List<MaintenanceDataServices.ResultInfoCSVGroup> ImportAddressBookGroups
            (
            List<MaintenanceDataServices.CSVGroupRecord> groups
            )
        {
            // Sends a list of group records and returns one ResultInfoCSVGroup per result element
            // in the reply. Nothing is returned as a single boolean; each record's outcome comes
            // back separately.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<ImportAddressBookGroup xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>";
		#region Make groupRecord
		// With no records, a self-closing groupRecord element is still sent, so the parameter is
		// present but empty.
		if (groups.Count == 0)
		{
			postData = postData + "<groupRecord xmlns:a=\"http://schemas.datacontract.org/2004/07/HABOnline\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>";
		}
		else
		{
			postData = postData + "<groupRecord xmlns:a=\"http://schemas.datacontract.org/2004/07/HABOnline\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">";
			// Each record is written as an a:CSVGroupRecord element. Its fields follow a fixed
			// order: AddressBookCode, ClassObject, Enabled, Exclusion, GroupName, Index, Operator,
			// UpdateGroupName. Each is prefixed a to sit in the data-contract namespace declared
			// on groupRecord.
			foreach (MaintenanceDataServices.CSVGroupRecord groupRecord in groups)
			{
				postData = postData + "<a:CSVGroupRecord>";
				// Each string field follows the empty-tag rule: null or "" becomes a self-closing
				// element, and anything else is encoded.
				if (string.IsNullOrEmpty(groupRecord.AddressBookCode))
				{
					postData = postData + "<a:AddressBookCode/>";
				}
				else
				{
					postData = postData + "<a:AddressBookCode>"
					+ HttpUtility.HtmlEncode(groupRecord.AddressBookCode)
					+ "</a:AddressBookCode>";
				}
				if (string.IsNullOrEmpty(groupRecord.ClassObject))
				{
					postData = postData + "<a:ClassObject/>";
				}
				else
				{
					postData = postData + "<a:ClassObject>"
					+ HttpUtility.HtmlEncode(groupRecord.ClassObject)
					+ "</a:ClassObject>";
				}
				if (string.IsNullOrEmpty(groupRecord.Enabled))
				{
					postData = postData + "<a:Enabled/>";
				}
				else
				{
					postData = postData + "<a:Enabled>"
					+ HttpUtility.HtmlEncode(groupRecord.Enabled)
					+ "</a:Enabled>";
				}
				if (string.IsNullOrEmpty(groupRecord.Exclusion))
				{
					postData = postData + "<a:Exclusion/>";
				}
				else
				{
					postData = postData + "<a:Exclusion>"
					+ HttpUtility.HtmlEncode(groupRecord.Exclusion)
					+ "</a:Exclusion>";
				}
				if (string.IsNullOrEmpty(groupRecord.GroupName))
				{
					postData = postData + "<a:GroupName/>";
				}
				else
				{
					postData = postData + "<a:GroupName>"
					+ HttpUtility.HtmlEncode(groupRecord.GroupName)
					+ "</a:GroupName>";
				}
				// Index is tested through its ToString text. Only a value whose text is empty,
				// such as a null nullable value, gets the self-closing tag; any number is written,
				// so 3 becomes <a:Index>3</a:Index>.
				if (string.IsNullOrEmpty(groupRecord.Index.ToString()))
				{
					postData = postData + "<a:Index/>";
				}
				else
				{
					postData = postData + "<a:Index>"
					+ HttpUtility.HtmlEncode(groupRecord.Index)
					+ "</a:Index>";
				}
				if (string.IsNullOrEmpty(groupRecord.Operator))
				{
					postData = postData + "<a:Operator/>";
				}
				else
				{
					postData = postData + "<a:Operator>"
					+ HttpUtility.HtmlEncode(groupRecord.Operator)
					+ "</a:Operator>";
				}
				if (string.IsNullOrEmpty(groupRecord.UpdateGroupName))
				{
					postData = postData + "<a:UpdateGroupName/>";
				}
				else
				{
					postData = postData + "<a:UpdateGroupName>"
					+ HttpUtility.HtmlEncode(groupRecord.UpdateGroupName)
				+ "</a:UpdateGroupName>";
				}
				postData = postData + "</a:CSVGroupRecord>";
			}
			postData = postData + "</groupRecord>";
		}
			#endregion
			postData = postData + "</ImportAddressBookGroup>"
                                + "</s:Body>"
                                + "</s:Envelope>";
            // The CSV group sender takes no result tag argument; it collects every
            // a:ResultInfoCSVGroup element in the reply.
            return AccessMenteServiceCSVGroup(postData, "\"http://tempuri.org/IHABDataMainteService/ImportAddressBookGroup\"", "POST");
        }

        /// <summary>
        /// Requests the group records, optionally filtered by name, and returns them as
        /// CSVGroupRecord objects built by the export sender.
        /// </summary>
        public List<MaintenanceDataServices.CSVGroupRecord> ExportAddressBookGroup(String groupName)
        {
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<ExportAddressBookGroup xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>";
            // An empty or null name leaves the groupName element out entirely instead of sending
            // an empty one.
            if (!string.IsNullOrEmpty(groupName))
            {
                postData = postData + "<groupName>"
                + HttpUtility.HtmlEncode(groupName)
                + "</groupName>"
                ;
            }
            postData = postData + "</ExportAddressBookGroup>"
                                + "</s:Body>"
                                + "</s:Envelope>";
            // The reply is read as a list of a:CSVGroupRecord elements; the field mapping is in
            // AccessMenteServiceCSVExportGroup.
            return AccessMenteServiceCSVExportGroup(postData, "\"http://tempuri.org/IHABDataMainteService/ExportAddressBookGroup\"", "POST");
        }

        public List<MaintenanceDataServices.ResultInfoCSVGroup> ImportAddressBookGroupUsers
            (
            List<MaintenanceDataServices.CSVGroupUserRecord> groupUsers
            )
		{
			// The group-user counterpart of ImportAddressBookGroups. Each record carries
			// GroupName, Index, Operator and UserId, and the reply goes through the same
			// result-list parser.
			string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
				+ "<s:Body>"
				+ "<ImportAddressBookGroupUsers xmlns=\"http://tempuri.org/\">"
				+ "<serviceType>"
				+ HttpUtility.HtmlEncode("0")
				+ "</serviceType>"
				+ "<isMaintenance>"
				+ HttpUtility.HtmlEncode("1")
				+ "</isMaintenance>";
			#region Make groupRecord
			// An empty list is sent as a self-closing groupUserRecord element with its namespace
			// declarations.
			if (groupUsers.Count == 0)
			{
				postData = postData + "<groupUserRecord xmlns:a=\"http://schemas.datacontract.org/2004/07/HABOnline\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>";
			}
			else
			{
				postData = postData + "<groupUserRecord xmlns:a=\"http://schemas.datacontract.org/2004/07/HABOnline\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">";
				foreach (MaintenanceDataServices.CSVGroupUserRecord groupUserRecord in groupUsers)
				{
					postData = postData + "<a:CSVGroupUserRecord>";
					if (string.IsNullOrEmpty(groupUserRecord.GroupName))
					{
						postData = postData + "<a:GroupName/>";
					}
					else
					{
						postData = postData + "<a:GroupName>"
						+ HttpUtility.HtmlEncode(groupUserRecord.GroupName)
						+ "</a:GroupName>";
					}
					// As for group records, Index gets the empty tag only when its text is empty.
					if (string.IsNullOrEmpty(groupUserRecord.Index.ToString()))
					{
						postData = postData + "<a:Index/>";
					}
					else
					{
						postData = postData + "<a:Index>"
						+ HttpUtility.HtmlEncode(groupUserRecord.Index)
						+ "</a:Index>";
					}
					if (string.IsNullOrEmpty(groupUserRecord.Operator))
					{
						postData = postData + "<a:Operator/>";
					}
					else
					{
						postData = postData + "<a:Operator>"
						+ HttpUtility.HtmlEncode(groupUserRecord.Operator)
						+ "</a:Operator>";
					}
					if (string.IsNullOrEmpty(groupUserRecord.UserId))
					{
						postData = postData + "<a:UserId/>";
					}
					else
					{
						postData = postData + "<a:UserId>"
						+ HttpUtility.HtmlEncode(groupUserRecord.UserId)
						+ "</a:UserId>";
					}
					postData = postData + "</a:CSVGroupUserRecord>";
				}
				postData = postData + "</groupUserRecord>";
			}
			#endregion
			postData = postData + "</ImportAddressBookGroupUsers>"
								+ "</s:Body>"
								+ "</s:Envelope>";
            // Returns one ResultInfoCSVGroup per result element, in reply order.
            return AccessMenteServiceCSVGroup(postData, "\"http://tempuri.org/IHABDataMainteService/ImportAddressBookGroupUsers\"", "POST");
        }

        public List<MaintenanceDataServices.CSVGroupUserRecord> ExportAddressBookGroupUsers(String groupName)
        {
            // Same shape as ExportAddressBookGroup: the optional groupName is omitted when null or
            // empty.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<ExportAddressBookGroupUsers xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>";
            if (!string.IsNullOrEmpty(groupName))
            {
                postData = postData + "<groupName>"
               + HttpUtility.HtmlEncode(groupName)
               + "</groupName>"
               ;
            }
            postData = postData + "</ExportAddressBookGroupUsers>"
                                + "</s:Body>"
                                + "</s:Envelope>";
            // The reply is parsed into CSVGroupUserRecord objects by the group-users export
            // sender.
            return AccessMenteServiceCSVExportGroupUsers(postData, "\"http://tempuri.org/IHABDataMainteService/ExportAddressBookGroupUsers\"", "POST");
        }



        public bool InsertUsersSV(String UserId, String Password
            , bool IsAdmin, short AuthenticationType, DateTime ExpirationDate, bool Enabled)
        {
            // Creates a user account and returns InsertUsersSVResult. The authentication type is
            // sent as its short digits, and the flags as lowercase true or false. The expiry date
            // uses a fixed custom pattern with seven fractional-second digits and the local offset
            // from zzz, such as +09:00.
            string postData = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<s:Body>"
                + "<InsertUsersSV xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<userId>"
            + HttpUtility.HtmlEncode(UserId)
            + "</userId>"
            + "<password>"
            + HttpUtility.HtmlEncode(Password)
            + "</password>"
            + "<isadmin>"
            + HttpUtility.HtmlEncode(IsAdmin.ToString().ToLower())
            + "</isadmin>"
            + "<authenticationtype>"
            + HttpUtility.HtmlEncode(AuthenticationType.ToString())
            + "</authenticationtype>"
            + "<expdate>"
            + HttpUtility.HtmlEncode(ExpirationDate.ToString("yyy-MM-ddTHH:mm:ss.fffffffzzz"))
            + "</expdate>"
            + "<enabled>"
            + HttpUtility.HtmlEncode(Enabled.ToString().ToLower())
            + "</enabled>"
            + "</InsertUsersSV>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/InsertUsersSV\"", "InsertUsersSVResult", "POST");
        }

        public bool InsertUsers(string UserId, string Password, string PasswordSha2
            , bool IsAdmin, short AuthenticationType, DateTime ExpirationDate, bool Enabled)
        {
            // Like InsertUsersSV, with passwordSha2 added after password. Its text is passed
            // through as given; this method computes nothing from the password.
            string postData = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<s:Body>"
                + "<InsertUsersV422 xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<userId>"
            + HttpUtility.HtmlEncode(UserId)
            + "</userId>"
            + "<password>"
            + HttpUtility.HtmlEncode(Password)
            + "</password>"
            + "<passwordSha2>"
            + HttpUtility.HtmlEncode(PasswordSha2)
            + "</passwordSha2>"
            + "<isadmin>"
            + HttpUtility.HtmlEncode(IsAdmin.ToString().ToLower())
            + "</isadmin>"
            + "<authenticationtype>"
            + HttpUtility.HtmlEncode(AuthenticationType.ToString())
            + "</authenticationtype>"
            + "<expdate>"
            + HttpUtility.HtmlEncode(ExpirationDate.ToString("yyy-MM-ddTHH:mm:ss.fffffffzzz"))
            + "</expdate>"
            + "<enabled>"
            + HttpUtility.HtmlEncode(Enabled.ToString().ToLower())
            + "</enabled>"
            + "<o365Identifer>"
            + HttpUtility.HtmlEncode("")
            + "</o365Identifer>"
            + "<o365Password>"
            + HttpUtility.HtmlEncode("")
            + "</o365Password>"
            + "<o365PasswordSha2>"
            + HttpUtility.HtmlEncode("")
            + "</o365PasswordSha2>"
            + "</InsertUsersV422>"
            + "</s:Body>"
            + "</s:Envelope>";

            // Returns InsertUsersV422Result parsed as a boolean.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/InsertUsersV422\"", "InsertUsersV422Result", "POST");
        }

        public bool UpdateUsersSV(String UserId, String Password
            , bool IsAdmin, short AuthenticationType, DateTime ExpirationDate, bool Enabled)
        {
            // Updates a user identified by userId, using the same fields and date pattern as
            // InsertUsersSV, and returns UpdateUsersSVResult.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<UpdateUsersSV xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<userId>"
            + HttpUtility.HtmlEncode(UserId)
            + "</userId>"
            + "<password>"
            + HttpUtility.HtmlEncode(Password)
            + "</password>"
            + "<isadmin>"
            + HttpUtility.HtmlEncode(IsAdmin.ToString().ToLower())
            + "</isadmin>"
            + "<authenticationtype>"
            + HttpUtility.HtmlEncode(AuthenticationType.ToString())
            + "</authenticationtype>"
            + "<expdate>"
            + HttpUtility.HtmlEncode(ExpirationDate.ToString("yyy-MM-ddTHH:mm:ss.fffffffzzz"))
            + "</expdate>"
            + "<enabled>"
            + HttpUtility.HtmlEncode(Enabled.ToString().ToLower())
            + "</enabled>"
            + "</UpdateUsersSV>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateUsersSV\"", "UpdateUsersSVResult", "POST");
        }
        public bool UpdateUsers(String UserId, String Password, string PasswordSha2
            , bool IsAdmin, short AuthenticationType, DateTime ExpirationDate, bool Enabled)
        {
            // Like UpdateUsersSV plus passwordSha2. Unlike InsertUsers, no trailing empty elements
            // follow enabled.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<UpdateUsersV422 xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<userId>"
            + HttpUtility.HtmlEncode(UserId)
            + "</userId>"
            + "<password>"
            + HttpUtility.HtmlEncode(Password)
            + "</password>"
            + "<passwordSha2>"
            + HttpUtility.HtmlEncode(PasswordSha2)
            + "</passwordSha2>"
            + "<isadmin>"
            + HttpUtility.HtmlEncode(IsAdmin.ToString().ToLower())
            + "</isadmin>"
            + "<authenticationtype>"
            + HttpUtility.HtmlEncode(AuthenticationType.ToString())
            + "</authenticationtype>"
            + "<expdate>"
            + HttpUtility.HtmlEncode(ExpirationDate.ToString("yyy-MM-ddTHH:mm:ss.fffffffzzz"))
            + "</expdate>"
            + "<enabled>"
            + HttpUtility.HtmlEncode(Enabled.ToString().ToLower())
            + "</enabled>"
            + "</UpdateUsersV422>"
            + "</s:Body>"
            + "</s:Envelope>";

            // Returns UpdateUsersV422Result parsed as a boolean.
            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateUsersV422\"", "UpdateUsersV422Result", "POST");
        }

        public bool DeleteUsers(String UserId)
        {
            // Sends only the user id and returns DeleteUsersSVResult.
            string postData = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<s:Body>"
            + "<DeleteUsersSV xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<userId>"
            + HttpUtility.HtmlEncode(UserId)
            + "</userId>"
            + "</DeleteUsersSV>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/DeleteUsersSV\"", "DeleteUsersSVResult", "POST");
        }

        public bool UsersPasswordResetSV(String userId, String password)
        {
            // Sends a user id and new password text, and returns UsersPasswordResetSVResult.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<UsersPasswordResetSV xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<userId>"
            + HttpUtility.HtmlEncode(userId)
            + "</userId>"
            + "<password>"
            + HttpUtility.HtmlEncode(password)
            + "</password>"
            + "</UsersPasswordResetSV>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UsersPasswordResetSV\"", "UsersPasswordResetSVResult", "POST");
        }


        public bool UsersPasswordReset(String userId, String password, String passwordSha2)
        {
            // The same reset with the extra passwordSha2 text passed through unchanged. Returns
            // UsersPasswordResetV422Result.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<UsersPasswordResetV422 xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<userId>"
            + HttpUtility.HtmlEncode(userId)
            + "</userId>"
            + "<password>"
            + HttpUtility.HtmlEncode(password)
            + "</password>"
            + "<passwordSha2>"
            + HttpUtility.HtmlEncode(passwordSha2)
            + "</passwordSha2>"
            + "</UsersPasswordResetV422>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UsersPasswordResetV422\"", "UsersPasswordResetV422Result", "POST");
        }


        //update st for ログイン制御 20150225
        public bool UsersSetEnable(String userId, bool enabled)
        {
            // Sends a user id and a lowercased enabled flag, and returns UsersSetEnableSVResult.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<UsersSetEnableSV xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<userId>"
            + HttpUtility.HtmlEncode(userId)
            + "</userId>"
            + "<enabled>"
            + HttpUtility.HtmlEncode(enabled.ToString().ToLower())
            + "</enabled>"
            + "</UsersSetEnableSV>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UsersSetEnableSV\"", "UsersSetEnableSVResult", "POST");
        }
        //update ed for ログイン制御 20150225


        public bool InsertCustomersConfig(Int32 cookieExpires, bool isDisplayCopy, Int32 pageSize)
        {
            // Sends the three settings as an int, a lowercase bool and an int. A cookieExpires of
            // 30 becomes <cookieExpires>30</cookieExpires>. Returns InsertCustomersConfigSVResult.
            string postData = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">"
            + "<s:Body>"
            + "<InsertCustomersConfigSV xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<cookieExpires>"
            + HttpUtility.HtmlEncode(cookieExpires.ToString())
            + "</cookieExpires>"
            + "<isDisplayCopy>"
            + HttpUtility.HtmlEncode(isDisplayCopy.ToString().ToLower())
            + "</isDisplayCopy>"
            + "<pageSize>"
            + HttpUtility.HtmlEncode(pageSize.ToString())
            + "</pageSize>"
            + "</InsertCustomersConfigSV>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/InsertCustomersConfigSV\"", "InsertCustomersConfigSVResult", "POST");
        }

        public bool UpdateCustomersConfig(Int32 cookieExpires, bool isDisplayCopy, Int32 pageSize)
        {
            // Same three fields as InsertCustomersConfig under UpdateCustomersConfigSV, returning
            // UpdateCustomersConfigSVResult.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<UpdateCustomersConfigSV xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
            + "<cookieExpires>"
            + HttpUtility.HtmlEncode(cookieExpires.ToString())
            + "</cookieExpires>"
            + "<isDisplayCopy>"
            + HttpUtility.HtmlEncode(isDisplayCopy.ToString().ToLower())
            + "</isDisplayCopy>"
            + "<pageSize>"
            + HttpUtility.HtmlEncode(pageSize.ToString())
            + "</pageSize>"
            + "</UpdateCustomersConfigSV>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/UpdateCustomersConfigSV\"", "UpdateCustomersConfigSVResult", "POST");

        }



        public bool IsAdmin(String userid)
        {
            // Unlike every other request, the body has no serviceType or isMaintenance elements;
            // it carries only userid. The boolean in IsAdminResult is returned as is.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<IsAdmin xmlns=\"http://tempuri.org/\">"
            + "<userid>"
            + HttpUtility.HtmlEncode(userid)
            + "</userid>"
            + "</IsAdmin>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/IsAdmin\"", "IsAdminResult", "POST");
        }


        public HABOnlineClientAuth.MaintenanceDataServices.ResultInfo SetDbCSVData(bool isServiceExist, bool isOldVersion,
            HABOnlineClientAuth.MaintenanceDataServices.CSVRecord csv
            )
        {
            // Sends one CSV record and returns a ResultInfo with a boolean and an error code. The
            // two fixed texts are written without HtmlEncode, which gives the same output for 0
            // and 1. The csv element declares the data-contract namespace for prefix a and the XML
            // Schema instance namespace.
            string postData = @"<s:Envelope xmlns:s=""http://schemas.xmlsoap.org/soap/envelope/"">"
            + "<s:Body>"
            + "<SetDbCSVData xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + "0"
            + "</serviceType>"
            + "<isMaintenance>"
            + "1"
            + "</isMaintenance>"
            + "<isServiceExist>"
            + HttpUtility.HtmlEncode(isServiceExist.ToString().ToLower())
            + "</isServiceExist>"
            + "<isOldVersion>"
            + HttpUtility.HtmlEncode(isOldVersion.ToString().ToLower())
            + "</isOldVersion>"
            + @"<csv xmlns:a=""http://schemas.datacontract.org/2004/07/HABOnline"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">";
            // Every string field of the record follows the empty-tag rule. The fields are written
            // in alphabetical order of their element names, with the UserItem fields last.
            if (string.IsNullOrEmpty(csv.Address))
            {
                postData = postData + @"<a:Address/>";
            }
            else
            {
                postData = postData + @"<a:Address>"
                + HttpUtility.HtmlEncode(csv.Address)
                + "</a:Address>";
            }
            if (string.IsNullOrEmpty(csv.AddressBookCode))
            {
                postData = postData + @"<a:AddressBookCode/>";
            }
            else
            {
                postData = postData + @"<a:AddressBookCode>"
                + HttpUtility.HtmlEncode(csv.AddressBookCode)
                + "</a:AddressBookCode>";
            }
            // AddressBookID is tested through its ToString text, so only a value printing as
            // empty, such as a null nullable, gets the empty tag. A number such as 4 becomes
            // <a:AddressBookID>4</a:AddressBookID>.
            if (string.IsNullOrEmpty(csv.AddressBookID.ToString()))
            {
                postData = postData + @"<a:AddressBookID/>";
            }
            else
            {
                postData = postData + @"<a:AddressBookID>"
                + HttpUtility.HtmlEncode(csv.AddressBookID)
                + "</a:AddressBookID>";
            }
            if (string.IsNullOrEmpty(csv.AddressType))
            {
                postData = postData + @"<a:AddressType/>";
            }
            else
            {
                postData = postData + @"<a:AddressType>"
                + HttpUtility.HtmlEncode(csv.AddressType)
                + "</a:AddressType>";
            }
            if (string.IsNullOrEmpty(csv.ClassObject))
            {
                postData = postData + @"<a:ClassObject/>";
            }
            else
            {
                postData = postData + @"<a:ClassObject>"
                + HttpUtility.HtmlEncode(csv.ClassObject)
                + "</a:ClassObject>";
            }
            if (string.IsNullOrEmpty(csv.Company))
            {
                postData = postData + @"<a:Company/>";
            }
            else
            {
                postData = postData + @"<a:Company>"
                + HttpUtility.HtmlEncode(csv.Company)
                + "</a:Company>";
            }
            if (string.IsNullOrEmpty(csv.Department))
            {
                postData = postData + @"<a:Department/>";
            }
            else
            {
                postData = postData + @"<a:Department>"
                + HttpUtility.HtmlEncode(csv.Department)
                + "</a:Department>";
            }
            if (string.IsNullOrEmpty(csv.Description))
            {
                postData = postData + @"<a:Description/>";
            }
            else
            {
                postData = postData + @"<a:Description>"
                + HttpUtility.HtmlEncode(csv.Description)
                + "</a:Description>";
            }
            if (string.IsNullOrEmpty(csv.DisplayName))
            {
                postData = postData + @"<a:DisplayName/>";
            }
            else
            {
                postData = postData + @"<a:DisplayName>"
                + HttpUtility.HtmlEncode(csv.DisplayName)
                + "</a:DisplayName>";
            }
            if (string.IsNullOrEmpty(csv.DisplayNameKana))
            {
                postData = postData + @"<a:DisplayNameKana/>";
            }
            else
            {
                postData = postData + @"<a:DisplayNameKana>"
                + HttpUtility.HtmlEncode(csv.DisplayNameKana)
                + "</a:DisplayNameKana>";
            }
            if (string.IsNullOrEmpty(csv.GivenName))
            {
                postData = postData + @"<a:GivenName/>";
            }
            else
            {
                postData = postData + @"<a:GivenName>"
                + HttpUtility.HtmlEncode(csv.GivenName)
                + "</a:GivenName>";
            }
            if (string.IsNullOrEmpty(csv.GivenNameKana))
            {
                postData = postData + @"<a:GivenNameKana/>";
            }
            else
            {
                postData = postData + @"<a:GivenNameKana>"
                + HttpUtility.HtmlEncode(csv.GivenNameKana)
                + "</a:GivenNameKana>";
            }
            // Id, Index, ParentHierarchyId and UpdateParentHierarchyId are checked the same way
            // through ToString; the value then goes to HtmlEncode(object), which uses the same
            // text.
            if (string.IsNullOrEmpty(csv.Id.ToString()))
            {
                postData = postData + @"<a:Id/>";
            }
            else
            {
                postData = postData + @"<a:Id>"
                + HttpUtility.HtmlEncode(csv.Id)
                + "</a:Id>";
            }
            if (string.IsNullOrEmpty(csv.Index.ToString()))
            {
                postData = postData + @"<a:Index/>";
            }
            else
            {
                postData = postData + @"<a:Index>"
                + HttpUtility.HtmlEncode(csv.Index)
                + "</a:Index>";
            }
            if (string.IsNullOrEmpty(csv.L))
            {
                postData = postData + @"<a:L/>";
            }
            else
            {
                postData = postData + @"<a:L>"
                + HttpUtility.HtmlEncode(csv.L)
                + "</a:L>";
            }
            if (string.IsNullOrEmpty(csv.MailNickname))
            {
                postData = postData + @"<a:MailNickname/>";
            }
            else
            {
                postData = postData + @"<a:MailNickname>"
                + HttpUtility.HtmlEncode(csv.MailNickname)
                + "</a:MailNickname>";
            }
            if (string.IsNullOrEmpty(csv.Operator))
            {
                postData = postData + @"<a:Operator/>";
            }
            else
            {
                postData = postData + @"<a:Operator>"
                + HttpUtility.HtmlEncode(csv.Operator)
                + "</a:Operator>";
            }
            if (string.IsNullOrEmpty(csv.ParentHierarchyId.ToString()))
            {
                postData = postData + @"<a:ParentHierarchyId/>";
            }
            else
            {
                postData = postData + @"<a:ParentHierarchyId>"
                + HttpUtility.HtmlEncode(csv.ParentHierarchyId)
                + "</a:ParentHierarchyId>";
            }
            if (string.IsNullOrEmpty(csv.ParentHierarchyPath))
            {
                postData = postData + @"<a:ParentHierarchyPath/>";
            }
            else
            {
                postData = postData + @"<a:ParentHierarchyPath>"
                + HttpUtility.HtmlEncode(csv.ParentHierarchyPath)
                + "</a:ParentHierarchyPath>";
            }
            if (string.IsNullOrEmpty(csv.PhysicalDeliveryOfficeName))
            {
                postData = postData + @"<a:PhysicalDeliveryOfficeName/>";
            }
            else
            {
                postData = postData + @"<a:PhysicalDeliveryOfficeName>"
                + HttpUtility.HtmlEncode(csv.PhysicalDeliveryOfficeName)
                + "</a:PhysicalDeliveryOfficeName>";
            }
            if (string.IsNullOrEmpty(csv.Priority))
            {
                postData = postData + @"<a:Priority/>";
            }
            else
            {
                postData = postData + @"<a:Priority>"
                + HttpUtility.HtmlEncode(csv.Priority)
                + "</a:Priority>";
            }
            if (string.IsNullOrEmpty(csv.Sn))
            {
                postData = postData + @"<a:Sn/>";
            }
            else
            {
                postData = postData + @"<a:Sn>"
                + HttpUtility.HtmlEncode(csv.Sn)
                + "</a:Sn>";
            }
            if (string.IsNullOrEmpty(csv.SnKana))
            {
                postData = postData + @"<a:SnKana/>";
            }
            else
            {
                postData = postData + @"<a:SnKana>"
                + HttpUtility.HtmlEncode(csv.SnKana)
                + "</a:SnKana>";
            }
            if (string.IsNullOrEmpty(csv.TelephoneNumber.ToString()))
            {
                postData = postData + @"<a:TelephoneNumber/>";
            }
            else
            {
                postData = postData + @"<a:TelephoneNumber>"
                + HttpUtility.HtmlEncode(csv.TelephoneNumber)
                + "</a:TelephoneNumber>";
            }
            if (string.IsNullOrEmpty(csv.Title))
            {
                postData = postData + @"<a:Title/>";
            }
            else
            {
                postData = postData + @"<a:Title>"
                + HttpUtility.HtmlEncode(csv.Title)
                + "</a:Title>";
            }
            if (string.IsNullOrEmpty(csv.UpdateAddress))
            {
                postData = postData + @"<a:UpdateAddress/>";
            }
            else
            {
                postData = postData + @"<a:UpdateAddress>"
                + HttpUtility.HtmlEncode(csv.UpdateAddress)
                + "</a:UpdateAddress>";
            }
            if (string.IsNullOrEmpty(csv.UpdateDisplayName))
            {
                postData = postData + @"<a:UpdateDisplayName/>";
            }
            else
            {
                postData = postData + @"<a:UpdateDisplayName>"
                + HttpUtility.HtmlEncode(csv.UpdateDisplayName)
                + "</a:UpdateDisplayName>";
            }
            if (string.IsNullOrEmpty(csv.UpdateParentHierarchyId.ToString()))
            {
                postData = postData + @"<a:UpdateParentHierarchyId/>";
            }
            else
            {
                postData = postData + @"<a:UpdateParentHierarchyId>"
                + HttpUtility.HtmlEncode(csv.UpdateParentHierarchyId)
                + "</a:UpdateParentHierarchyId>";
            }
            if (string.IsNullOrEmpty(csv.UpdateParentHierarchyPath))
            {
                postData = postData + @"<a:UpdateParentHierarchyPath/>";
            }
            else
            {
                postData = postData + @"<a:UpdateParentHierarchyPath>"
                + HttpUtility.HtmlEncode(csv.UpdateParentHierarchyPath)
                + "</a:UpdateParentHierarchyPath>";
            }

            // The fifteen UserItem fields close the record in numeric order, each with the
            // empty-tag rule.
            if (string.IsNullOrEmpty(csv.UserItem01))
            {
                postData = postData + @"<a:UserItem01/>";
            }
            else
            {
                postData = postData + @"<a:UserItem01>"
                + HttpUtility.HtmlEncode(csv.UserItem01)
                + "</a:UserItem01>";
            }
            if (string.IsNullOrEmpty(csv.UserItem02))
            {
                postData = postData + @"<a:UserItem02/>";
            }
            else
            {
                postData = postData + @"<a:UserItem02>"
                + HttpUtility.HtmlEncode(csv.UserItem02)
                + "</a:UserItem02>";
            }
            if (string.IsNullOrEmpty(csv.UserItem03))
            {
                postData = postData + @"<a:UserItem03/>";
            }
            else
            {
                postData = postData + @"<a:UserItem03>"
                + HttpUtility.HtmlEncode(csv.UserItem03)
                + "</a:UserItem03>";
            }
            if (string.IsNullOrEmpty(csv.UserItem04))
            {
                postData = postData + @"<a:UserItem04/>";
            }
            else
            {
                postData = postData + @"<a:UserItem04>"
                + HttpUtility.HtmlEncode(csv.UserItem04)
                + "</a:UserItem04>";
            }
            if (string.IsNullOrEmpty(csv.UserItem05))
            {
                postData = postData + @"<a:UserItem05/>";
            }
            else
            {
                postData = postData + @"<a:UserItem05>"
                + HttpUtility.HtmlEncode(csv.UserItem05)
                + "</a:UserItem05>";
            }
            if (string.IsNullOrEmpty(csv.UserItem06))
            {
                postData = postData + @"<a:UserItem06/>";
            }
            else
            {
                postData = postData + @"<a:UserItem06>"
                + HttpUtility.HtmlEncode(csv.UserItem06)
                + "</a:UserItem06>";
            }
            if (string.IsNullOrEmpty(csv.UserItem07))
            {
                postData = postData + @"<a:UserItem07/>";
            }
            else
            {
                postData = postData + @"<a:UserItem07>"
                + HttpUtility.HtmlEncode(csv.UserItem07)
                + "</a:UserItem07>";
            }
            if (string.IsNullOrEmpty(csv.UserItem08))
            {
                postData = postData + @"<a:UserItem08/>";
            }
            else
            {
                postData = postData + @"<a:UserItem08>"
                + HttpUtility.HtmlEncode(csv.UserItem08)
                + "</a:UserItem08>";
            }
            if (string.IsNullOrEmpty(csv.UserItem09))
            {
                postData = postData + @"<a:UserItem09/>";
            }
            else
            {
                postData = postData + @"<a:UserItem09>"
                + HttpUtility.HtmlEncode(csv.UserItem09)
                + "</a:UserItem09>";
            }
            if (string.IsNullOrEmpty(csv.UserItem10))
            {
                postData = postData + @"<a:UserItem10/>";
            }
            else
            {
                postData = postData + @"<a:UserItem10>"
                + HttpUtility.HtmlEncode(csv.UserItem10)
                + "</a:UserItem10>";
            }
            if (string.IsNullOrEmpty(csv.UserItem11))
            {
                postData = postData + @"<a:UserItem11/>";
            }
            else
            {
                postData = postData + @"<a:UserItem11>"
                + HttpUtility.HtmlEncode(csv.UserItem11)
                + "</a:UserItem11>";
            }
            if (string.IsNullOrEmpty(csv.UserItem12))
            {
                postData = postData + @"<a:UserItem12/>";
            }
            else
            {
                postData = postData + @"<a:UserItem12>"
                + HttpUtility.HtmlEncode(csv.UserItem12)
                + "</a:UserItem12>";
            }
            if (string.IsNullOrEmpty(csv.UserItem13))
            {
                postData = postData + @"<a:UserItem13/>";
            }
            else
            {
                postData = postData + @"<a:UserItem13>"
                + HttpUtility.HtmlEncode(csv.UserItem13)
                + "</a:UserItem13>";
            }
            if (string.IsNullOrEmpty(csv.UserItem14))
            {
                postData = postData + @"<a:UserItem14/>";
            }
            else
            {
                postData = postData + @"<a:UserItem14>"
                + HttpUtility.HtmlEncode(csv.UserItem14)
                + "</a:UserItem14>";
            }
            if (string.IsNullOrEmpty(csv.UserItem15))
            {
                postData = postData + @"<a:UserItem15/>";
            }
            else
            {
                postData = postData + @"<a:UserItem15>"
                + HttpUtility.HtmlEncode(csv.UserItem15)
                + "</a:UserItem15>";
            }

            // The csv element is closed before the operation element, so the record is the last
            // parameter.
            postData = postData + "</csv>"
                                + "</SetDbCSVData>"
                                + "</s:Body>"
                                + "</s:Envelope>";

            // Unlike the boolean sender, this one receives two prefixed tag names, for the result
            // flag and the error code. GetElementsByTagName matches the qualified name, so the
            // reply must use the prefix a for both.
            return AccessMenteServiceCSV(postData, "\"http://tempuri.org/IHABDataMainteService/SetDbCSVData\"",
                "a:isResult", "a:ErrorCode", "POST");

        }


        /// <summary>
        /// 削除階層追加対応　20120511
        /// </summary>
        /// <param name="AddressBookID"></param>
        /// <returns></returns>
        public bool DropAddressHierarchy(int AddressBookID)
        {
            // Sends only the book number and returns DropAddressHierarchyResult through the
            // boolean sender.
            string postData = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">"
            + "<s:Body>"
            + "<DropAddressHierarchy xmlns=\"http://tempuri.org/\">"
            + "<serviceType>"
            + HttpUtility.HtmlEncode("0")
            + "</serviceType>"
            + "<isMaintenance>"
            + HttpUtility.HtmlEncode("1")
            + "</isMaintenance>"
                 + "<AddressBookID>"
            + HttpUtility.HtmlEncode(AddressBookID.ToString())
            + "</AddressBookID>"
            + "</DropAddressHierarchy>"
            + "</s:Body>"
            + "</s:Envelope>";

            return AccessMenteService(postData, "\"http://tempuri.org/IHABDataMainteService/DropAddressHierarchy\"", "DropAddressHierarchyResult", "POST");
        }


        //サービスとの通信用の関数　POSTのみ許可
        private bool AccessMenteService(string postData, string soapAction, string getTagName, string method)
        {
            // The finally block aborts the shared request whether the reply was parsed, the
            // service failed, or parsing threw. Exceptions still reach the caller, because there
            // is no catch.
            try
            {
                // new UTF8Encoding() emits no byte order mark, and GetBytes never adds one, so the
                // byte count matches the bytes written.
                UTF8Encoding encoding = new UTF8Encoding();

                // Every caller in this class passes POST. The body, content type and SOAPAction
                // are set on the shared request right before it is written.
                request.Method = method;
                request.ContentType = "text/xml; charset=utf-8";
                // ContentLength must be the UTF-8 byte count, not the character count; a name
                // holding the character é counts one character but two bytes. A mismatch with the
                // bytes written makes the request stream throw.
                request.ContentLength = encoding.GetByteCount(postData);
                // SOAP 1.1 servers pick the operation from this header; the caller supplies it
                // already wrapped in quotes.
                request.Headers.Add("SOAPAction", soapAction);
                request.Timeout = 900000;

                // Writes exactly GetByteCount bytes, which equals ContentLength, and closes the
                // stream before GetResponse is called.
                using (Stream dataStream = request.GetRequestStream())
                {
                    dataStream.Write(encoding.GetBytes(postData), 0, encoding.GetByteCount(postData));
                }

                //Add 20110220 recognize proxy Server Response error
                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    // GetResponse throws WebException for HTTP error statuses, so a SOAP fault
                    // returned with status 500 never reaches the parsing below.
                    string result = "";
                    using (Stream resStream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(resStream))
                        {
                            result = reader.ReadToEnd();
                            XmlDocument xmlResult = new XmlDocument();
                            // LoadXml throws XmlException if the reply is not XML, for example an
                            // HTML page from a proxy.
                            xmlResult.LoadXml(result);
                            // The first element whose qualified name equals getTagName is taken.
                            // If none exists, the indexer returns null and reading InnerText
                            // throws. bool.Parse accepts true or false in any letter case but
                            // throws on 1 or 0.
                            return bool.Parse(xmlResult.DocumentElement.GetElementsByTagName(getTagName)[0].InnerText);

                        }
                    }
                }
            }
            finally
            {
                // Runs on both the return path and the exception path.
                request.Abort();
            }


        }

        //サービスとの通信用の関数　POSTのみ許可
        private HABOnlineClientAuth.MaintenanceDataServices.ResultInfo AccessMenteServiceCSV(string postData, string soapAction, string getTagResultName, string getTagErrorName, string method)
        {

            // Sends like AccessMenteService but has no try or finally, so nothing aborts the
            // request on this path; only the using blocks release the streams and response. It
            // builds a ResultInfo from two elements of the reply.
            UTF8Encoding encoding = new UTF8Encoding();

            request.Method = method;
            request.ContentType = "text/xml; charset=utf-8";
            request.ContentLength = encoding.GetByteCount(postData);
            request.Headers.Add("SOAPAction", soapAction);
            request.Timeout = 900000;

            using (Stream dataStream = request.GetRequestStream())
            {
                dataStream.Write(encoding.GetBytes(postData), 0, encoding.GetByteCount(postData));
            }

            //Add 20110220 recognize proxy Server Response error
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                string result = "";
                using (Stream resStream = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resStream))
                    {
                        result = reader.ReadToEnd();
                        XmlDocument xmlResult = new XmlDocument();
                        xmlResult.LoadXml(result);
                        MaintenanceDataServices.ResultInfo resultValue = new MaintenanceDataServices.ResultInfo();
                        // Reads the first element named exactly a:isResult. A missing element
                        // throws NullReferenceException, and text other than true or false throws
                        // FormatException.
                        resultValue.isResult = bool.Parse(xmlResult.DocumentElement.GetElementsByTagName(getTagResultName)[0].InnerText);


                        // Maps the error code text to the enum member of the same name. Any other
                        // text matches no case, so ErrorCode keeps the value ResultInfo had when
                        // it was created, and no exception is raised.
                        switch (xmlResult.DocumentElement.GetElementsByTagName(getTagErrorName)[0].InnerText)
                        {
                            case "Success":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.Success;
                                break;
                            case "Error":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.Error;
                                break;
                            case "NoDataParentHierarchy":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.NoDataParentHierarchy;
                                break;
                            case "NoDataUpdateParentHierarchy":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.NoDataUpdateParentHierarchy;
                                break;
                            case "NoDataHierarchy":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.NoDataHierarchy;
                                break;
                            case "NoDataAddress":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.NoDataAddress;
                                break;
                            case "NoDataAddressBook":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.NoDataAddressBook;
                                break;
                            case "ErrorParentHierarchy":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorParentHierarchy;
                                break;
                            case "ErrorUpdateParentHierarchy":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorUpdateParentHierarchy;
                                break;
                            case "ErrorAddressBookCode":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorAddressBookCode;
                                break;
                            case "ErrorHierarchy":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorHierarchy;
                                break;
                            case "ErrorHierarchyExistence":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorHierarchyExistence;
                                break;
                            case "ErrorHierarchyInsert":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorHierarchyInsert;
                                break;
                            case "ErrorHierarchyUpdate":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorHierarchyUpdate;
                                break;
                            case "ErrorHierarchyDelete":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorHierarchyDelete;
                                break;
                            case "ErrorAddress":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorAddress;
                                break;
                            case "ErrorAddressExistence":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorAddressExistence;
                                break;
                            case "ErrorAddressInsert":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorAddressInsert;
                                break;
                            case "ErrorAddressUpdate":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorAddressUpdate;
                                break;
                            case "ErrorAddressDelete":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorAddressDelete;
                                break;
                            case "ErrorObjectUnknown":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorObjectUnknown;
                                break;
                            case "ErrorOperatorUnknown":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorOperatorUnknown;
                                break;
                            case "ErrorPriority":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorPriority;
                                break;
                            case "ErrorAddressType":
                                resultValue.ErrorCode = MaintenanceDataServices.ErrorCodeValue.ErrorAddressType;
                                break;
                            default:
                                break;
                        }
                        // The flag and the code are returned together; the caller decides how to
                        // combine them.
                        return resultValue;

                    }
                }
            }



        }

        //サービスとの通信用の関数　POSTのみ許可
        private List<MaintenanceDataServices.ResultInfoCSVGroup> AccessMenteServiceCSVGroup(string postData, string soapAction, string method)
        {
            // Same send steps as the other senders, but the reply is turned into a list with one
            // entry per a:ResultInfoCSVGroup element.
            UTF8Encoding encoding = new UTF8Encoding();

            request.Method = method;
            request.ContentType = "text/xml; charset=utf-8";
            request.ContentLength = encoding.GetByteCount(postData);
            request.Headers.Add("SOAPAction", soapAction);
            request.Timeout = 900000;

            using (Stream dataStream = request.GetRequestStream())
            {
                dataStream.Write(encoding.GetBytes(postData), 0, encoding.GetByteCount(postData));
            }

            //Add 20110220 recognize proxy Server Response error
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                string result = "";
                using (Stream resStream = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resStream))
                    {
                        result = reader.ReadToEnd();
                        XmlDocument xmlResult = new XmlDocument();
                        xmlResult.LoadXml(result);
                        // Matches the qualified name a:ResultInfoCSVGroup, so result elements with
                        // a different prefix are not found and the list comes back empty.
                        XmlNodeList nodes = xmlResult.DocumentElement.GetElementsByTagName("a:ResultInfoCSVGroup");
                        List<MaintenanceDataServices.ResultInfoCSVGroup> resultList = new List<MaintenanceDataServices.ResultInfoCSVGroup>();
                        MaintenanceDataServices.ResultInfoCSVGroup resultValue = null;
                        // A new result object is created per node, so fields absent from one node
                        // keep their defaults rather than inheriting values from the previous
                        // node.
                        foreach (XmlNode csv in nodes)
                        {
                            resultValue = new MaintenanceDataServices.ResultInfoCSVGroup();
                            foreach (XmlNode item in csv.ChildNodes)
                            {
                                // Child elements are matched by local name, so their prefix does
                                // not matter here, unlike the outer lookup. Unknown children fall
                                // to the default branch and are ignored.
                                switch (item.LocalName)
                                {
                                    case "ErrorCode":
                                        // Enum.Parse is case-sensitive and throws
                                        // ArgumentException for a name the enum lacks. This
                                        // differs from the switch in AccessMenteServiceCSV, which
                                        // ignores unknown codes.
                                        resultValue.ErrorCode = (MaintenanceDataServices.ErrorCodeValue)Enum.Parse(typeof(MaintenanceDataServices.ErrorCodeValue), item.InnerText);
                                        break;
                                    case "isResult":
                                        resultValue.isResult = bool.Parse(item.InnerText);
                                        break;

                                    case "Index":
                                        // Int32.Parse throws FormatException for non-numeric text,
                                        // so an empty Index element aborts the whole parse.
                                        resultValue.Index = Int32.Parse(item.InnerText);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // Results keep the order of the reply, so entry 0 answers the first
                            // record that was sent, if the service keeps that order.
                            resultList.Add(resultValue);

                        }




                        // With no matching nodes this returns an empty list rather than null.
                        return resultList;


                    }
                }
            }

        }

        //サービスとの通信用の関数　POSTのみ許可
        private List<MaintenanceDataServices.CSVGroupRecord> AccessMenteServiceCSVExportGroup(string postData, string soapAction, string method)
        {

            // Posts the export request and rebuilds CSVGroupRecord objects from every
            // a:CSVGroupRecord element in the reply.
            UTF8Encoding encoding = new UTF8Encoding();

            request.Method = method;
            request.ContentType = "text/xml; charset=utf-8";
            request.ContentLength = encoding.GetByteCount(postData);
            request.Headers.Add("SOAPAction", soapAction);
            request.Timeout = 900000;

            using (Stream dataStream = request.GetRequestStream())
            {
                dataStream.Write(encoding.GetBytes(postData), 0, encoding.GetByteCount(postData));
            }

            //Add 20110220 recognize proxy Server Response error
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                string result = "";
                using (Stream resStream = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resStream))
                    {
                        result = reader.ReadToEnd();
                        XmlDocument xmlResult = new XmlDocument();
                        xmlResult.LoadXml(result);
                        // As in the group sender, the outer match uses the qualified name with
                        // prefix a.
                        XmlNodeList nodes = xmlResult.DocumentElement.GetElementsByTagName("a:CSVGroupRecord");
                        List<MaintenanceDataServices.CSVGroupRecord> resultList = new List<MaintenanceDataServices.CSVGroupRecord>();
                        MaintenanceDataServices.CSVGroupRecord resultValue = null;
                        foreach (XmlNode csv in nodes)
                        {
                            resultValue = new MaintenanceDataServices.CSVGroupRecord();
                            foreach (XmlNode item in csv.ChildNodes)
                            {
                                // Seven string fields are copied as raw InnerText, already
                                // unescaped by the XML parser. Index is not read, so it keeps its
                                // default on every exported record.
                                switch (item.LocalName)
                                {
                                    case "Operator":
                                        resultValue.Operator = item.InnerText;
                                        break;
                                    case "ClassObject":
                                        resultValue.ClassObject = item.InnerText;
                                        break;
                                    case "GroupName":
                                        resultValue.GroupName = item.InnerText;
                                        break;
                                    case "Exclusion":
                                        resultValue.Exclusion = item.InnerText;
                                        break;
                                    case "UpdateGroupName":
                                        resultValue.UpdateGroupName = item.InnerText;
                                        break;
                                    case "AddressBookCode":
                                        resultValue.AddressBookCode = item.InnerText;
                                        break;
                                    case "Enabled":
                                        resultValue.Enabled = item.InnerText;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            resultList.Add(resultValue);

                        }

                        // Returns the records in reply order; an empty list means no element
                        // matched.
                        return resultList;


                    }
                }
            }

        }

        //サービスとの通信用の関数　POSTのみ許可
        private List<MaintenanceDataServices.CSVGroupUserRecord> AccessMenteServiceCSVExportGroupUsers(string postData, string soapAction, string method)
        {

            // Posts the export request and rebuilds CSVGroupUserRecord objects from every
            // a:CSVGroupUserRecord element.
            UTF8Encoding encoding = new UTF8Encoding();

            request.Method = method;
            request.ContentType = "text/xml; charset=utf-8";
            request.ContentLength = encoding.GetByteCount(postData);
            request.Headers.Add("SOAPAction", soapAction);
            request.Timeout = 900000;

            using (Stream dataStream = request.GetRequestStream())
            {
                dataStream.Write(encoding.GetBytes(postData), 0, encoding.GetByteCount(postData));
            }

            //Add 20110220 recognize proxy Server Response error
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                string result = "";
                using (Stream resStream = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(resStream))
                    {
                        result = reader.ReadToEnd();
                        XmlDocument xmlResult = new XmlDocument();
                        xmlResult.LoadXml(result);
                        // The qualified-name match needs the reply to use the prefix a for these
                        // records.
                        XmlNodeList nodes = xmlResult.DocumentElement.GetElementsByTagName("a:CSVGroupUserRecord");
                        List<MaintenanceDataServices.CSVGroupUserRecord> resultList = new List<MaintenanceDataServices.CSVGroupUserRecord>();
                        MaintenanceDataServices.CSVGroupUserRecord resultValue = null;
                        foreach (XmlNode csv in nodes)
                        {
                            resultValue = new MaintenanceDataServices.CSVGroupUserRecord();
                            foreach (XmlNode item in csv.ChildNodes)
                            {
                                // Only Operator, GroupName and UserId are copied. Index and any
                                // other child are ignored and keep their defaults.
                                switch (item.LocalName)
                                {
                                    case "Operator":
                                        resultValue.Operator = item.InnerText;
                                        break;
                                    case "GroupName":
                                        resultValue.GroupName = item.InnerText;
                                        break;
                                    case "UserId":
                                        resultValue.UserId = item.InnerText;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            resultList.Add(resultValue);

                        }

                        // Returns the records in reply order, or an empty list when none matched.
                        return resultList;


                    }
                }
            }

        }

    }
}
