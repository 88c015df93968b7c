/*
 * Queries the BimPlus token information and user endpoints with an access token, using the HTTP
 * client inherited from HttpClientLight. Each query first checks the connection for a blank URL or
 * token and, if either is blank, returns null or an invalid result without sending a request.
 * Otherwise it sets ApiUrl to the connection's URL and the authorization header on the shared
 * client, so both stay set for later calls on the same instance. The NoException variants run the
 * calls through ExecuteInTryCatchAsync. GetUserInformationNoExceptionAsync takes its user id from
 * the token information result.
 */
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

using GarveNor.CodeContracts;

using DraneNia.Kernel.Common.Contracts.Http;
using DraneNia.Kernel.Common.Implementation.Http;
using DraneNia.Kernel.Common.Models.Http;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.BimPlus
{
    internal sealed class BimPlusHttpClientLight : HttpClientLight, IBimPlusHttpClientLight
    {
        public BimPlusHttpClientLight(IHttpClientWrapper client)
            : base(client)
        {
            // This base address is used until a call supplies a connection URL.
            ApiUrl = "https://api-dev.bimplus.net";
        }

        public async Task<BimPlusTokenInformationResponse> GetTokenInformationAsync(BimPlusClientLightConnection clientLightConnection)
        {
            // A null connection is replaced by one with empty values, which fails the blank check
            // and returns null.
            BimPlusClientLightConnection connection = clientLightConnection ?? new BimPlusClientLightConnection(string.Empty, string.Empty);
            if (string.IsNullOrWhiteSpace(connection.ApiUrl) || string.IsNullOrWhiteSpace(connection.AccessToken))
            {
                return null;
            }

            ApiUrl = connection.ApiUrl;

            // Sets the "BimPlus" scheme with the token on the client's default headers, so it
            // applies to every later request on this client until it is replaced.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("BimPlus", connection.AccessToken);
            BimPlusTokenInformationResponse result = await GetAsync<BimPlusTokenInformationResponse>(Authentication(), HttpClientTimeout.Default, CancellationToken.None).ConfigureAwait(false);
            return result;
        }

        public async Task<BimPlusTokenInformationResponse> GetTokenInformationNoExceptionAsync(BimPlusClientLightConnection clientLightConnection)
        {
            BimPlusTokenInformationResponse result = await ExecuteInTryCatchAsync(() =>
                GetTokenInformationAsync(clientLightConnection)).ConfigureAwait(false);
            return result;
        }

        public async Task<bool> IsTokenValidNoExceptionAsync(BimPlusClientLightConnection clientLightConnection)
        {
            BimPlusTokenInformationResponse result = await ExecuteInTryCatchAsync(() =>
                GetTokenInformationAsync(clientLightConnection)).ConfigureAwait(false);
            // Only a non-null response counts as a valid token; blank connection values give null
            // and therefore false.
            return result != null;
        }

        public async Task<BimPlusTokenInformation> GetTokenInformationWithValidityNoExceptionAsync(BimPlusClientLightConnection clientLightConnection)
        {
            BimPlusClientLightConnection connection = clientLightConnection ?? new BimPlusClientLightConnection(string.Empty, string.Empty);
            if (string.IsNullOrWhiteSpace(connection.ApiUrl) || string.IsNullOrWhiteSpace(connection.AccessToken))
            {
                // No request is made here; Response stays unset and IsValid keeps its constructor
                // value.
                return await Task.FromResult(new BimPlusTokenInformation(connection));
            }

            BimPlusTokenInformation result = new BimPlusTokenInformation(connection)
            {
                Response = await GetTokenInformationNoExceptionAsync(clientLightConnection).ConfigureAwait(false)
            };

            if (result.Response == null)
            {
                return result;
            }

            // IsValid becomes true only when ExpiresInSeconds parses and more than 180 seconds
            // remain. For example, "181" gives true and "180" gives false. Text that does not
            // parse leaves IsValid untouched.
            if (double.TryParse(result.Response.ExpiresInSeconds, out double secondsLeft))
            {
                result.IsValid = secondsLeft > 180d;
            }

            return result;
        }

        public async Task<BimPlusUserInformationResponse> GetUserInformationResponseAsync(BimPlusClientLightConnection clientLightConnection, string userId)
        {
            BimPlusClientLightConnection connection = clientLightConnection ?? new BimPlusClientLightConnection(string.Empty, string.Empty);
            if (string.IsNullOrWhiteSpace(connection.ApiUrl) || string.IsNullOrWhiteSpace(connection.AccessToken))
            {
                return null;
            }

            ApiUrl = connection.ApiUrl;

            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("BimPlus", connection.AccessToken);
            // userId goes into the path unchanged, so a null id produces a path ending in
            // "/users/".
            BimPlusUserInformationResponse result = await GetAsync<BimPlusUserInformationResponse>($"{ApiVersion()}/users/{userId}", HttpClientTimeout.Default, CancellationToken.None).ConfigureAwait(false);
            return result;
        }

        public async Task<BimPlusUserInformationResponse> GetUserInformationResponseNoExceptionAsync(BimPlusClientLightConnection clientLightConnection, string userId)
        {
            BimPlusUserInformationResponse result = await ExecuteInTryCatchAsync(() =>
                GetUserInformationResponseAsync(clientLightConnection, userId)).ConfigureAwait(false);
            return result;
        }

        public async Task<BimPlusUserInformation> GetUserInformationNoExceptionAsync(BimPlusTokenInformation tokenInformation)
        {
            Guard.IsNotNull(tokenInformation, nameof(tokenInformation));
            // The null-conditional access lets a null Connection take the same blank path as empty
            // values.
            if (string.IsNullOrWhiteSpace(tokenInformation.Connection?.ApiUrl) || string.IsNullOrWhiteSpace(tokenInformation.Connection?.AccessToken))
            {
                return await Task.FromResult(new BimPlusUserInformation(tokenInformation.Connection));
            }

            BimPlusUserInformation result = new BimPlusUserInformation(tokenInformation.Connection)
            {
                Response = await GetUserInformationResponseNoExceptionAsync(tokenInformation.Connection, tokenInformation.Response?.UserId).ConfigureAwait(false)
            };

            // The user information counts as valid exactly when a response came back.
            result.IsValid = result.Response != null;
            return result;
        }
    }
}
