/*
 * Defines three property-level attributes for cross-section parameters. CSProperty holds a numeric
 * range and a flag that says whether a unit applies. MyCategory and MyDescription each keep a
 * resource key and turn it into text from CSL_Strings, using that class's Culture. The lookup
 * happens at the moment Value is read. Each attribute may appear at most once on a property.
 */
using System;
using System.Text;
using System.Data;

namespace ControlsLibrary
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CSProperty : Attribute
    {
        public double Min { get; private set; }
        public double Max { get; private set; }
        public bool UseUnit { get; private set; }
        /// <summary>
        /// Min, Max and UseUnit can be set only here, so they are fixed once the attribute exists.
        /// </summary>
        public CSProperty(double Min, double Max, bool UseUnit)
        {
            this.Min = Min;
            this.Max = Max;
            this.UseUnit = UseUnit;
        }
    }
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class MyCategory : Attribute
    {
        string Key;
        public string Value
        {
            get
            {
                try
                {
                    // The string is looked up on every read, so a change to CSL_Strings.Culture
                    // shows up at the next access.
                    return Dialog.Libaries.ConcreteSectionLibrary.CSL_Strings.ResourceManager.GetString(Key, Dialog.Libaries.ConcreteSectionLibrary.CSL_Strings.Culture);
                }
                catch
                {
                    // If the resource lookup throws, the raw key is returned instead.
                    return Key;
                }
            }
        }
        public MyCategory(string Key)
        {
            this.Key = Key;
        }
    }
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class MyDescription : Attribute
    {
        string Key;
        public string Value
        {
            get
            {
                try
                {
                    // This uses the same lookup and key fallback as MyCategory.Value, applied to
                    // the description key.
                    return Dialog.Libaries.ConcreteSectionLibrary.CSL_Strings.ResourceManager.GetString(Key, Dialog.Libaries.ConcreteSectionLibrary.CSL_Strings.Culture);
                }
                catch
                {
                    return Key;
                }
            }
        }
        public MyDescription(string Key)
        {
            this.Key = Key;
        }
    }
}
