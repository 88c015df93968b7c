// Stand-in for the licence and activation server of the product and its SOAP client library (SoapMan.SoapHandler,
// TORTETRACloudProtection.ErrorCodeValue, ActivationServer.eActionType). The licence server cannot be had, so this
// stand-in refuses every request: credentials are refused, no echo comes back, a confirmation or a clean-up is
// refused. It calls no server.
using System;

namespace ActivationServer
{
    public enum eActionType
    {
        Activate = 0,
        Deactivate = 1
    }
}

namespace TORTETRACloudProtection
{
    public enum ErrorCode
    {
        Ok = 0,
        Refused = 1
    }

    public class ErrorCodeValue
    {
        public ErrorCode ErrorCode { get; set; }
    }
}

namespace SoapMan
{
    public class SoapHandler
    {
        public string ServiceUrl { get; private set; }

        public void SetServiceUrl(string url) => ServiceUrl = url;

        public TORTETRACloudProtection.ErrorCodeValue VerifyCredentials(string account, string data) =>
            new TORTETRACloudProtection.ErrorCodeValue { ErrorCode = TORTETRACloudProtection.ErrorCode.Refused };

        public bool SendEcho() => false;

        public void Confirm(string fulfillId, bool succeed, ActivationServer.eActionType action) =>
            throw new InvalidOperationException("The licence server refuses the confirmation of " + fulfillId + ".");

        public bool CleanUpLicense(string hostId) => false;
    }
}
