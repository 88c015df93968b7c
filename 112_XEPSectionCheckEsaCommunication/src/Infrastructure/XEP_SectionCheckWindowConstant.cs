/*
 * Position and size values for the communication window. Prepare sets them and AttachWindow checks
 * them.
 */
namespace XEP_SectionCheckEsaCommunication.Infrastructure
{
    public static class XEP_SectionCheckWindowConstant
    {
        public const int c_childWindowPrestart = -50;
        public const int c_childWindowTop = 10;
        public const int c_childWindowLeft = 10;
        public const int c_childWindowHeight = 0;
        public const int c_childWindowWidth = 0;
    }
}
