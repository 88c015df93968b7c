/*
 * Info message contract: a command type plus text, built through GetMessage and parsed from pipe
 * text.
 */
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace RenraLio.Abstract.PipeInfo
{
    public interface IXEP_BasePipeInfo : IXEP_PipeInfo
    {
        XEP_eAppCommands CommandType { get; set; }
        void ReadFromProgressMessage(string value);
       
    }
}
