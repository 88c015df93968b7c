/*
 * Tracks BimPlus sign-in for the application and routes the user between the authentication,
 * export and import views. The BimPlus connection setting is never stored here; every member reads
 * it again through the getter given to InitializeContext, so InitializeContext must run before any
 * of them. AuthenticateFromSettingAsync signs in with that setting, then writes the token, its
 * expiry and the user name back into it. Any failure logs out and shows the authentication view.
 * IsAuthenticated is the shared state: the constructor hands it to the navigation wrapper as a
 * callback, which uses it to allow or redirect each navigation.
 */
using System;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using ModelExchanger.BimPlus.Client.Contracts;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.BimExchange.Core.Models.AppInOut;
using System.Collections.Generic;
using DraneNia.BimExchange.Core.Models.ViewModel.Authentication;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Import;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Authentication;

namespace DraneNia.BimExchange.Core.Implementation.Authentication
{
    internal sealed class BimExchangeAuthenticationService : IBimExchangeAuthenticationService
    {
        #region Constructors
        public BimExchangeAuthenticationService(IIocAdapter<IProxyServiceBimPlus<IBimPlusClient>> bimPlusClient,
                                                IIocAdapter<IBimPlusApiConnectionInfoCreator> connectionCreator, 
                                                IIocAdapter<IBimPlusLinkMaker> bimPlusLinkMaker, 
                                                IBimExchangeNavigation navigationService, 
                                                IIocAdapter<IBimPlusHttpClientLight> bimPlusHttpClientLight)
        {
            Navigation = navigationService.IsNotNull("navigationService");
            // The callback reads IsAuthenticated each time it runs, so the wrapper always sees the
            // current sign-in state, not the value from construction.
            Navigation.SetIsAuthenticatedCrossTokenCallBack(() => IsAuthenticated);
            // The proxy service is kept, and the BimPlusClient property asks it for the client
            // again on each access.
            this.bimPlusClient = bimPlusClient.IsNotNull("bimPlusClient").GetServiceProxy();
            this.connectionCreator = connectionCreator.IsNotNull("connectionCreator").GetServiceProxy();
            this.bimPlusLinkMaker = bimPlusLinkMaker.IsNotNull("bimPlusLinkMaker").GetServiceProxy();            
            this.bimPlusHttpClientLight = bimPlusHttpClientLight.IsNotNull("bimPlusHttpClientLight").GetServiceProxy();
        }
        #endregion

        #region Methods
        public void InitializeContext(Func<BimPlusConnectionSetting> getter)
        {
            bimPlusConnectionSettingGetter = getter.IsNotNull("getter");
            // Called once here only to check straight away that the getter yields a setting; the
            // result is discarded.
            GetSettingProxy();
        }
        #endregion

        #region IBimExchangeAuthenticationService
        private BimPlusConnectionSetting GetSettingProxy()
        {
            var connectionSetting = bimPlusConnectionSettingGetter.IsNotNull("bimPlusConnectionSettingGetter")();
            return connectionSetting.IsNotNull("BimPlusConnectionSetting from getter can not be null !");
        }   
        public string AuthenticateStatus { get; private set; } = "Not authenticated";
        public IBimExchangeNavigation Navigation { get; }
        public IList<string> AvailableApiUrls => bimPlusLinkMaker.AvailableApiUrls;
        public IBimPlusClient BimPlusClient => bimPlusClient.GetServiceProxy();
        public bool IsAuthenticated { get; private set; }
        public string GetBimPlusLink()
        {
            return bimPlusLinkMaker.GetBimPlusLink(GetSettingProxy());
        }
        public async Task AuthenticateFromSettingAsync()
        {
            try
            {
                PrepareAuthenticateFromSetting();
                // The connection info is built from the setting as it is at this moment, so edits
                // made before the call are used.
                await BimPlusClient.AuthenticateAsync(connectionCreator.CreateBimPlusApiConnectionInfo(GetSettingProxy())).ConfigureAwait(false);
                // The teams result is not kept. An exception from this call still goes to the
                // catch, so sign-in only counts as done once this call succeeds.
                await BimPlusClient.GetTeamsAsync().ConfigureAwait(false);
                await FinishAuthenticateFromSettingAsync().ConfigureAwait(false);
            }
            catch(Exception exc)
            {
                await OnAuthenticateExceptionAsync(exc);
            }            
        }
        private async Task OnAuthenticateExceptionAsync(Exception onException)
        {
            // A null exception leaves an empty status rather than a null one.
            AuthenticateStatus = onException?.Message ?? "";
            IsAuthenticated = false;
            // LogOutAsync also opens the authentication view. An exception thrown during the
            // log-out is not caught here and reaches the caller.
            await LogOutAsync();
        }
        private void PrepareAuthenticateFromSetting()
        {
            IsAuthenticated = false;
            AuthenticateStatus = "Working on that ...";
        }
        private async Task FinishAuthenticateFromSettingAsync()
        {
            var bimPlusSetting = GetSettingProxy();
            bimPlusSetting.ResetTokenHelp();
            
            bimPlusSetting.BimPlusAccessToken = BimPlusClient.AccessToken;
            // A sign-in ends an earlier log-out, which would otherwise send the user back to sign-in.
            bimPlusSetting.IsLogOut = false;

            var accessTokenInfo = await GetAccessTokenInformationAsync().ConfigureAwait(false);
            // The expiry is counted from local time. For example, "3600" gives now plus one hour.
            // A missing or unparsable value leaves the expiry unset by this method.
            if (double.TryParse(accessTokenInfo?.Response?.ExpiresInSeconds, out double nbrSecond))
                bimPlusSetting.BimPlusAccessTokenExpiresOn = DateTime.Now.AddSeconds(nbrSecond);

            // The user name is written only when the token is valid and a full name came back;
            // otherwise this method leaves the name alone.
            if(accessTokenInfo?.IsValid == true)
            {
                var userInformation = await GetUserInformationAsync(accessTokenInfo).ConfigureAwait(false);
                if(userInformation != null)
                {
                    if (userInformation.Response?.FullName != null)
                        bimPlusSetting.BimPlusUserName = userInformation.Response.FullName;
                }                
            }
            // Reached once sign-in and the teams call have succeeded, even if the
            // token-information or user-information lookups returned nothing.
            IsAuthenticated = true; 
            AuthenticateStatus = "OK";
        }
        private async Task<BimPlusUserInformation> GetUserInformationAsync(BimPlusTokenInformation tokenInformation)
        {
            var userInformation = await bimPlusHttpClientLight.GetUserInformationNoExceptionAsync(tokenInformation).ConfigureAwait(false);
            return userInformation;
        }
        public async Task LogOutAsync()
        {
            await LogOutNoNavigationAsync();
            // The IsLogOut context lets BimExchangeNavigation pass this request through, even
            // though IsAuthenticated is now false.
            await Navigation.Navigate<BimExchangeAuthenticationViewModel, BimExchangeAuthenticationViewModelContext>(new BimExchangeAuthenticationViewModelContext() { IsLogOut = true });
        }
        public async Task LogOutNoNavigationAsync()
        {
            // The flags are reset only after the client log-out returns, so a throwing log-out
            // leaves them as they were.
            await BimPlusClient.LogOutAsync();
            IsAuthenticated = false;
            AuthenticateStatus = "Not authenticated";
        }
        public async Task NavigateToApplicationBimModeAsync(ApplicationBimMode bimMode)
        {
            var bimPlusSetting = GetSettingProxy();

            // Either flag sends the user to sign-in without the network token check, because the
            // || short-circuits before IsAccessTokenValidAsync.
            bool isMustRegisterAgain = bimPlusSetting.IsLogOut || bimPlusSetting.IsReLogin;

            if (isMustRegisterAgain || !(await IsAccessTokenValidAsync()))
            {
                // Navigation goes through the wrapper, so the authentication check applies to this
                // call too.
                await Navigation.Navigate<BimExchangeAuthenticationViewModel>();
                return;
            }
            await DoNavigationAsync(bimMode);
        }
        private async Task DoNavigationAsync(ApplicationBimMode bimMode)
        {
            // ImportCreate and ImportModify share one import view; any other mode throws
            // NotImplementedException.
            switch (bimMode)
            {
                case ApplicationBimMode.Export:
                    {
                        await Navigation.Navigate<BimPlusExportComposedViewModel>();
                        return;
                    }
                case ApplicationBimMode.ImportCreate:
                case ApplicationBimMode.ImportModify:
                    {
                        await Navigation.Navigate<BimPlusImportComposedViewModel>();
                        return;
                    }
                default:
                    {
                        throw new NotImplementedException();
                    }
            }
        }
        public async Task<bool> IsAccessTokenValidAsync()
        {
            var bimPlusSetting = GetSettingProxy();            

            // When the user setting may not be remembered, the token counts as invalid and no
            // request is made.
            if (!bimPlusSetting.CanRememberUserSetting)
                return await Task.FromResult(false);

            var tokenInformation = await GetAccessTokenInformationAsync().ConfigureAwait(false);
            return tokenInformation.IsValid;
        }
        public async Task<BimPlusTokenInformation> GetAccessTokenInformationAsync()
        {
            var bimPlusSetting = GetSettingProxy();
            // Sends the URL from the shared part of the setting together with the stored access
            // token; a null setting part gives a null value here.
            var tokenInformation = await bimPlusHttpClientLight.GetTokenInformationWithValidityNoExceptionAsync(new BimPlusClientLightConnection(bimPlusSetting?.Shared?.BimPlusUrl, bimPlusSetting?.BimPlusAccessToken)).ConfigureAwait(false);
            return tokenInformation;
        }
        /// <summary>
        /// True only when a login or a user name is present, and the password and the shared URL
        /// are both non-blank. For example, a blank login with a name, password and URL set gives
        /// true.
        /// </summary>
        public bool CanAuthenticateForPassword()
        {
            var bimPlusSetting = GetSettingProxy();

            if (string.IsNullOrWhiteSpace(bimPlusSetting.BimPlusUserLogin) && string.IsNullOrWhiteSpace(bimPlusSetting.BimPlusUserName))
                return false;
            if (string.IsNullOrWhiteSpace(bimPlusSetting.BimPlusPassword) || string.IsNullOrWhiteSpace(bimPlusSetting.Shared?.BimPlusUrl))
                return false;

            return true;
        }
        #endregion
        #region Fields
        private readonly IProxyServiceBimPlus<IBimPlusClient> bimPlusClient;
        private readonly IBimPlusApiConnectionInfoCreator connectionCreator;
        private readonly IBimPlusLinkMaker bimPlusLinkMaker;
        private readonly IBimPlusHttpClientLight bimPlusHttpClientLight;
        /// <summary>
        /// Null until InitializeContext sets it.
        /// </summary>
        private Func<BimPlusConnectionSetting> bimPlusConnectionSettingGetter;
        #endregion
    }
}
