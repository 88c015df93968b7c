using System;
using System.Collections.Generic;
using Equations4;

namespace CalcEditor
{
    public class TLog
    {
        // Містить усе повідомлення журналу.
        public string Text
        {
            get { return String.Join("\r\n", Lines); }
        }

        // Містить перелік помилок, які виникли під час обрахунків.
        internal List<TRuntimeError> RuntimeErrors = new List<TRuntimeError>();

        // Показує, чи містить журнал повідомлення про помилки обрахунку.
        public bool HasErrors
        {
            // Only TraceRuntimeError adds entries here. Lines that merely contain "ERROR" text do
            // not count.
            get { return RuntimeErrors.Count > 0; }
        }

        internal List<string> Lines = new List<string>();
        private string _Indent = "";

        // Очищує усе повідомлення журналу.
        internal void Clear()
        {
            Lines.Clear();
            RuntimeErrors.Clear();
            _Indent = "";
        }

        // Додає рядок повідомлення журналу.
        internal void TraceInfo(int CodeLine, string Message)
        {   Lines.Add(CodeLine.ToString("000000") + ": " + _Indent + Message);
        }//TraceInfo

        /// <summary>
        /// Eight spaces is the width of "000000: ", so lines without a code line line up with
        /// numbered ones.
        /// </summary>
        private string HardLeftSpace = "        ";

        // Додає рядок повідомлення журналу.
        internal void TraceInfo(string Message)
        {
            Lines.Add(HardLeftSpace + _Indent + Message);
        }//TraceInfo

        // Додає рядок повідомлення журналу про помилку обрахунку.
        internal void TraceRuntimeError(int CodeLine, string Message, string CLC)
        {
            Lines.Add(CodeLine.ToString("000000") + ": " + _Indent + "ERROR: " + Message + " (" + CLC + ")");
            RuntimeErrors.Add(new TRuntimeError(CodeLine, Message, CLC));
        }//TraceRuntimeError

        // Додає рядок повідомлення журналу про помилку обрахунку.
        internal void TraceRuntimeError(string Message)
        {
            Lines.Add(HardLeftSpace + _Indent + "ERROR: " + Message + " (Unknow CLC)");
            RuntimeErrors.Add(new TRuntimeError(0, Message, "Unknow CLC"));
        }//TraceRuntimeError

        internal void Indent()
        {
            _Indent += "  ";
        }//Indent

        internal void Unindent()
        {
            // An extra Unindent at level zero is ignored rather than throwing.
            if (_Indent.Length >= 2)
                _Indent = _Indent.Substring(2);
        }//Unindent
    }//EndClass
}
