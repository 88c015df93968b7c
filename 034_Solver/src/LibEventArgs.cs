/*
 * Carries one solver event between a DATA_EVENT record and managed handlers. The record
 * constructor first checks that CheckAlignment reads all ones. It then decodes only the fixed
 * message buffers its event type uses and hands everything to Init. The plain constructor also
 * goes through Init, so both build the object the same way. MessageTo goes the other way: it
 * encodes Message1 back into the record's buffer and lets the converter set the record's length
 * field.
 */
using System;
using System.Runtime.InteropServices;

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
        //
        public double Value;
        public double PercentForce;
        //
        public int Message1Length;
        public int Message2Length;
        //
        public string Message1;
        public string Message2;

        /// <summary>
        /// Konstruktor kopiruje data z fortranu do tridy, ktera je virtualni soucasti gardezo!!!
        /// </summary>
        public LibEventSolverApiArgs(int p_Type, int p_Short1, int p_Short2, int p_Short3, Int64 p_Long1, Int64 p_Long2, int p_Cancel, int p_Status, int p_MessageId, double p_Value, double p_PercentForce, int p_Message1Length, int p_Message2Length, string p_Message1, string p_Message2)
        {
            Init(p_Type, p_Short1, p_Short2, p_Short3, p_Long1 , p_Long2, p_Cancel, p_Status, p_MessageId, p_Value, p_PercentForce, p_Message1Length, p_Message2Length, p_Message1, p_Message2);
        }

        /// <summary>
        /// Konstruktor kopiruje data z fortranu do tridy, ktera je virtualni soucasti gardezo!!!
        /// </summary>
        public void Init(int p_Type, int p_Short1, int p_Short2, int p_Short3, Int64 p_Long1, Int64 p_Long2, int p_Cancel, int p_Status, int p_MessageId, double p_Value, double p_PercentForce, int p_Message1Length, int p_Message2Length, string p_Message1, string p_Message2)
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
            //
            Value = p_Value;
            PercentForce = p_PercentForce;
            //
            Message1Length = p_Message1Length;
            Message2Length = p_Message2Length;
            //
            Message1 = p_Message1;
            Message2 = p_Message2;
        }

        /// <summary>
        /// Konstruktor kopiruje data z fortranu do tridy.
        /// </summary>
        public unsafe LibEventSolverApiArgs(eLangGardezo lang, ref DATA_EVENT data_event)
        {
            // Both messages start empty, so events that carry no text still reach Init with
            // lengths of 0.
            string message1 = "";
            string message2 = "";
            // A sentinel that reads all ones confirms the managed struct layout agrees with the
            // record's. Any other value stops decoding with an exception before any buffer is
            // read.
            if (data_event.CheckAlignment != 0xffffffffffffffff)
                throw new ApplicationException("Check the alignment of data structures.");

            // Only text-carrying event types decode buffers; every other type, such as
            // eSetProgress1, keeps both messages empty.
            switch ((eEVENT)data_event.Type)
            {
                case eEVENT.eSetText:
                case eEVENT.eShowErrWarn:
                case eEVENT.eSetNumberToText:
                case eEVENT.eWriteTextToLOG:
                    // Pinning the fixed buffer gives a stable pointer; the converter reads at most
                    // STRING_LEN.MAX bytes using the given language.
                    fixed (byte* ptr = data_event.Message1)
                    {
                        message1 = LibMyConvert.FixedByteArrayToString(lang, ptr, (int)STRING_LEN.MAX); //univerzalni, funguje spravne!
                    }
                    break;
                // These four types carry a second text in Message2 as well as Message1.
                case eEVENT.eSetInfoLine:
                case eEVENT.eShowDimErr:
                case eEVENT.eShowErrorYesNo:
                case eEVENT.eShowMsg:
                    fixed (byte* ptr = data_event.Message1)
                    {
                        message1 = LibMyConvert.FixedByteArrayToString(lang, ptr, (int)STRING_LEN.MAX);
                    }
                    fixed (byte* ptr = data_event.Message2)
                    {
                        message2 = LibMyConvert.FixedByteArrayToString(lang, ptr, (int)STRING_LEN.MAX);
                    }
                    break;
            }
            // The lengths passed to Init come from the decoded strings, not from the record's own
            // length fields.
            Init(data_event.Type, data_event.Short1, data_event.Short2, data_event.Short3, data_event.Long1, data_event.Long2, data_event.Cancel, data_event.Status, data_event.MessageId, data_event.Value, data_event.PercentForce,
                message1.Length, message2.Length, message1, message2);
        }

        /// <summary>
        /// Metoda prenosi data do Fortranu, podle typu eventu. Vola se jen v SETEVENT(data_event)!
        /// </summary>
        public unsafe void MessageTo(eLangGardezo lang, ref DATA_EVENT data_event)
        {
            // Only Message1 is written back. Message2 and the numeric fields of the record stay as
            // they were, and the converter stores the encoded length in Message1Length.
            fixed (byte* ptr = data_event.Message1)
            {
                LibMyConvert.StringToFixedByteArray(lang, Message1, (int)STRING_LEN.MAX, ptr, out data_event.Message1Length);
            }
        }
    }
}
