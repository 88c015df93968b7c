/*
 * Two marker attributes with no members: one for classes, which subclasses inherit, and one for
 * properties.
 */
using System;

namespace ModelExchanger.Tortetra.DataAccess.Models.Attributes.Color
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class NordevanModelColorAttribute : Attribute
    {

    }

    [AttributeUsage(AttributeTargets.Property)]
    public class NordevanModelColorDoubleDependency : Attribute
    {

    }
}
