/*
 * Converts between the two number-of-cuts enum values and their localized display strings in both
 * directions, and sends any unknown input to XEP_Exceptions.Throw.
 */
using System;
using PrideLor.Exceptions;
using ZalraVanProperties.Model.Infrastructure;
using ZalraVanProperties.Model.ResTrans;

namespace ZalraVanProperties.Model.Extensions
{
    public static class XEP_eNumberOfCutsTypeExtension
    {
        public static string AsDisplayString(this XEP_eNumberOfCutsType value)
        {
            // Only eTwo and eFour have texts, and any other value falls through the switch.
            switch (value)
            {
                case XEP_eNumberOfCutsType.eTwo:
                    return Language.TWO_LEGGED;
                case XEP_eNumberOfCutsType.eFour:
                    return Language.FOUR_LEGGED;
            }

            XEP_Exceptions.Throw<ArgumentOutOfRangeException>(Language.E_NUMBER_OF_CUTS_TYPE);
            return null;
        }

        public static XEP_eNumberOfCutsType String2NumberOfCutsType(this string value)
        {
            // The match uses exact, case-sensitive string equality against the localized texts, so
            // only strings produced by AsDisplayString in the same language are parsed.
            if (Language.TWO_LEGGED == value)
            {
                return XEP_eNumberOfCutsType.eTwo;
            }
            if (Language.FOUR_LEGGED == value)
            {
                return XEP_eNumberOfCutsType.eFour;
            }

            XEP_Exceptions.Throw<ArgumentOutOfRangeException>(Language.E_NUMBER_OF_CUTS_TYPE);
            return XEP_eNumberOfCutsType.eTwo;
        }
    }
}
