/*
 * Builds NordevanSubsoil models that take Id and Name from the base builder and fixed values for
 * every other property.
 */
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class NordevanSubsoilBuilder : BuilderBase<NordevanSubsoil, NordevanSubsoilBuilder>
    {
        #region Overrides of BuilderBase<NordevanSubsoil>

        /// <summary>
        /// No setters exist, so each build gets the same coefficient, stiffness and C1Z values.
        /// </summary>
        protected override NordevanSubsoil CreateModel()
        {
            return new NordevanSubsoil
            {
                Id = Id,
                Name = Name,
                C1X = 80.0,
                C1Y = 80.0,
                Stiffness = 120.0,
                C2X = 50.0,
                C2Y = 50.0,
                C1Z = "Czech can play better football !",
            };
        }

        protected override string NamePrefix => "SUB";

        #endregion
    }
}
