/*
 * Checks that on a system reported as unsupported, SecurityDetection lists no antivirus or
 * firewall products and reports the Windows firewall as off.
 */
using PrilaTo;
using Xunit;

namespace Foundation.Tests
{
    public class SecurityDetectionTests
    {
        [Fact]
        public void Without_wmi_and_firewall_com_the_lists_stay_empty_and_firewall_is_off()
        {
            var security = new SecurityDetection();

            Assert.Equal(OSTypes.eUnsupported, OSTypesImpl.GetOSType());
            Assert.Empty(security.Antiviruses);
            Assert.Empty(security.Firewalls);
            Assert.False(security.IsWindowsFirewall);
        }
    }
}
