/*
 * Turns an HTML fragment into plain text through a fixed chain of string and regex replacements,
 * each regex capped by the same five-second timeout. Source line breaks and tabs are flattened
 * first, so later patterns span the whole text and every \r or \t in the result comes from a tag.
 * Head, script, style, svg and text blocks are cut out, block tags become \r or \t, other tags and
 * entities go, separator runs are collapsed and bracketed unit labels rewritten. If any step
 * throws, including a match timeout, the input is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

//https://stackoverflow.com/questions/286813/how-do-you-convert-html-to-plain-text
namespace DocumentConversion
{
    internal class PlainTextConvertor
    {
        /// <summary>
        /// A null source makes the first Replace throw, and the catch then hands back that same
        /// null.
        /// </summary>
        public string StripHTML(string source)
        {
            try
            {
                string result;

                // Shared by every Regex.Replace below; a match running longer throws
                // RegexMatchTimeoutException, which the catch turns into returning the source.
                double millisecondsMatchTimeout = 5000;

                // remove any carriage return, new lines, tabs...
                result = source.Replace("\r", " ");
                // Newlines become spaces and tabs vanish before any tag handling: '.' in the block
                // patterns below does not match \n, and the separator cleanup at the end then sees
                // only separators made from tags.
                result = result.Replace("\n", " ");
                result = result.Replace("\t", string.Empty);

                // remove if exists: %{ ... }%  (dictionary results...)
                result = Regex.Replace(result, @"%\{[^}]*\}%\s?", string.Empty,
                RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // replace all spaces occurances greater that singles
                result = Regex.Replace(result, "( )+", " ",
                        RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));

                // remove everything between <head></head>
                result = Regex.Replace(result,
                   @"<( )*head([^>])*>", "<head>",
                   RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // Opening and closing tags are first rewritten to the bare forms <head> and
                // </head>, spacing and attributes dropped, so the removal pattern can match
                // literal text.
                result = Regex.Replace(result,
                         @"(<( )*(/)( )*head( )*>)", "</head>",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // Greedy .* removes everything from the first <head> to the last </head>.
                result = Regex.Replace(result,
                         "(<head>).*(</head>)", string.Empty,
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));

                // remove everything between <script></script>
                result = Regex.Replace(result,
                         @"<( )*script([^>])*>", "<script>",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"(<( )*(/)( )*script( )*>)", "</script>",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // Lazy .*? removes each pair on its own: "<script>a</script>x<script>b</script>"
                // leaves "x", which a greedy match would also remove.
                result = Regex.Replace(result,
                         "(<script>).*?(</script>)", string.Empty,
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));

                // remove everything between <style></style>
                result = Regex.Replace(result,
                         @"<( )*style([^>])*>", "<style>",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"(<( )*(/)( )*style( )*>)", "</style>",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         "(<style>).*?(</style>)", string.Empty,
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));


                // remove everything between <svg></svg>
                bool goOn = true;
                // At most 100 svg elements are cut; any after that reach the generic tag stripper,
                // which keeps their inner text.
                int maxLoop = 100;
                int actualLoop = 0;
                while (goOn && actualLoop < maxLoop)
                {
                    actualLoop++;
                    int beginningTextPosition = result.IndexOf("<svg", StringComparison.OrdinalIgnoreCase);
                    // The loop stops at the first pass that finds no "<svg", no ">" after it, or
                    // no "</svg>" after that ">".
                    if (beginningTextPosition >= 0)
                    {
                        int isCaretFound = result.IndexOf(">", beginningTextPosition);
                        if (isCaretFound >= 0)
                        {
                            int endTextPosition = result.IndexOf("</svg>", isCaretFound, StringComparison.OrdinalIgnoreCase);
                            if (endTextPosition >= 0)
                            {
                                // Cuts from "<svg" through the six characters of "</svg>".
                                // Example: "a<svg x>b</svg>c" has the start at 1 and the closing
                                // tag at 9, so 9 - 1 + 6 = 14 characters go, leaving "ac".
                                result = result.Remove(beginningTextPosition, endTextPosition - beginningTextPosition + 6);
                            }
                            else
                            {
                                goOn = false;
                            }
                        }
                        else
                        {
                            goOn = false;
                        }
                    }
                    else
                    {
                        goOn = false;
                    }
                }
                // remove everything between <text></text>
                result = Regex.Replace(result,
                         @"<( )*text([^>])*>", "<text>",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"(<( )*(/)( )*text( )*>)", "</text>",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         "(<text>).*?(</text>)", string.Empty,
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));

                // remove <span> </span>
                result = Regex.Replace(result, @"<\s*span(?:\s+[^""'>]*(?:""[^""]*""|'[^']*')?)*\s*/?>", "",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // Span tags, including opening ones whose quoted attribute values hold '>', are
                // dropped with no separator, so their text runs straight into its neighbours.
                result = Regex.Replace(result, @"</\s*span\s*>", "",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));

                // replace tabs (td) by tabulation
                result = Regex.Replace(result,
                         @"<( )*td([^>])*>", "\t",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));

                // replace line breaks (br) and (div) and (tr) and (p) and (li) and () by carriage returns
                result = Regex.Replace(result,
                         @"<( )*br( )*>", "\r",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // br and li give a single \r.
                result = Regex.Replace(result,
                         @"<( )*li( )*>", "\r",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // div, tr and p tags with any attributes become \r\r, setting block elements apart
                // by an empty line; td cells became tabs just above.
                result = Regex.Replace(result,
                         @"<( )*div([^>])*>", "\r\r",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"<( )*tr([^>])*>", "\r\r",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"<( )*p([^>])*>", "\r\r",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));

                // remove remaining tags like <a>, links, images,
                // comments etc - anything thats enclosed inside < >
                result = Regex.Replace(result,
                         @"<[^>]*>", string.Empty,
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // replace special characters:
                result = Regex.Replace(result,
                         @" ", " ",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));

                // Entities are decoded only after every tag is stripped, so &lt; and &gt; turn
                // into literal angle brackets that stay in the text; any entity not mapped here is
                // then deleted by the 2-to-6-character pattern.
                result = Regex.Replace(result,
                         @"&bull;", " * ",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"&lsaquo;", "<",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"&rsaquo;", ">",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"&trade;", "(tm)",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"&frasl;", "/",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"&lt;", "<",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"&gt;", ">",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"&copy;", "(c)",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         @"&reg;", "(r)",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // Remove all others. More can be added, see
                // http://hotwired.lycos.com/webmonkey/reference/special_characters/
                result = Regex.Replace(result,
                         @"&(.{2,6});", string.Empty,
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));

                // for timelines
                result = result.Replace("\n", "\r");

                // Spaces left between separators are removed: "\r  \r" becomes "\r\r", and
                // likewise for tab-tab, tab-return and return-tab pairs.
                result = Regex.Replace(result,
                         "(\r)( )+(\r)", "\r\r",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         "(\t)( )+(\t)", "\t\t",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         "(\t)( )+(\r)", "\t\r",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                result = Regex.Replace(result,
                         "(\r)( )+(\t)", "\r\t",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // A line holding only tabs becomes an empty line.
                result = Regex.Replace(result,
                         "(\r)(\t)+(\r)", "\r\r",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));
                // A run of tabs at a line start shrinks to one tab.
                result = Regex.Replace(result,
                         "(\r)(\t)+", "\r\t",
                         RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(millisecondsMatchTimeout));

                // replace progressive occurances of carriage returns or tabulations
                string carriageReturnString = "\r\r\r";
                string tabulationString = "\t\t\t\t\t";
                StringBuilder carriageReturn = new StringBuilder();
                carriageReturn.Append(carriageReturnString);
                StringBuilder tabulation = new StringBuilder();
                tabulation.Append(tabulationString);
                // Each pass replaces runs of the current length, three returns and five tabs
                // first, then grows both patterns by one; result.Length is reread every pass.
                // Example: five returns become four in pass one, since the leftover two do not
                // match, then two in pass two.
                for (int i = 0; i < result.Length; i++)
                {
                    result = result.Replace(carriageReturn.ToString(), "\r\r");
                    result = result.Replace(tabulation.ToString(), "\t\t\t\t");
                    carriageReturn.Append("\r");
                    tabulation.Append("\t");
                }

                // final cleaning:
                result = result.TrimEnd('\r');

                //Correct special strings from the strings.dat file:
                result = result.Replace(@"[‰]", @"[]");
                // Per-mille and escaped-percent labels both become empty brackets.
                result = result.Replace(@"[\%]", @"[]");
                // Unit labels drop the ^{ } superscript form, so [m^{2}] becomes [m2]; only these
                // exact bracketed strings change.
                result = result.Replace(@"[m^{2}]", @"[m2]");
                result = result.Replace(@"[m^{3}]", @"[m3]");
                result = result.Replace(@"[m^{4}]", @"[m4]");
                result = result.Replace(@"[cm^{2}]", @"[cm2]");
                result = result.Replace(@"[kg/m^{3}]", @"[kg/m3]");
                result = result.Replace(@"[in^{2}]", @"[in2]");
                result = result.Replace(@"[in^{3}]", @"[in3]");
                result = result.Replace(@"[in^{4}]", @"[in4]");
                result = result.Replace(@"[lb/ft^{3}]", @"[lb/ft3]");

                return result;
            }
            catch
            {
                // Any exception from any step returns the input unchanged, discarding all partial
                // work.
                return source;
            }
        }
    }
    
}
