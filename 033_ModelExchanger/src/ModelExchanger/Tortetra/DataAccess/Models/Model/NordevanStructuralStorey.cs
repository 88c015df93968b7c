/*
 * Describes a storey with two separate lengths. HeightLevel is an auto-property, and a private
 * height is reached only through SetHeight and GetHeight.
 */
using System.Runtime.CompilerServices;
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using UnitsNet;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [NordevanClass("071CA49E-0D4A-4ae1-8F6F-C0A97E89D576")]
    public sealed class NordevanStructuralStorey : NordevanBaseElement
    {
        /// <summary>
        /// Independent of HeightLevel: setting either one leaves the other unchanged.
        /// </summary>
        private Length height;
        public Length HeightLevel { get; set; }

        public void SetHeight(Length value)
        {
            height = value;
        }

        public Length GetHeight()
        {
            return height;
        }
    }
}
