/*
 * Declares the management service's data service context and the entity types it materializes:
 * users, contracted services and federation domains. MgmtEntities adds nothing to
 * HABServiceContext, so it handles the cookie, credentials and proxy exactly as Entities does.
 */
using System;
using DrameVia.HABDataServiceReference;

namespace DrameVia.OnlineManagementServiceReference
{
    /// <summary>
    /// OnlineManagementService.svc のデータ サービス コンテキストです。
    /// </summary>
    public class MgmtEntities : HABServiceContext
    {
        public MgmtEntities(Uri serviceRoot) : base(serviceRoot) { }
    }

    /// <summary>
    /// ユーザーを表すクライアント側エンティティ クラスです。
    /// </summary>
    [System.Data.Services.Common.EntitySet("Users")]
    [System.Data.Services.Common.DataServiceKey("UserId")]
    public class Users
    {
        public string UserId { get; set; }
        public string Password { get; set; }
        public string PasswordSha2 { get; set; }
        public bool IsAdmin { get; set; }
        /// <summary>
        /// As a short, AuthenticationType needs an Edm.Int16 value in the range -32768 to 32767
        /// from the feed.
        /// </summary>
        public short AuthenticationType { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool Enabled { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime LastModified { get; set; }
    }

    /// <summary>
    /// 契約サービスを表すクライアント側エンティティ クラスです。
    /// </summary>
    [System.Data.Services.Common.EntitySet("Services")]
    [System.Data.Services.Common.DataServiceKey("CustomerId", "ServiceType")]
    public class Services
    {
        /// <summary>
        /// CustomerId and ServiceType together form the key, so the context treats one customer and
        /// service type as a single row.
        /// </summary>
        public System.Guid CustomerId { get; set; }
        public int ServiceType { get; set; }
    }

    /// <summary>
    /// フェデレーション認証のドメインを表すクライアント側エンティティ クラスです。
    /// </summary>
    [System.Data.Services.Common.EntitySet("FederationAuthenticationWithoutSaml")]
    [System.Data.Services.Common.DataServiceKey("AccountFQDNDomain")]
    public class FederationAuthenticationWithoutSaml
    {
        /// <summary>
        /// The domain string is the whole entity and also its key.
        /// </summary>
        public string AccountFQDNDomain { get; set; }
    }
}
