/*
 * Literal text piece: Value returns the given string unchanged, the key is empty, and WriteContent
 * puts the text in a dt-s span.
 */
namespace MelnoVex
{
    public class VALTETIAStringDoesNotTranslate : VALTETIAString
    {
        private readonly string _untranslatableString;

        public VALTETIAStringDoesNotTranslate(string untranslatableString) : base(string.Empty, StringType.DoesNotTranslate)
        {
            _untranslatableString = untranslatableString;
        }

        public override string Value
        {
            get
            {
                return _untranslatableString;
            }
        }


    }
}
