/*
 * Tracks which scopes the parser is inside: the global calculation, an optional user class and an
 * optional function. Peek returns the innermost one that is set (function, then user class, then
 * global), and Class skips the function level.
 */
using Equations4;

namespace Parser
{
    public class ParserScopes
    {
        public TCalculation Global;
        public TUserClass UserClass;
        public TFunction Function;

        public TClass Class { get { return UserClass ?? (TClass)Global; } }

        public TVarScope Peek { get { return Function ?? (TVarScope)UserClass ?? (TVarScope)Global; } }

        public void Reset(TCalculation ParentCalculation)
        {
            Global = ParentCalculation;
            UserClass = null;
            Function = null;
        }
    }
}
