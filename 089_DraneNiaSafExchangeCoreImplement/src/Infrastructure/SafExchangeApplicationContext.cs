/*
 * Application context typed to the SAF input JSON model; the constructor hands the user setting
 * and the input file path unchanged to the base class.
 */
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;

namespace DraneNia.SafExchange.Core.Implementation.Infrastructure
{
    public class SafExchangeApplicationContext : ApplicationContext<SafExchangeInputJsonCore>
    {
        public SafExchangeApplicationContext(SafExchangeInputJsonCore userSetting, string inputFileJsonPath) : base(userSetting, inputFileJsonPath)
        {
        }
    }
}
