// Stand-in for the WIF 3.5 types (Microsoft.IdentityModel.Protocols.WSTrust) that 008's TokenAccessor uses.
// No registry serves WIF 3.5, and only the federated (ADFS) sign-in goes through it; there is no STS here,
// so Issue refuses. Only the members that clientauth.cs calls are present.
using System;
using System.IdentityModel.Tokens;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;

namespace Microsoft.IdentityModel.Protocols.WSTrust
{
    public class RequestSecurityToken
    {
        public RequestSecurityToken(string requestType, string keyType) { RequestType = requestType; KeyType = keyType; }
        public string RequestType { get; set; }
        public string KeyType { get; set; }
        public EndpointAddress AppliesTo { get; set; }
        public string TokenType { get; set; }
    }

    public class WSTrustChannel
    {
        private readonly EndpointAddress _address;
        public WSTrustChannel(EndpointAddress address) { _address = address; }
        public SecurityToken Issue(RequestSecurityToken rst)
        {
            throw new NotSupportedException("WS-Trust stand-in: no security token service at " + _address.Uri);
        }
        public void Abort() { }
    }

    public class WSTrustChannelFactory
    {
        private readonly EndpointAddress _address;
        public WSTrustChannelFactory(Binding binding, EndpointAddress address) { Binding = binding; _address = address; }
        public Binding Binding { get; private set; }
        public ClientCredentials Credentials { get; } = new ClientCredentials();
        public TrustVersion TrustVersion { get; set; }
        public object CreateChannel() { return new WSTrustChannel(_address); }
        public void Abort() { }
    }
}

namespace Microsoft.IdentityModel.Protocols.WSTrust.Bindings
{
    public class WindowsWSTrustBinding : WS2007HttpBinding
    {
        public WindowsWSTrustBinding(SecurityMode mode) : base(mode) { }
    }
}
