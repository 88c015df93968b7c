/*
 * Builds BimPlus API connection objects from stored connection settings, using either a user name
 * and password login or an access token login. CreateBimPlusApiConnectionInfo picks the login
 * variant and then copies the file upload and project offset flags onto it.
 * CreateBimPlusApiConnectionForExport calls it and then copies the optional project, division and
 * revision values from the shared settings.
 */
using GarveNor.CodeContracts;

using ModelExchanger.BimPlus.Client.Models;

using DraneNia.Kernel.ModelExchangerExtension.Contracts.BimPlus;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.BimPlus
{
    internal sealed class BimPlusApiConnectionInfoCreator : IBimPlusApiConnectionInfoCreator
    {
        private const string ApplicationId = "YOUR_APPLICATION_ID";

        public BimPlusApiConnectionInfo CreateBimPlusApiConnectionInfo(BimPlusConnectionSetting settings)
        {
            Guard.IsNotNull(settings, nameof(settings));
            // The password variant is built first as the default. It is replaced only when the
            // password is blank and a token is present, so a non-blank password wins even when a
            // token is also set.
            BimPlusApiConnectionInfo creator = CreateForPassword(settings);
            if (string.IsNullOrWhiteSpace(settings.BimPlusPassword) && !string.IsNullOrWhiteSpace(settings.BimPlusAccessToken))
            {
                creator = CreateAccessToken(settings);
            }

            // These flags are set after the variant is chosen, so both variants carry them.
            creator.UseFileUpload = settings.IsAsyncFileUpload;
            creator.UseProjectOffset = settings.ShouldApplyProjectOffset;
            return creator;
        }

        private BimPlusApiConnectionInfo CreateForPassword(BimPlusConnectionSetting settings)
        {
            return new BimPlusApiConnectionInfo(
                settings.BimPlusUserName,
                settings.BimPlusPassword,
                true,
                settings.Shared.BimPlusUrl,
                ApplicationId,
                settings.Shared.BimPlusTeamSlug);
        }

        private BimPlusApiConnectionInfo CreateAccessToken(BimPlusConnectionSetting settings)
        {
            // -- We assume the two hours, do not know
            long expireInSeconds = 2L * 60 * 60;
            // The same lifetime of 7200 seconds (2 * 60 * 60) goes into both expiry arguments,
            // with null between them.
            BimPlusApiConnectionInfo creator = new BimPlusApiConnectionInfo(
                settings.BimPlusAccessToken,
                expireInSeconds,
                null,
                expireInSeconds,
                settings.Shared.BimPlusUrl,
                ApplicationId,
                settings.Shared.BimPlusTeamSlug);
            return creator;
        }

        public BimPlusApiConnectionInfo CreateBimPlusApiConnectionForExport(BimPlusConnectionSetting settings)
        {
            BimPlusApiConnectionInfo creator = CreateBimPlusApiConnectionInfo(settings);
            AdditionalInformation(creator, settings);
            return creator;
        }

        private void AdditionalInformation(BimPlusApiConnectionInfo connection, BimPlusConnectionSetting settings)
        {
            // Each value is copied only when the nullable setting has one; otherwise the
            // connection keeps whatever its constructor gave it.
            if (settings.Shared.ProjectId.HasValue)
            {
                connection.ProjectId = settings.Shared.ProjectId.Value;
            }

            if (settings.Shared.DivisionId.HasValue)
            {
                connection.DivisionId = settings.Shared.DivisionId.Value;
            }

            if (settings.Shared.RevisionNumber.HasValue)
            {
                connection.RevisionNumber = settings.Shared.RevisionNumber.Value;
            }

            // A revision number of -1, whether it came from the settings or was already on the
            // connection, becomes null. For example, RevisionNumber = -1 in the settings ends as
            // null on the connection.
            if (connection.RevisionNumber == -1)
            {
                connection.RevisionNumber = null;
            }
        }
    }
}
