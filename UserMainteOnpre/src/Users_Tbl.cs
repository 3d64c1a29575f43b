/*
 * Wraps a data-service context and a maintenance client built from the client configuration, and
 * loads the user list and the domain list during construction. Reads go through the context to
 * OnlineManagementService.svc. ServiceURL and BELLERELApp point at habdatamainteservice.svc for
 * writes made elsewhere. habusers is a plain cached list that callers replace with the result of
 * GetUsers.
 */
using DrameVia.OnlineManagementServiceReference;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DrameVia
{
	class Users_Tbl
	{
		public HabOnlineMainteApp BELLERELApp;
		private MgmtEntities _Context;
		public string ServiceURL;
		public int AuthenticationType;
		public List<Users> habusers;

        /// <summary>
        /// ドメイン一覧
        /// </summary>
        public DataTable DomainTable { get; set; }

        /// <summary>
        /// 初期処理
        /// </summary>
        /// <param name="username">アカウント情報</param>
        /// <param name="password">パスワード情報</param>
		public Users_Tbl(string username, string password,string domain)
		{
			HabConfigrationManager cm = new HabConfigrationManager();
			ClientConfigration config = cm.LoadClientConfigration();

			string serviceUrl = config.ServiceUrl;

			// OverwriteChanges makes each re-query replace tracked entities with the server's
			// values, so refreshed lists are not stale.
			this._Context = new MgmtEntities(new Uri(serviceUrl + "/OnlineManagementService.svc"))
			{
				MergeOption = System.Data.Services.Client.MergeOption.OverwriteChanges
			   ,
				ServiceUri = serviceUrl,
				MainteAuthType = config.AuthenticationType,
				ProxyUse = config.ProxyUse,
				ProxyManual = config.ProxyManual,
				ProxyCredentialType = config.ProxyCredentialType,
				ProxyAddress = config.ProxyAddress,
				ProxyPort = config.ProxyPort,
				ProxyUID = config.ProxyUID,
				ProxyPWD = config.ProxyPWD,
				ProxyUserName = username,
				ProxyPassword = password,
				ProxyDomain = domain
			};

			// An empty or null username uses the process's default credentials; otherwise a
			// NetworkCredential is built with no domain.
			if (string.IsNullOrEmpty(username))
			{
				this._Context.Credentials = System.Net.CredentialCache.DefaultCredentials;

			}
			else
			{
				this._Context.Credentials = new System.Net.NetworkCredential(username, password);
			}

			this.habusers = this.GetUsers();
			this.BELLERELApp = new HabOnlineMainteApp(serviceUrl + "/habdatamainteservice.svc", config.AuthenticationType, config.ProxyUse, config.ProxyManual,
                config.ProxyAddress, config.ProxyPort, config.ProxyUID, config.ProxyPWD, config.ProxyCredentialType, username, password,domain);
			
			// Stored so MaintenanceCommand can rebuild the client for each call with the same
			// endpoint.
			this.ServiceURL = serviceUrl + "/habdatamainteservice.svc";
			this.AuthenticationType = config.AuthenticationType;

            DomainTable = new DataTable();
            DomainTable.Columns.Add(new DataColumn("Name", typeof(string)));
            DomainTable.Columns.Add(new DataColumn("value", typeof(string)));

            // Both columns hold the same domain name, one for display and one as the value.
            // AcceptChanges leaves the rows marked unchanged.
            foreach (var domainName in _Context.CreateQuery<FederationAuthenticationWithoutSaml>("/GetDomainNameSV").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'").ToList())
            {
                DomainTable.Rows.Add(domainName.AccountFQDNDomain, domainName.AccountFQDNDomain);
            }
            DomainTable.AcceptChanges();
        }

        #region User Informationに対する基本の処理

        /// <summary>
        /// サービスからユーザー情報を取得します。
        /// </summary>
        /// <returns>ユーザー情報</returns>
        public List<Users> GetUsers()
		{
			// Query options are sent as quoted string literals. ToList runs the request
			// immediately and returns a new list on each call.
			return this._Context.CreateQuery<Users>("/GetAllUsersV422").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'").ToList();
		}

		/// <summary>
		/// ユーザーを取得します。
		/// </summary>
		/// <param name="userId">ユーザーID</param>
		/// <returns>ユーザーの詳細情報</returns>
		public Users GetUser(string userId)
		{
			// Returns null when no user matches and throws when more than one does.
			return this._Context.CreateQuery<Users>("/GetAllUsersV422").AddQueryOption("serviceType", "'0'").AddQueryOption("isMaintenance", "'1'").Where(u => u.UserId == userId).SingleOrDefault();
		}
        #endregion

    }
}
