/*
 * Carries one solver event: about a dozen numeric fields plus two text messages, passed through
 * EventArgs. An instance can be filled from separate values, by copying another instance, or from
 * a native DATA_EVENT struct. In the struct case the constructor first checks an alignment
 * sentinel. It then decodes only those fixed 1024-byte message buffers that the event type calls
 * for, and passes everything to Init. MessageTo goes the other way and writes Message1 back into
 * the struct's buffer. ToJson fills a single-quoted text template by replacing $Name$ placeholders
 * with the current field values.
 */
using System;
using System.Linq;
using System.Text;

namespace Solver
{
    public class LibEventSolverApiArgs : EventArgs
    {
        public int Type;
        public int Short1;
        public int Short2;
        public int Short3;
        public Int64 Long1;
        public Int64 Long2;
        public int Cancel;
        public int Status;
        public int MessageId;
        public double Value;
        public double PercentForce;
        /// <summary>
        /// When built from DATA_EVENT, the two lengths are the character counts of the decoded
        /// strings, not the struct's own length fields, so an event type without messages gives 0
        /// and 0.
        /// </summary>
        public int Message1Length;
        public int Message2Length;
        public string Message1;
        public string Message2;

        public LibEventSolverApiArgs()
        {
        }

        public LibEventSolverApiArgs(int p_Type,
                                  int p_Short1,
                                  int p_Short2,
                                  int p_Short3,
                                  Int64 p_Long1,
                                  Int64 p_Long2,
                                  int p_Cancel,
                                  int p_Status,
                                  int p_MessageId,
                                  double p_Value,
                                  double p_PercentForce,
                                  int p_Message1Length,
                                  int p_Message2Length,
                                  string p_Message1,
                                  string p_Message2)
        {
            Init(p_Type,
                 p_Short1,
                 p_Short2,
                 p_Short3,
                 p_Long1,
                 p_Long2,
                 p_Cancel,
                 p_Status,
                 p_MessageId,
                 p_Value,
                 p_PercentForce,
                 p_Message1Length,
                 p_Message2Length,
                 p_Message1,
                 p_Message2);
        }
        /// <summary>
        /// Both Message1 and Message2 must be non-null, because the final replacements call
        /// ToString on them; the parameterless constructor leaves them null. The template is built
        /// first with Environment.NewLine between entries, and all placeholders are substituted in
        /// one chain at the end.
        /// </summary>
        public String ToJson()
        {
            StringBuilder sb = new StringBuilder(1024);
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"{");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"  'send_message':");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"  {");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'guid':'$guid$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Event':'$Event$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Type':'$Type$',");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Short1':'$Short1$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Short2':'$Short2$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Short3':'$Short3$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Long1':'$Long1$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Long2':'$Long2$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Cancel':'$Cancel$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Status':'$Status$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'MessageId':'$MessageId$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Value':'$Value$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'PercentForce':'$PercentForce$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Message1Length':'$Message1Length$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Message2Length':'$Message2Length$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Message1':'$Message1$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"    'Message2':'$Message2$', ");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"  }");
            sb.Append(Environment.NewLine.ToString());
            sb.Append(@"}");
            sb.Append(Environment.NewLine.ToString());
            // $Event$ gets the eEVENT member name for Type; when Type matches no member,
            // Enum.ToString returns the digits, so the Event and Type entries then show the same
            // number.
            return sb.Replace("$Event$", ((eEVENT)Type).ToString()).
                      Replace("$Type$", Type.ToString()).
                      Replace("$Short1$", Short1.ToString()).
                      Replace("$Short2$", Short2.ToString()).
                      Replace("$Short3$", Short3.ToString()).
                      Replace("$Long1$", Long1.ToString()).
                      Replace("$Long2$", Long2.ToString()).
                      Replace("$Cancel$", Cancel.ToString()).
                      Replace("$Status$", Status.ToString()).
                      Replace("$MessageId$", MessageId.ToString()).
                      Replace("$Value$", Value.ToString()).
                      Replace("$PercentForce$", PercentForce.ToString()).
                      Replace("$Message1Length$", Message1Length.ToString()).
                      Replace("$Message2Length$", Message2Length.ToString()).
                      Replace("$Message1$", Message1.ToString()).
                      Replace("$Message2$", Message2.ToString()).ToString();
        }
        /// <summary>
        /// Assigns every field straight from its argument, strings included as given, null too;
        /// both non-default constructors end here.
        /// </summary>
        public void Init(int p_Type,
                                  int p_Short1,
                                  int p_Short2,
                                  int p_Short3,
                                  Int64 p_Long1,
                                  Int64 p_Long2,
                                  int p_Cancel,
                                  int p_Status,
                                  int p_MessageId,
                                  double p_Value,
                                  double p_PercentForce,
                                  int p_Message1Length,
                                  int p_Message2Length,
                                  string p_Message1,
                                  string p_Message2)
        {
            Type = p_Type;
            Short1 = p_Short1;
            Short2 = p_Short2;
            Short3 = p_Short3;
            Long1 = p_Long1;
            Long2 = p_Long2;
            Cancel = p_Cancel;
            Status = p_Status;
            MessageId = p_MessageId;
            Value = p_Value;
            PercentForce = p_PercentForce;
            Message1Length = p_Message1Length;
            Message2Length = p_Message2Length;
            Message1 = p_Message1;
            Message2 = p_Message2;
        }
        /// <summary>
        /// Copies all fields from another instance; the two message strings become shared
        /// references, which is harmless because strings are immutable.
        /// </summary>
        public void Init(LibEventSolverApiArgs args)
        {
            Type = args.Type;
            Short1 = args.Short1;
            Short2 = args.Short2;
            Short3 = args.Short3;
            Long1 = args.Long1;
            Long2 = args.Long2;
            Cancel = args.Cancel;
            Status = args.Status;
            MessageId = args.MessageId;
            Value = args.Value;
            PercentForce = args.PercentForce;
            Message1Length = args.Message1Length;
            Message2Length = args.Message2Length;
            Message1 = args.Message1;
            Message2 = args.Message2;
        }

        /// <summary>
        /// Builds the event from the native struct passed by reference; lang selects the text
        /// encoding that LibMyConvert uses when turning the message bytes into strings.
        /// </summary>
        public unsafe LibEventSolverApiArgs(eLang lang, ref DATA_EVENT data_event)
        {
            string m1 = "";
            string m2 = "";

            // CheckAlignment must hold all bits set (UInt64.MaxValue); any other value means the
            // managed and native layouts of DATA_EVENT disagree, so construction stops with an
            // ApplicationException before any field is read.
            if (data_event.CheckAlignment != UInt64.MaxValue)
            {
                throw new ApplicationException("Check the alignment of data structures.");
            }

            // Event types not listed below decode no text, so m1 and m2 stay empty strings.
            eEVENT eev = (eEVENT)data_event.Type;
            switch (eev)
            {
                case eEVENT.eSetText:
                case eEVENT.eShowErrWarn:
                case eEVENT.eSetNumberToText:
                case eEVENT.eWriteTextToLOG:
                    // Message1 is a fixed-size buffer inside the struct, so a fixed statement is
                    // needed to get a byte pointer to it; 1024 is the buffer size handed to the
                    // converter.
                    fixed (byte* pb = data_event.Message1)
                    {
                        m1 = LibMyConvert.FixedByteArrayToString(lang, pb, 1024);
                    }
                    break;
                case eEVENT.eSM_Error:
                    fixed (byte* pb = data_event.Message1)
                    {
                        // For eSM_Error every 'D' character in the decoded text is replaced by 'E'
                        // before it is stored.
                        m1 = LibMyConvert.FixedByteArrayToString(lang, pb, 1024).Replace('D', 'E'); ;
                    }
                    break;
                case eEVENT.eSetInfoLine:
                case eEVENT.eShowDimErr:
                case eEVENT.eShowErrorYesNo:
                case eEVENT.eShowMsg:
                    fixed (byte* pb = data_event.Message1)
                    {
                        m1 = LibMyConvert.FixedByteArrayToString(lang, pb, 1024);
                    }
                    // These four event types use both buffers, so Message2 is decoded the same way
                    // as Message1.
                    fixed (byte* pb = data_event.Message2)
                    {
                        m2 = LibMyConvert.FixedByteArrayToString(lang, pb, 1024);
                    }
                    break;
            }

        // The numeric fields are copied unchanged from the struct, while the lengths come from the
        // strings decoded above.
        Init(data_event.Type,
             data_event.Short1,
             data_event.Short2,
             data_event.Short3,
             data_event.Long1,
             data_event.Long2,
             data_event.Cancel,
             data_event.Status,
             data_event.MessageId,
             data_event.Value,
             data_event.PercentForce,
             m1.Length,
             m2.Length,
             m1,
             m2);
        }
        /// <summary>
        /// Encodes Message1 into the struct's 1024-byte Message1 buffer and reports the written
        /// length through data_event.Message1Length; Message2 is not written back.
        /// </summary>
        public unsafe void MessageTo(eLang lang, ref DATA_EVENT data_event)
        {
            fixed (byte* pMessageTo = data_event.Message1)
            {
                LibMyConvert.StringToFixedByteArray(lang, this.Message1, 1024, pMessageTo, out data_event.Message1Length);
            }
        }
    }
}
