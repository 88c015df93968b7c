/*
 * Carries one solver API event as plain public fields, filled from explicit values, from another
 * instance or from a DATA_EVENT struct whose messages arrive as fixed byte buffers. The DATA_EVENT
 * constructor checks an alignment marker, decodes the 1024-byte message buffers only for event
 * types that carry text, and records the decoded string lengths. Every construction path ends in
 * Init, which sets all fields. ToJson renders the fields into a placeholder template, and
 * MessageTo writes Message1 back into a DATA_EVENT buffer.
 */
using System;
using System.Text;
using Solver;

namespace SolverM.Worker
{
    /// <summary>
    /// Fields are public and mutable, so a holder can change an event after it is built; each Init
    /// overload overwrites all fifteen fields at once.
    /// </summary>
    public class LibEventSolverApiArgs : EventArgs
    {
        /// <summary>
        /// ToJson also casts this code to eEVENT to get the name written under 'Event'.
        /// </summary>
        public int Type;                //Typ události
        public int Short1;
        public int Short2;
        public int Short3;
        public long Long1;
        public long Long2;
        public int Cancel;
        public int Status;
        public int MessageId;
        public double Value;
        public double PercentForce;
        /// <summary>
        /// When built from DATA_EVENT, this and Message2Length are the character counts of the
        /// decoded strings, not byte counts, and are 0 for types that carry no text.
        /// </summary>
        public int Message1Length;
        public int Message2Length;
        public string Message1;
        public string Message2;



        // Create a new solver api event
        public LibEventSolverApiArgs()
        {
        }

        /// <summary>
        /// Forwards every value to Init so the field assignments live in one place.
        /// </summary>
        public LibEventSolverApiArgs(
             Int32 p_Type
            , Int32 p_Short1                    // Create a new solver api event
            , Int32 p_Short2
            , Int32 p_Short3
            , Int64 p_Long1
            , Int64 p_Long2
            , Int32 p_Cancel
            , Int32 p_Status
            , Int32 p_MessageId
            , Double p_Value
            , Double p_PercentForce
            , Int32 p_Message1Length
            , Int32 p_Message2Length
            , string    p_Message1
            , string    p_Message2
            )
        {
            Init(p_Type , p_Short1 , p_Short2 , p_Short3            // Create a new solver api event
            , p_Long1 , p_Long2 , p_Cancel , p_Status , p_MessageId
            , p_Value , p_PercentForce
            , p_Message1Length , p_Message2Length , p_Message1 , p_Message2);
        }


        /// <summary>
        /// Builds a fixed template with one $Name$ placeholder per field, with lines separated by
        /// Environment.NewLine, then substitutes the values. The $guid$ placeholder is not among
        /// the replacements, so it stays in the returned text for the caller to fill. Numbers use
        /// the current culture's ToString, so Value 1.5 may come out as "1,5" under a culture with
        /// a decimal comma.
        /// </summary>
        public string ToJson()
        {
            StringBuilder v_Sb = new StringBuilder(1024);
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("{");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("  'send_message':");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("  {");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'guid':'$guid$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Event':'$Event$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Type':'$Type$',");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Short1':'$Short1$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Short2':'$Short2$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Short3':'$Short3$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Long1':'$Long1$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Long2':'$Long2$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Cancel':'$Cancel$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Status':'$Status$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'MessageId':'$MessageId$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Value':'$Value$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'PercentForce':'$PercentForce$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Message1Length':'$Message1Length$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Message2Length':'$Message2Length$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Message1':'$Message1$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("    'Message2':'$Message2$', ");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("  }");
            v_Sb.Append(Environment.NewLine.ToString());
            v_Sb.Append("}");
            v_Sb.Append(Environment.NewLine.ToString());

            // Message1 and Message2 must be non-null here, because calling ToString on them throws
            // otherwise. The parameterless constructor leaves both null. $Message1$ cannot match
            // inside $Message1Length$, because the character after "Message1" differs.
            return v_Sb.Replace("$Event$"         , ((eEVENT)Type).ToString())
                       .Replace("$Type$"          , Type.ToString())
                       .Replace("$Short1$"        , Short1.ToString())
                       .Replace("$Short2$"        , Short2.ToString())
                       .Replace("$Short3$"        , Short3.ToString())
                       .Replace("$Long1$"         , Long1.ToString())
                       .Replace("$Long2$"         , Long2.ToString())
                       .Replace("$Cancel$"        , Cancel.ToString())
                       .Replace("$Status$"        , Status.ToString())
                       .Replace("$MessageId$"     , MessageId.ToString())
                       .Replace("$Value$"         , Value.ToString())
                       .Replace("$PercentForce$"  , PercentForce.ToString())
                       .Replace("$Message1Length$", Message1Length.ToString())
                       .Replace("$Message2Length$", Message2Length.ToString())
                       .Replace("$Message1$"      , EscapeText(Message1.ToString()))
                       .Replace("$Message2$"      , EscapeText(Message2.ToString()))
                       .ToString();
        }


        // Escapes backslashes and both quotes so the text stays inside its quoted value; a single
        // quote is written as \u0027, which the later swap of ' for " leaves alone
        private static string EscapeText(string p_Text)
        {
            // Backslashes must be doubled first. For the input a"b the result is a\"b. If the
            // quote were escaped first, its new backslash would be doubled again, giving a\\"b.
            return p_Text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\u0027");
        }


        /// <summary>
        /// Lengths are stored as passed and not recomputed from the strings, so the caller keeps
        /// them consistent.
        /// </summary>
        public void Init(
             Int32 p_Type
            , Int32 p_Short1                    // Create a new solver api event
            , Int32 p_Short2
            , Int32 p_Short3
            , Int64 p_Long1
            , Int64 p_Long2
            , Int32 p_Cancel
            , Int32 p_Status
            , Int32 p_MessageId
            , Double p_Value
            , Double p_PercentForce
            , Int32 p_Message1Length
            , Int32 p_Message2Length
            , string p_Message1
            , string p_Message2
            )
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
        /// Copies each field from args. A null args throws NullReferenceException on the first
        /// read.
        /// </summary>
        public void Init(
            LibEventSolverApiArgs args
            )
        {
            Type = args.Type;                    // Create a new solver api event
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


        //
        // Vytvoří událost ze struktury DATA_EVENT přijaté z pipe
        //
        public unsafe LibEventSolverApiArgs( eLang lang , ref DATA_EVENT data_event ) 
        {
            // Empty defaults give event types without text the value "" and length 0, and keep
            // later string calls from failing.
            string message1 = "";
            string message2 = "";
            
            // The marker must have all 64 bits set. Any other value throws ApplicationException
            // before any other field is read.
            if (data_event.CheckAlignment != 0xffffffffffffffff)
            {
                throw new ApplicationException("Check the alignment of data structures.");
            }

            // Only the listed event types decode message buffers. Any other type keeps both
            // messages empty.
            eEVENT eType = (eEVENT)data_event.Type;
            switch( eType )
            {
                // char message1[1024]
                case eEVENT.eSetText:
                case eEVENT.eShowErrWarn:
                case eEVENT.eSetNumberToText:
                case eEVENT.eWriteTextToLOG:
                    fixed (byte* lpData = data_event.Message1)
                        message1 = LibMyConvert.FixedByteArrayToString( lang , lpData , 1024 );
                    break;

                // char message1[1024], 'D' => 'E'
                case eEVENT.eSM_Error:
                    // Every 'D' in the decoded text becomes 'E', including letters inside words,
                    // so "D12 Data" becomes "E12 Eata".
                    fixed (byte* lpData = data_event.Message1)
                        message1 = LibMyConvert.FixedByteArrayToString( lang , lpData , 1024 ).Replace('D' , 'E');
                    break;

                // char message1[1024] a char message2[1024]
                case eEVENT.eSetInfoLine:
                case eEVENT.eShowDimErr:
                case eEVENT.eShowErrorYesNo:
                case eEVENT.eShowMsg:
                        // Both buffers are decoded, each read for at most 1024 bytes under the
                        // given language's conversion.
                        fixed (byte* lpData = data_event.Message1)
                            message1 = LibMyConvert.FixedByteArrayToString( lang , lpData , 1024 );

                        fixed (byte* lpData = data_event.Message2)
                            message2 = LibMyConvert.FixedByteArrayToString( lang , lpData , 1024 );
                    break;
            }

            // The lengths are taken after decoding and, for eSM_Error, after the character swap.
            Int32 message1_length = message1.Length;
            Int32 message2_length = message2.Length;

            Init(data_event.Type, data_event.Short1, data_event.Short2, data_event.Short3, data_event.Long1, data_event.Long2, 
                data_event.Cancel, data_event.Status, data_event.MessageId, data_event.Value, data_event.PercentForce,
                message1_length , message2_length , message1 , message2);
        }


        //
        // Převeď string do char message1[ 1024 ]
        // 
        public unsafe void MessageTo(eLang lang, ref DATA_EVENT data_event)
        {
            // Only Message1 is encoded, limited to 1024 bytes. The resulting length is written
            // straight into data_event.Message1Length, and Message2 in the struct is left
            // untouched.
            fixed (byte* lpData = data_event.Message1)
                LibMyConvert.StringToFixedByteArray( lang , Message1 , 1024 , lpData , out data_event.Message1Length );
        }


    }
}
