using Microsoft.Exchange.WebServices.Data;
using Microsoft.Identity.Client;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace vsoftware_comman_api
{
    /// <summary>
    /// The sign-in to Exchange Online: the account, its token and the service built with it. One
    /// public client application is kept, so that its token cache lasts between calls.
    /// </summary>
    public class AccessParameters
    {
        static readonly string[] scopes = { "https://outlook.office365.com/EWS.AccessAsUser.All" };
        IPublicClientApplication client;

        public string _login_type { get; set; }
        public bool _delete_action { get; set; }
        public string user_name { get; set; }
        public string password { get; set; }
        public string enterprise_client_id { get; set; }
        public string enterprise_tenant_id { get; set; }
        public string Tenant_type { get; set; }
        public IMsalHttpClientFactory http_client_factory { get; set; }
        public AuthenticationResult authResult { get; set; }
        public DateTimeOffset session_expire_time { get; set; }
        public string currentmailbox { get; set; }
        public ExchangeService exservices { get; set; }

        IPublicClientApplication Client
        {
            get
            {
                if (client == null)
                {
                    var builder = PublicClientApplicationBuilder.Create(enterprise_client_id)
                        .WithAuthority(AzureCloudInstance.AzurePublic, "common", true);
                    if (http_client_factory != null)
                        builder = builder.WithHttpClientFactory(http_client_factory);
                    client = builder.Build();
                }
                return client;
            }
        }

        /// <summary>
        /// Signs in with the user name and password.
        /// </summary>
        public async Task<AuthenticationResult> GetAccessToken(AccessParameters p)
        {
            return p.SignedIn(await p.Client.AcquireTokenByUsernamePassword(scopes, p.user_name, p.password).ExecuteAsync());
        }

        /// <summary>
        /// Renews the token of the given result's account, or of the cached account where the result
        /// is null; signs in where there is no account yet.
        /// </summary>
        public async Task<AuthenticationResult> RefreshAccessToken(AuthenticationResult authResult, AccessParameters p)
        {
            IAccount account = authResult?.Account ?? (await p.Client.GetAccountsAsync()).FirstOrDefault();
            if (account == null)
                return await GetAccessToken(p);
            return p.SignedIn(await p.Client.AcquireTokenSilent(scopes, account).WithForceRefresh(true).ExecuteAsync());
        }

        AuthenticationResult SignedIn(AuthenticationResult result)
        {
            session_expire_time = result.ExpiresOn;
            currentmailbox = result.Account.Username;
            return result;
        }
    }
}
