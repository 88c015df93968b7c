/*
 * Holds one symbol's HTML and TeX spellings, set only by the constructors; the copy constructor
 * takes both strings from another symbol.
 */
namespace MelnoVex
{
    public class Symbol
    {
        public Symbol(Symbol symbol)
        {
            Tex = symbol.Tex;
            Html = symbol.Html;
        }
        public Symbol(string html, string tex)
        {
            Tex = tex;
            Html = html;
        }
        public string Html { get; private set; }
        public string Tex { get; private set; }
    }
}
