/*
 * Names the message strings the calculator accepts as commands. s_Commands gathers all six
 * constants into one array in the order kill, pipe closed, brief, standard, detailed and report
 * info.
 */
namespace XEP_AddDataCalculator.Infrastructure
{
  public static class XEP_AppCommandsNames
  {
    public const string c_reporInfo = "XEP_ADDDATACALULATOR_MSG_REPORT_INFO";
    public const string c_killServer = "XEP_ADDDATACALULATOR_MSG_KILL";
    public const string c_pipeClosed = "";
    public const string c_calculateBrief = "XEP_ADDDATACALULATOR_MSG_CALCULATE_BRIEF";
    public const string c_calculateStandard = "XEP_ADDDATACALULATOR_MSG_CALCULATE_STANDARD";
    public const string c_calculateDetailed = "XEP_ADDDATACALULATOR_MSG_CALCULATE_DETAILED";

    public static string[] s_Commands
    = new[]
      {
        c_killServer
      , c_pipeClosed
      , c_calculateBrief
      , c_calculateStandard
      , c_calculateDetailed
      , c_reporInfo
      };
  }
}
