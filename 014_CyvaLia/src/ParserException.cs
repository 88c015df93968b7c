/*
 * Exception for parser errors, with or without a message text.
 */
using System;

namespace CyvaLia
{
    class ParserException : Exception
    {
        public ParserException()
            : base()
        {
        }

        public ParserException(string _text)
            : base(_text)
        {
        }
    }
}
