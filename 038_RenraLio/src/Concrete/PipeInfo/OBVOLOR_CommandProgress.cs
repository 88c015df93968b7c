/*
 * Carries a progress percentage on top of the info fields and converts it to and from the pipe
 * text. GetMessage writes the percentage first. ReadFromProgressMessage resets all fields and then
 * fills in those it finds, so a field absent from the text keeps its default. It also accepts info
 * messages, since both prefixes are removed before parsing.
 */
using System;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;
using RenraLio.Abstract.PipeInfo;
using RenraLio.Infrastructure;
using PrideLor.Exceptions;

namespace RenraLio.Concrete.PipeInfo
{
    /// <summary>
    /// Progress message, for example
    /// "7$OBVOLOR_PROGRESS-&gt;PERCENTAGE:40&amp;COMMAND:&lt;type&gt;&amp;MESSAGE:&lt;text&gt;&lt;--".
    /// </summary>
    public class OBVOLOR_CommandProgress : OBVOLOR_BasePipeInfo, IXEP_CommandProgress
    {
        int m_progressPercentage;

        public OBVOLOR_CommandProgress()
        {
            m_progressPercentage = 0;
        }

        public int ProgressPercentage
        {
            get
            {
                return m_progressPercentage;
            }
            set
            {
                // Accepts 0 through 100 inclusive; -1 or 101 fail the check.
                XEP_Exceptions.CheckBool<ArgumentException>(value < 0 || value > 100);

                m_progressPercentage = value;
            }
        }
       
        public override string GetMessage()
        {
            string msg = 7.ToString();
            msg += OBVOLOR_PipeHelp.c_pipeMessageCodeEnd;
            msg += OBVOLOR_PipeHelp.c_pipeProgressMessage;
            // The attribute order is PERCENTAGE, COMMAND, MESSAGE; the parser matches by name, so
            // order does not matter when reading.
            WriteAtt(ref msg, OBVOLOR_PipeHelp.c_pipePercentageAtt, ProgressPercentage.ToString());
            msg += OBVOLOR_PipeHelp.c_pipeAttDivider;
            WriteAtt(ref msg, OBVOLOR_PipeHelp.c_pipeCommandTypeAtt, CommandType.ToString());
            msg += OBVOLOR_PipeHelp.c_pipeAttDivider;
            WriteAtt(ref msg, OBVOLOR_PipeHelp.c_pipeMessageAtt, Message);
            msg += OBVOLOR_PipeHelp.c_pipeMessageEnd;
            return msg;
        }

        public override void ReadFromProgressMessage(string value)
        {
            var data = (string)value.Clone();

            // Resetting first means a second parse on the same object keeps nothing from the
            // first; the percentage field is set directly, bypassing the setter check.
            this.CommandType = XEP_eAppCommands.Undefined;

            m_progressPercentage = 0;

            Message = string.Empty;

            var msgCodeEndPos = data.IndexOf(OBVOLOR_PipeHelp.c_pipeMessageCodeEnd);

            // Text without a "$" is not parsed, so all fields stay at their defaults.
            if (msgCodeEndPos == -1)
            {
            }
            else
            {
                // Drops the code and the "$". For example, "7$OBVOLOR_PROGRESS->..." keeps
                // "OBVOLOR_PROGRESS->...".
                data = data.Remove(0, msgCodeEndPos + 1);

                // These markers are removed wherever they occur, including inside the MESSAGE
                // text.
                data = data.Replace(OBVOLOR_PipeHelp.c_pipeInfoMessage, string.Empty);

                data = data.Replace(OBVOLOR_PipeHelp.c_pipeProgressMessage, string.Empty);

                data = data.Replace(OBVOLOR_PipeHelp.c_pipeMessageEnd, string.Empty);

                data = data.Replace(OBVOLOR_PipeHelp.c_pipeMessageCodeEnd, string.Empty);

                // Trace: "PERCENTAGE:40&COMMAND:X&MESSAGE:hi" splits into three name:value pieces,
                // and empty pieces from a doubled "&" are dropped.
                string[] atts = data.Split(new[] { OBVOLOR_PipeHelp.c_pipeAttDivider }, StringSplitOptions.RemoveEmptyEntries);

                

                foreach (var att in atts)
                {
                    // A value containing a colon is cut short: "MESSAGE:a:b" splits into three
                    // parts and only "a" is kept. "MESSAGE:" with no value gives one part and is
                    // skipped, leaving Message empty.
                    string[] attName_value = att.Split(new[] { OBVOLOR_PipeHelp.c_pipeAttValue }, StringSplitOptions.RemoveEmptyEntries);

                    if (attName_value.Length < 2)
                    {
                        continue;
                    }

                    // Attribute names other than these three are ignored.
                    if (attName_value[0] == OBVOLOR_PipeHelp.c_pipePercentageAtt)
                    {
                        int value_int = 0;

                        // A non-numeric value leaves the percentage at 0; a parsed number goes
                        // through the setter's range check.
                        if (int.TryParse(attName_value[1], out value_int))
                        {
                            ProgressPercentage = value_int;
                        }
                    }
                    else if (attName_value[0] == OBVOLOR_PipeHelp.c_pipeCommandTypeAtt)
                    {
                        var value_command = XEP_eAppCommands.Undefined;

                        // Enum.TryParse is case-sensitive here and also accepts numeric text; an
                        // unknown name leaves the type at Undefined.
                        if(Enum.TryParse<XEP_eAppCommands>(attName_value[1], out value_command) == true)
                        {
                            this.CommandType = value_command;
                        }


                    }else if (attName_value[0] == OBVOLOR_PipeHelp.c_pipeMessageAtt)
                    {
                        Message = attName_value[1];
                    }
                }
            }
        }

        /// <summary>
        /// Same format as the private helper in the base class, which this class cannot call.
        /// </summary>
        private void WriteAtt(ref string data, string name, string value)
        {
            data += name;
            data += OBVOLOR_PipeHelp.c_pipeAttValue;
            data += value;
        }
    }
}
