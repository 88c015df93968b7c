/*
 * Progress message contract: command type, percentage and text, with parsing from the pipe text
 * form.
 */
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace RenraLio.Abstract.PipeInfo
{
    public interface IXEP_CommandProgress : IXEP_PipeInfo
    {
        void ReadFromProgressMessage(string value);
        XEP_eAppCommands CommandType { get; set; }
        int ProgressPercentage { get; set; }
     
    }
}
