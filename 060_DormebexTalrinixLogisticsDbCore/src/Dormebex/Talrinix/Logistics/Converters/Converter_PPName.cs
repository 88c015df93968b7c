/*
 * Type converter for string properties whose displayed text is a localized name. Values come in
 * unchanged, while conversion to text resolves "<PP" tags through RessourceManagerPPName.GetText.
 * Any source or target type other than string raises NotSupportedException.
 */
namespace Dormebex.Talrinix.Logistics.Converters 
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using Dormebex.Talrinix.Logistics.Resources;

    public class Converter_PPName : StringConverter
    {
        public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
        {
            return ( sourceType == typeof( string ) );
        }//CanConvertFrom()

        public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
        {
            return ( destinationType == typeof( string ) );
        }//CanConvertTo()

        public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
        {
            if( !( value is string ) ) 
                throw new NotSupportedException( "Only for text! Multi language support!" );

            return value;
        }//ConvertFrom()

        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
        {
            if( destinationType != typeof( string ) ||
                !(value is string ) )
                throw new NotSupportedException( "Only for text! Multi language support!" );

            // The type check above keeps null out, since GetName calls StartsWith on the value.
            return GetName((string)value);
        }//ConvertTo()

        public static string GetName(string value)
        {
            // A value starting with exactly "<PP>" is looked up whole, including any text after
            // the tag.
            if (value.StartsWith("<PP>")) return RessourceManagerPPName.GetText(value);

            // A value like "<PP12> Pump" has the tag "<PP12>", cut at the first '>'; each
            // occurrence of that tag is replaced with its looked-up text and the rest is kept.
            // Without any '>' the value is returned unchanged.
            if (value.StartsWith("<PP"))
            {
                int index = value.IndexOf(">");
                if (index > 0)
                {
                    string tag = value.Substring(0, index + 1);
                    string t = RessourceManagerPPName.GetText(tag);
                    return value.Replace(tag, t);
                }
            }

            return value;
        }//GetName()
    }//Converter_PPName
}
