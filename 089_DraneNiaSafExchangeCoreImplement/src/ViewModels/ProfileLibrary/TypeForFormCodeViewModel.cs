/*
 * Pairs a profile type name with the form code it was listed under.
 */
using System;

namespace DraneNia.SafExchange.Core.Implementation.ViewModels.ProfileLibrary
{
    public class TypeForFormCodeViewModel
    {
        public long FormCode { get; set; }

        public string Type { get; set; }
    }
}
