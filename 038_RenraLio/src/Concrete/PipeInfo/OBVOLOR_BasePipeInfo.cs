/*
 * Builds the info-type pipe message from a command type and free text; the progress subclass
 * reuses these properties and overrides both the builder and the parser.
 */
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;
using RenraLio.Abstract.PipeInfo;
using RenraLio.Infrastructure;
using PrideLor.Exceptions;

namespace RenraLio.Concrete.PipeInfo
{
    /// <summary>
    /// Info message, for example
    /// "6$OBVOLOR_INFO-&gt;COMMAND:&lt;type&gt;&amp;MESSAGE:&lt;text&gt;&lt;--".
    /// </summary>
    public class OBVOLOR_BasePipeInfo : IXEP_BasePipeInfo
    {
        public OBVOLOR_BasePipeInfo()
        {
            // These defaults produce "COMMAND:Undefined" and an empty MESSAGE value until they are
            // set.
            this.CommandType = XEP_eAppCommands.Undefined;
            Message = string.Empty;
        }


        public XEP_eAppCommands CommandType
        {
            get;
            set;

        }


        public string Message
        {
            get;
            set;
        }


        public virtual string GetMessage()
        {
            // The leading code 6 and the info prefix set this apart from the progress message,
            // which starts with 7 and its own prefix.
            string msg = 6.ToString();
            msg += OBVOLOR_PipeHelp.c_pipeMessageCodeEnd;
            msg += OBVOLOR_PipeHelp.c_pipeInfoMessage;
            WriteAtt(ref msg, OBVOLOR_PipeHelp.c_pipeCommandTypeAtt, CommandType.ToString());
            msg += OBVOLOR_PipeHelp.c_pipeAttDivider;
            WriteAtt(ref msg, OBVOLOR_PipeHelp.c_pipeMessageAtt, Message);
            msg += OBVOLOR_PipeHelp.c_pipeMessageEnd;
            return msg;
        }



        public virtual void ReadFromProgressMessage(string value)
        {
          

        }



        /// <summary>
        /// Writes the name, a colon and the value with no escaping, so a colon or "&amp;" in the
        /// value changes how the parser splits it.
        /// </summary>
        private void WriteAtt(ref string data, string name, string value)
        {
            data += name;
            data += OBVOLOR_PipeHelp.c_pipeAttValue;
            data += value;
        }
    }
}
