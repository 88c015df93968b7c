/*
 * Composite text piece holding an ordered list of other pieces, and Value joins their values in
 * that order. The list is kept by reference and exposed through Strings, so changes to it show up
 * in later reads.
 */
using System.Collections.Generic;
using System.Text;

namespace MelnoVex
{
    public class VALTETIAStringItConsistsOf : VALTETIAString
    {
        private readonly List<VALTETIAString> _listOfStrings;

        public List<VALTETIAString> Strings => _listOfStrings;

        public VALTETIAStringItConsistsOf(List<VALTETIAString> listOfStrings) : base(string.Empty, StringType.ItConsistsOf)
        {
            _listOfStrings = listOfStrings;
        }

        public override string Value
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                foreach (var x in _listOfStrings)
                {
                    builder.Append(x.Value);
                }

                return builder.ToString();
            }
        }
    }
}
