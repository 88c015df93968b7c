/*
 * Token numbers and a value type carrying text and a parsed XLS_Expression.
 */
using System;

namespace CalcEditor.ExcelImport.Parser
{
    internal enum Tokens
    {
        error=95,EOF=96,VAR=97,CMD=98,CONST=99,GE=100,LE=101,EE=102,NE=103,
    }

    internal struct ValueType
    {
	    public string S; 
	    public XLS_Expression  Exp;
    }
}//namespace
