/*
 * Gets authentication for a maintenance web service in two ways. TokenAccessor asks a WS-Trust 1.3
 * security token service for a SAML 2.0 bearer assertion, using either the current Windows login
 * or a user name and password. It then turns that assertion into an access token. On premises it
 * builds a simple web token locally and signs it with HMAC-SHA256; otherwise it posts the
 * assertion in WRAP form and reads wrap_access_token from the reply. ClientAuthentication's
 * private FederationAuthentication overloads first fetch the federation settings from the
 * maintenance service and pass them to a TokenAccessor, while Signin posts a hand-built SOAP
 * Signin request and keeps the Set-Cookie header in Cookie, which later Signin calls reuse.
 */
namespace DrameVia
{
    using System;
    using System.Collections.Generic;
    using Microsoft.IdentityModel.Protocols.WSTrust;
    using System.IdentityModel.Tokens;
    using System.IdentityModel.Selectors;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Text;
    using System.Xml;
    using System.Security.Cryptography;
    using System.Web;
    using HABOnlineClientAuth.MaintenanceDataServices;

    /// <summary>
    /// Holds the STS and token endpoint settings as plain properties. They must be set before
    /// FederationAuthentication, GetSamlAssertion or GetACSToken is called, because those methods
    /// read them directly.
    /// </summary>
    public class TokenAccessor
    {
        /// <summary>
        /// Sent as wrap_scope to the remote token endpoint, or URL-encoded into the Audience field
        /// of a locally built token.
        /// </summary>
        public String AcsScopeAudienceUrl { get; set; }
        /// <summary>
        /// A path resolved against AcsServiceHost. It forms the AppliesTo address of the STS
        /// request and is also the POST target of the remote token exchange.
        /// </summary>
        public String AcsServiceUrl { get; set; }
        public String AcsServiceHost { get; set; }
        public System.Uri StsAddressUrl { get; set; }
        /// <summary>
        /// Base64 text that is decoded into the HMAC key only in the on-premises branch, so a
        /// malformed value throws FormatException there.
        /// </summary>
        public String TokenPolicyKey { get; set; }
        /// <summary>
        /// A null or empty value selects Windows credentials against the STS; otherwise this and
        /// password are sent as message-level user name credentials.
        /// </summary>
        public String userName { get; set; }
        public String password { get; set; }
        public string RequiredClaimType { get; set; }
        /// <summary>
        /// True makes GetACSToken sign a token locally; false makes it call the remote token
        /// endpoint.
        /// </summary>
        public bool IsOnpremise { get; set; }

        /// <summary>
        /// ACSサービストークン取得
        /// </summary>
        /// <returns></returns>
        public String FederationAuthentication()
        {
            // The assertion's XML text is the only data passed between the two steps, and any
            // exception from either step reaches the caller.
            string samlAssertion = GetSamlAssertion();
            return GetACSToken(samlAssertion);
        }


        /// <summary>
        /// ADFSから、SAMLアサーションを取得する
        /// </summary>
        /// <returns></returns>
        public String GetSamlAssertion()
        {

            // Only the empty string is rejected by these checks; a null host or URL is not caught
            // here.
            if (this.AcsServiceUrl == "")
            {
                throw new Exception("ACS サービスURLが不正です");
            }

            if (this.AcsServiceHost == "")
            {
                throw new Exception("ACS ホストが不正です");
            }

            if (this.StsAddressUrl == null)
            {
                throw new Exception("ADFS URLが不正です");
            }

            WSTrustChannelFactory trustChannelFactory = null;
            RequestSecurityToken rst = null;
            WSTrustChannel channel = null;
            String token = String.Empty;

            try
            {
                // With no user name, the request uses the caller's Windows identity;
                // FederationAuthentication(bool) pairs this with the windowsmixed STS endpoint.
                if (string.IsNullOrEmpty(this.userName))
                {
                    //端末ログイン情報のままの場合
                    //WindowsWSTrustBinding
                    trustChannelFactory = new WSTrustChannelFactory(new Microsoft.IdentityModel.Protocols.WSTrust.Bindings.WindowsWSTrustBinding(SecurityMode.TransportWithMessageCredential), new EndpointAddress(this.StsAddressUrl));
                }
                else
                {
                    // TLS protects the transport with no HTTP client credential, and the user name
                    // and password travel inside the SOAP message. EstablishSecurityContext false
                    // means no secure conversation session is set up, so each Issue call
                    // authenticates on its own.
                    trustChannelFactory = new WSTrustChannelFactory(
                    new WS2007HttpBinding
                    {
                        Security = new WSHttpSecurity
                        {
                            Mode = SecurityMode.TransportWithMessageCredential,
                            //HTTPトランスポートのクライアント認証を無効にする
                            Transport = new HttpTransportSecurity { ClientCredentialType = HttpClientCredentialType.None },
                            //UserNameMixedの場合
                            // Messageの認証を有効化、アカウント名とパスワードでのクライアント認証を有効額する
                            Message = new NonDualMessageSecurityOverHttp()
                            {
                                EstablishSecurityContext = false,
                                ClientCredentialType = MessageCredentialType.UserName
                            }
                        }//Security
                    },//trustChannelFactory
                    // ADFSのエンドポイント設定 を作る
                    new EndpointAddress(this.StsAddressUrl));
                    // ユーザー名とパスワードを設定する
                    trustChannelFactory.Credentials.UserName.UserName = userName; //Username
                    trustChannelFactory.Credentials.UserName.Password = password; //Password
                }

                // WS-Trust 1.3 matches the trust/13 endpoint paths that ClientAuthentication
                // builds the STS address from. The request that follows asks for issuance of a
                // bearer key, and AppliesTo resolves AcsServiceUrl against AcsServiceHost using
                // Uri rules, so a leading slash in AcsServiceUrl replaces any path on the host.
                trustChannelFactory.TrustVersion = System.ServiceModel.Security.TrustVersion.WSTrust13;

                // 指定クレームを含むSAMLトークン (SAML 1.1/2.0) 取得する
                rst = new RequestSecurityToken(
                    // WSTrustのリクエスト種別と Bearer認証 の指定を行う
                    "http://docs.oasis-open.org/ws-sx/ws-trust/200512/Issue",
                    "http://docs.oasis-open.org/ws-sx/ws-trust/200512/Bearer")
                {
                    // ターゲット(Relying Partner URL)を指定する
                    AppliesTo = new EndpointAddress(new Uri(new Uri(this.AcsServiceHost), this.AcsServiceUrl)),
                    // ADFS の Secure Token Service(STS) からトークンを要求し、そのトークンを返す
                    TokenType = "urn:oasis:names:tc:SAML:2.0:assertion"
                };

                try
                {
                    channel = (WSTrustChannel)trustChannelFactory.CreateChannel();
                    // If the issued token is not a GenericXmlSecurityToken, the as cast yields
                    // null and reading TokenXml throws NullReferenceException.
                    token = (channel.Issue(rst) as GenericXmlSecurityToken).TokenXml.OuterXml;
                }
                finally
                {
                    // Abort tears the channel down immediately whether Issue succeeded or threw.
                    // The token text has already been copied out, so nothing more is needed from
                    // the channel.
                    if (channel != null)
                    {
                        channel.Abort();
                    }
                    channel = null;
                }
            }
            finally
            {
                // The factory is aborted on every exit, including when channel creation throws, so
                // each call starts with a new factory.
                if (trustChannelFactory != null)
                {
                    trustChannelFactory.Abort();
                }
                trustChannelFactory = null;
            }

            // The assertion is returned as its outer XML string, which GetACSToken either parses
            // or forwards unchanged.
            return token;
        }

        /// <summary>
        /// SAMLアサーションから、ACSトークンを取得する
        /// </summary>
        /// <returns></returns>
        public String GetACSToken(String samlAssertion)
        {

            // Only an empty assertion is rejected; a null one reaches the branches below.
            if (samlAssertion == "")
            {
                throw new Exception("SAMLトークンが不正です");
            }

            if (this.AcsServiceHost == "")
            {
                throw new Exception("ACSサービスホストURLが不正です");
            }

            if (this.AcsScopeAudienceUrl == "")
            {
                throw new Exception("Relying Party URLが不正です");
            }

            // The on-premises path builds the token as form-encoded name=value pairs and signs
            // them with TokenPolicyKey, without contacting any token service.
            if (this.IsOnpremise == true)
            {
                String token = string.Empty;

                // アサーションから upnクレームを取り出す
                XmlDocument xmlDoc = new XmlDocument();
                // LoadXml throws XmlException if the assertion is not well-formed XML.
                xmlDoc.LoadXml(samlAssertion);

                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                nsmgr.AddNamespace("ns", "urn:oasis:names:tc:SAML:2.0:assertion");
                nsmgr.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
                // Selects every AttributeValue under the SAML 2.0 Attribute named with the upn
                // claim URI.
                XmlNodeList nodelistUpn = xmlDoc.SelectNodes("//ns:Attribute[@Name='http://schemas.xmlsoap.org/ws/2005/05/identity/claims/upn']/ns:AttributeValue", nsmgr);

                // Only the first match is used. If the assertion has no upn attribute, Item(0)
                // returns null and InnerText throws NullReferenceException.
                token += "upn=" + nodelistUpn.Item(0).InnerText;
                // Audience and Issuer are URL-encoded so that any & or = in them cannot split the
                // pair list. For ExpiresOn, if now is 1,000,000,000 seconds after the epoch, the
                // value written is 1000000150.
                token += "&" + "Audience=" + HttpUtility.UrlEncode(this.AcsScopeAudienceUrl);
                // ExpiresOn is the expiry time in seconds since 1970-01-01 UTC: 2 minutes 30
                // seconds from now.
                token += "&" + "ExpiresOn=" + ((long)(DateTime.UtcNow.Add(new TimeSpan(0, 2, 30)) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString();
                token += "&" + "Issuer=" + HttpUtility.UrlEncode(this.AcsServiceHost);
                // GetHMACSHA256String signs everything before the first &HMACSHA256= marker. No
                // marker exists yet, so the four pairs built so far are signed before the
                // signature pair is appended. The finished string is URL-encoded once more as a
                // whole on return.
                token = token + "&" + "HMACSHA256=" + GetHMACSHA256String(token, Convert.FromBase64String(this.TokenPolicyKey));

                //upn={upn value}&
                //Audience={realm}&
                //ExpiresOn={expirationtime}&
                //Issuer={issuing party uri}&
                //HMACSHA256={signature}
                return HttpUtility.UrlEncode(token);
            }
            else
            {
                // The remote path performs the WRAP exchange: a form POST carrying the assertion
                // and scope, whose reply body is form-encoded.
                using (var client = new WebClient())
                {
                    // UploadValues resolves the relative AcsServiceUrl against this BaseAddress.
                    client.BaseAddress = this.AcsServiceHost;
                    var values = new System.Collections.Specialized.NameValueCollection();
                    values.Add("wrap_assertion_format", "SAML");
                    values.Add("wrap_assertion", samlAssertion);
                    values.Add("wrap_scope", this.AcsScopeAudienceUrl);

                    // A non-success HTTP status surfaces as a WebException from UploadValues.
                    byte[] response = client.UploadValues(this.AcsServiceUrl, "POST", values);
                    // Single throws InvalidOperationException unless exactly one pair starts with
                    // wrap_access_token=, compared without regard to case. Split('=')[1] keeps
                    // only the text before any later =, and no URL decoding is done; for example,
                    // wrap_access_token=abc%3d&wrap_access_token_expires_in=600 yields abc%3d.
                    return Encoding.UTF8.GetString(response).Split('&').Single(value => value.StartsWith("wrap_access_token=", StringComparison.OrdinalIgnoreCase)).Split('=')[1];
                }
            }
        }

        /// <summary>
        /// Signs the text before the first &amp;HMACSHA256= marker, or the whole string when there
        /// is no marker, which is the case GetACSToken relies on.
        /// </summary>
        private string GetHMACSHA256String(string swt, byte[] sha256HMACKey)
        {
            string[] swtSplit = swt.Split(new string[] { "&HMACSHA256=" }, StringSplitOptions.None);
            //[0] => name1=value1&name2=value2
            //[1] => HMACSHA256値

            //HMACSHA256でハッシュ作成後にBase64 Encodingして返却
            HMACSHA256 hmacSha256 = new HMACSHA256(sha256HMACKey);
            // The text is converted with ASCII, so any non-ASCII character is replaced by a
            // question mark before hashing.
            Byte[] hashByte = hmacSha256.ComputeHash(Encoding.ASCII.GetBytes(swtSplit[0]));
            // HMACSHA256 always yields 32 bytes, which are 44 Base64 characters. URL encoding
            // keeps the +, / and = of Base64 from clashing with the form syntax.
            return HttpUtility.UrlEncode(Convert.ToBase64String(hashByte));
        }
    }

    /// <summary>
    /// Callers set these properties before Signin. Cookie persists between calls and, once
    /// non-empty, makes later sign-ins return at once.
    /// </summary>
    public class ClientAuthentication
    {
        public string Cookie { get; set; }
        public short SigninResult { get; set; }
        public string ServiceUri { get; set; }
        public string AdfsHostFQDN { get; set; }
        public bool ProxyUse { get; set; }
        /// <summary>
        /// Read only when ProxyUse is true. True builds an http proxy URI from ProxyAddress and
        /// ProxyPort; false takes the system proxy.
        /// </summary>
        public bool ProxyManual { get; set; }
        public string ProxyAddress { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUID { get; set; }
        public string ProxyPWD { get; set; }
        /// <summary>
        /// A value of 3 uses ProxyUID and ProxyPWD, and 2 uses the current Windows network
        /// credentials. Any other value leaves the proxy credentials unchanged.
        /// </summary>
        public int ProxyCredentialType { get; set; }
        /// <summary>
        /// Reset to an empty string at the start of each sign-in that actually sends a request.
        /// </summary>
        public string acsToken { get; set; }

        /// <summary>
        /// The Windows-login variant reads the federation settings from the maintenance service. It
        /// then runs the token flow with no user name, so TokenAccessor uses Windows credentials
        /// against the windowsmixed endpoint.
        /// </summary>
        private string FederationAuthentication(bool isOnpremise)
        {
            HABDataMainteServiceClient service = null;
            try
            {
                // A URI containing https: anywhere, in any case, gets transport security; any
                // other URI gets plain HTTP. The service file name is appended directly, so a
                // trailing slash on ServiceUri gives a double slash.
                if (ServiceUri.ToLower().IndexOf("https:") >= 0)
                {
                    service = new HABDataMainteServiceClient(
                        new BasicHttpBinding(BasicHttpSecurityMode.Transport),
                    new EndpointAddress(ServiceUri + "/habdatamainteservice.svc"));
                }
                else
                {
                    service = new HABDataMainteServiceClient(
                        new BasicHttpBinding(),
                        new EndpointAddress(ServiceUri + "/habdatamainteservice.svc"));
                }

                // The scope makes OperationContext.Current refer to this channel during
                // GetFederationConfig, and an empty HttpRequestMessageProperty is attached to that
                // outgoing message.
                using (new OperationContextScope(service.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] =
                        new HttpRequestMessageProperty();
                    FederationConfig fedconfig = service.GetFederationConfig();

                    // The key, endpoints and audience all come from the service's reply; only the
                    // STS host comes from AdfsHostFQDN.
                    TokenAccessor tokenAccessor = new TokenAccessor()
                    {
                        StsAddressUrl = new System.Uri("https://" + AdfsHostFQDN + "/adfs/services/trust/13/windowsmixed"),
                        AcsServiceHost = fedconfig.AcsServiceHost,
                        AcsServiceUrl = fedconfig.AcsServiceUrl,
                        AcsScopeAudienceUrl = fedconfig.AcsScopeAudienceUrl,
                        TokenPolicyKey = fedconfig.TokenPolicyKey,
                        RequiredClaimType = "upn",
                        IsOnpremise = isOnpremise
                    };
                    return tokenAccessor.FederationAuthentication();
                }
            }
            finally
            {
                // The client is aborted on every exit, so an exception from the token flow still
                // ends the channel.
                if (service != null)
                {
                    service.Abort();
                }
                service = null;
            }
        }

        /// <summary>
        /// The user-name variant follows the same sequence, but it passes the credentials to
        /// TokenAccessor, which sends them as message credentials to the usernamemixed endpoint.
        /// </summary>
        private string FederationAuthentication(String userName, String password, bool isOnpremise)
        {
            HABDataMainteServiceClient service = null;
            try
            {
                if (ServiceUri.ToLower().IndexOf("https:") >= 0)
                {
                    service = new HABDataMainteServiceClient(
                        new BasicHttpBinding(BasicHttpSecurityMode.Transport),
                    new EndpointAddress(ServiceUri + "/habdatamainteservice.svc"));
                }
                else
                {
                    service = new HABDataMainteServiceClient(
                        new BasicHttpBinding(),
                        new EndpointAddress(ServiceUri + "/habdatamainteservice.svc"));
                }

                using (new OperationContextScope(service.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] =
                        new HttpRequestMessageProperty();
                    FederationConfig fedconfig = service.GetFederationConfig();

                    TokenAccessor tokenAccessor = new TokenAccessor()
                    {
                        StsAddressUrl = new System.Uri("https://" + AdfsHostFQDN + "/adfs/services/trust/13/usernamemixed"),
                        AcsServiceHost = fedconfig.AcsServiceHost,
                        AcsServiceUrl = fedconfig.AcsServiceUrl,
                        AcsScopeAudienceUrl = fedconfig.AcsScopeAudienceUrl,
                        TokenPolicyKey = fedconfig.TokenPolicyKey,
                        RequiredClaimType = "upn",
                        userName = userName,
                        password = password,
                        IsOnpremise = isOnpremise
                    };

                    return tokenAccessor.FederationAuthentication();
                }
            }
            finally
            {
                if (service != null)
                {
                    service.Abort();
                }
                service = null;
            }
        }

        /// <summary>
        /// ログイン
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="cookie"></param>
        public short Signin(string username, string password, ref string cookie)
        {
            // すでにクッキーが保存されていた場合、ログインしなくても、通常の通信を行う
            if (!string.IsNullOrEmpty(Cookie))
            {
                // Any non-empty stored Cookie counts as already signed in: 1 is returned without a
                // request, and the ref cookie argument is left unchanged.
                return 1;
            }

            acsToken = "";

            // The proxy is written to the process-wide WebRequest.DefaultWebProxy, so it applies
            // to every later WebRequest in the process, not only to this sign-in.
            if (ProxyUse)
            {
                // プロキシ情報を設定する
                if (ProxyManual)
                {
                    // 指定されたプロキシ情報をWebリクエストに設定する
                    System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(new Uri(string.Format("http://{0}:{1}", ProxyAddress, ProxyPort)), true);
                }
                else
                {
                    // システムに設定されたプロキシ情報をWebリクエストに適用する
                    System.Net.WebRequest.DefaultWebProxy = System.Net.WebRequest.GetSystemWebProxy();
                }

                // プロキシ認証
                if (ProxyCredentialType == 3)
                {
                    // ネットワーク認証
                    System.Net.WebRequest.DefaultWebProxy.Credentials = new System.Net.NetworkCredential(ProxyUID, ProxyPWD);
                }
                else if (ProxyCredentialType == 2)
                {
                    // Windows統合認証
                    System.Net.WebRequest.DefaultWebProxy.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
                }
            }
            string authorizationUri = string.Format("{0}/{1}", ServiceUri, "HABDataMainteService.svc");
            StringBuilder builder = new StringBuilder();
            // The SOAP 1.1 envelope is built by hand. HtmlEncode escapes <, >, & and quotes in the
            // user name and password so they cannot break the XML.
            builder.Append("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">");
            builder.Append("<s:Body>");
            builder.Append("<Signin xmlns=\"http://tempuri.org/\">");
            builder.Append("<username>").Append(HttpUtility.HtmlEncode(username)).Append("</username>");
            builder.Append("<password>").Append(HttpUtility.HtmlEncode(password)).Append("</password>");
            builder.Append("</Signin>");
            builder.Append("</s:Body>");
            builder.Append("</s:Envelope>");

            // The SOAPAction value keeps its surrounding quotes, as SOAP 1.1 expects. SigninResult
            // names the response element whose text becomes the return code.
            short result = AccessMenteServiceSignin(authorizationUri, builder.ToString(),
                "\"http://tempuri.org/IHABDataMainteService/Signin\"", "SigninResult", "POST");
            // AccessMenteServiceSignin has just set Cookie to the Set-Cookie header, or to an
            // empty string when the reply had none.
            cookie = this.Cookie;

            return result;
        }

        /// <summary>
        /// ログイン
        /// </summary>
        /// <param name="loginUri"></param>
        /// <param name="postData"></param>
        /// <param name="soapAction"></param>
        /// <param name="getTagName"></param>
        /// <param name="method"></param>
        private short AccessMenteServiceSignin(string loginUri, string postData, string soapAction,
            string getTagName, string method)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();

            System.Net.WebRequest webReq = System.Net.WebRequest.Create(loginUri);
            webReq.Method = method;
            webReq.ContentType = "text/xml; charset=utf-8";
            webReq.Timeout = 20000;
            // ContentLength is the UTF-8 byte count, not the character count; for example, a
            // character that takes three bytes in UTF-8 adds 3.
            webReq.ContentLength = encoding.GetByteCount(postData);
            webReq.Headers.Add("SOAPAction", soapAction);
            using (Stream stream = webReq.GetRequestStream())
            {
                stream.Write(encoding.GetBytes(postData), 0, encoding.GetByteCount(postData));
            }

            // GetResponse throws WebException for HTTP error statuses, so the parsing below only
            // sees a successful reply.
            using (var webResponse = webReq.GetResponse() as HttpWebResponse)
            {
                using (Stream stream = webResponse.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        XmlDocument xd = new XmlDocument();
                        // The first element named getTagName anywhere in the reply is read. If
                        // there is none, the indexer returns null and InnerText throws.
                        xd.LoadXml(reader.ReadToEnd());
                        // タグ名の取得
                        string value = xd.DocumentElement.GetElementsByTagName(getTagName)[0].InnerText;
                        // Cookie is overwritten on every completed reply, so a reply without
                        // Set-Cookie clears an earlier value. The header is stored as its raw
                        // text.
                        if (webResponse.Headers["Set-Cookie"] != null)
                        {
                            Cookie = webResponse.Headers["Set-Cookie"];
                        }
                        else
                        {
                            Cookie = "";
                        }
                        // short.Parse throws FormatException, or OverflowException for values
                        // outside the short range, when the element text does not parse.
                        return short.Parse(value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns name-value pairs from a form-encoded string into a IDictionary collection.
        /// </summary>
        /// <param name="token">
        /// form-encoded string (e.g. name=value&name=value...)
        /// </param>
        /// <returns>
        /// Collection of deserialized name-value pairs.
        /// </returns>
        private Dictionary<string, string> GetNameValues(String token)
        {
            // Null or empty input throws an ArgumentException with no message.
            if (string.IsNullOrEmpty(token))
                throw new System.ArgumentException();

            return token.Split('&')
            .Aggregate(new Dictionary<string, string>(),
                        (dict, rawNameValue) =>
                        {
                            // Empty segments from a leading, trailing or doubled & are skipped;
                            // for example, a=1&&b=2 gives a=1 and b=2.
                            if (rawNameValue == string.Empty)
                                return dict;

                            // Splitting on every = means a value that itself contains = fails the
                            // length check below.
                            string[] nameValue = rawNameValue.Split('=');

                            if (nameValue.Length != 2)
                            {
                                throw new ArgumentException("Invalid formEncodedstring - contains a name/value pair missing an = character");
                            }

                            // The duplicate check looks up the raw name, but the stored key is
                            // decoded. In a=1&%61=2 the check passes and Add throws, because %61
                            // decodes to a.
                            if (dict.ContainsKey(nameValue[0]))
                            {
                                throw new ArgumentException("Repeated name/value pair in form");
                            }

                            // Both name and value are URL-decoded, so %3D becomes = and + becomes
                            // a space.
                            dict.Add(HttpUtility.UrlDecode(nameValue[0]), HttpUtility.UrlDecode(nameValue[1]));
                            return dict;
                        }
            );
        }
    }

    /// <summary>
    /// クライアント認証タイプ
    /// </summary>
    public enum ClientAuthenticationType
    {
        FormAuthentication,
        FederationAuthentication,
        Unknown
    }
}
