/*
 * The tests call the SOAP manager functions of the licence module, aliased as Licence, through
 * pointers to an ISoapManager value on the stack. The manager is initialised, given a service
 * address, queried, and then released.
 */
extern alias TortaRia;

using Xunit;
using ISoapManager = TortaRia::ISoapManager;
using Licence = TortaRia::Module1;

namespace OpenApi.Tests
{
    /// <summary>
    /// 050's licence calls reach the licence server through its client library; the server's stand-in refuses every
    /// licence, and the licence check stays in force.
    /// </summary>
    public class LicenceTests
    {
        [Fact]
        public unsafe void LicenceServerRefusesTheCredentials()
        {
            var manager = default(ISoapManager);
            Licence.InitializeSoapManager(&manager);
            // fixed pins the strings, so their char pointers stay valid for the calls inside the
            // block.
            fixed (char* url = "http://127.0.0.1:1/licence", login = "engineer", password = "secret", host = "HOST-1")
            {
                Assert.True(Licence.SetServiceUrl(&manager, url));
                // Once the credentials are refused, both the echo request and the licence clean-up
                // are expected to fail.
                Assert.Equal(ISoapManager.eServerErrorCode.eLicenseRefused, Licence.VerifyLicenseCredentials(&manager, login, password));
                Assert.False(Licence.SendEchoRequest(&manager));
                Assert.False(Licence.CleanUpLicense(&manager, host));
            }

            Licence.ReleaseSoapManager(&manager);
        }

        [Fact]
        public void AnswerTheManagerDoesNotKnowIsACommunicationError()
        {
            // In System.DayOfWeek, Sunday has the underlying value 0 and Friday has 5; the test
            // expects 0 to map to eOk and 5 to eCommunicationError.
            Assert.Equal(ISoapManager.eServerErrorCode.eOk, Licence.ConvertErrorCode(System.DayOfWeek.Sunday));
            Assert.Equal(ISoapManager.eServerErrorCode.eCommunicationError, Licence.ConvertErrorCode(System.DayOfWeek.Friday));
        }
    }
}
