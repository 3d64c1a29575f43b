/*
 * Reads users and domain names from the online management data service. The constructor loads the
 * client configuration, builds the data context with its cookie and proxy settings, and fetches
 * every user into habusers. It then prepares HABApp for a second service endpoint and fills
 * DomainTable. All of this runs over the network with no catch, so any failure surfaces as an
 * exception from the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DrameVia.OnlineManagementServiceReference;

namespace DrameVia
{
    /// <summary>
    /// サーバーからユーザー情報とドメイン一覧を取得するためのクラスです。
    /// </summary>
    class Users_Tbl
    {
        public HabOnlineMainteApp HABApp;
        /// <summary>
        /// Query context for OnlineManagementService.svc, reused by GetUsers and GetUser.
        /// </summary>
        private MgmtEntities _Context;
        public string Cookie;

        public string ServiceURL;

        public List<Users> habusers;
        public DataTable DomainTable { get; set; }

        public Users_Tbl()
        {
            var configuration = new HabConfigrationManager().LoadClientConfigration();
            var url = configuration.ServiceUrl;

            // OverwriteChanges makes refetched entities replace the tracked copies, so repeated
            // GetUsers calls return current server values rather than cached ones.
            _Context = new MgmtEntities(new Uri(url + "/OnlineManagementService.svc"))
            {
                MergeOption = System.Data.Services.Client.MergeOption.OverwriteChanges,
                ServiceUri = url,
                Cookie = configuration.Cookie,
                MainteAuthType = configuration.AuthenticationType,
                ProxyUse = configuration.ProxyUse,
                ProxyManual = configuration.ProxyManual,
                ProxyCredentialType = configuration.ProxyCredentialType,
                ProxyAddress = configuration.ProxyAddress,
                ProxyPort = configuration.ProxyPort,
                ProxyUID = configuration.ProxyUID,
                ProxyPWD = configuration.ProxyPWD
            };

            habusers = GetUsers();
            // HABApp targets a different service path than _Context. The same path is kept in
            // ServiceURL, and the cookie is applied after HABApp is created.
            HABApp = new HabOnlineMainteApp(url + "/habdatamainteservice.svc", configuration.AuthenticationType, configuration.ProxyUse, configuration.ProxyManual, configuration.ProxyAddress, configuration.ProxyPort, configuration.ProxyUID, configuration.ProxyPWD, configuration.ProxyCredentialType, "", "", "");
            Cookie = configuration.Cookie;
            HABApp.SetCookie(configuration.Cookie);
            ServiceURL = url + "/habdatamainteservice.svc";
            DomainTable = new DataTable();
            DomainTable.Columns.Add(new DataColumn("Name", typeof(string)));
            DomainTable.Columns.Add(new DataColumn("value", typeof(string)));
            // The query options are passed as OData string literals, which is why the values carry
            // single quotes.
            foreach (var domain in _Context.CreateQuery<FederationAuthenticationWithoutSaml>("/GetDomainNameSV")
                .AddQueryOption("serviceType", "'0'")
                .AddQueryOption("isMaintenance", "'1'")
                .ToList())
            {
                // The domain FQDN fills both the Name and value columns, so the display text and
                // the value are the same.
                DomainTable.Rows.Add(new object[] { domain.AccountFQDNDomain, domain.AccountFQDNDomain });
            }
            // Marks the filled rows as unchanged so the table starts with no pending changes.
            DomainTable.AcceptChanges();
        }

        public List<Users> GetUsers()
        {
            return _Context.CreateQuery<Users>("/GetAllUsersV422")
                .AddQueryOption("serviceType", "'0'")
                .AddQueryOption("isMaintenance", "'1'")
                .ToList();
        }

        public Users GetUser(string userId)
        {
            // SingleOrDefault returns null when no user matches and throws if more than one user
            // has the same UserId.
            return _Context.CreateQuery<Users>("/GetAllUsersV422")
                .AddQueryOption("serviceType", "'0'")
                .AddQueryOption("isMaintenance", "'1'")
                .Where(u => u.UserId == userId).SingleOrDefault();
        }
    }
}
