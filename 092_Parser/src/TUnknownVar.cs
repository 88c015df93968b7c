/*
 * Records a name that matched no variable when it was parsed: the placeholder pointer to fill in
 * later, the class and function scope it appeared in, and its source range for an error message.
 */
using ControlsLibrary;
using Equations4;

namespace Parser
{
    struct TUnknownVar
    {
        public string VarName;
        public VarPointer VP;
        public TUserClass Class;
        public TFunction Function;
        public Place Start;
        public Place End;

        public TUnknownVar(string _VarName, VarPointer _VP, TUserClass _Class, TFunction _Function, Place _Start, Place _End)
        {
            VarName = _VarName; VP = _VP; Class = _Class; Function = _Function; Start = _Start; End = _End;
        }

        public override string ToString()
        {
            return VarName + "[" + Start.ToString() + "; " + End.ToString() + "]";
        }
    }
}
