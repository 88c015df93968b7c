/*
 * Translatable text piece: the key is stored and Value looks it up through
 * IxveTix.LocalizerProvider on every read. An explicit cast from a string builds one.
 */
namespace MelnoVex
{
    public class VALTETIAStringTranslate : VALTETIAString
    {
        public VALTETIAStringTranslate(string keyValue) : base(keyValue, StringType.Translate)
        {

        }

        public static explicit operator VALTETIAStringTranslate(string keyValue) => new VALTETIAStringTranslate(keyValue);

        public override string Value
        {
            get
            {
                return IxveTix.LocalizerProvider.GetText(KeyValue);
            }
        } 
    }
}
