/*
 * Extension helpers that turn stirrup data into a stirrup, add branches to a stirrup and copy
 * branch lists.
 */
namespace ZalraVanProperties.Model.Extensions
{
    #region using

    using ZalraVan.Model.Abstract.Reiforcement4Layout;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using PrideLor.Extensions;
    using XEP_Prism.Interfaces;
    using System.Collections.Generic;
    using System.Linq;

    #endregion using

    public static class XEP_Model4DrawExtensions
    {
        #region Stirrups

        public static IXEP_Stirrup CreateStirrup(
            this IXEP_StirrupData oneStirrupData,
            IXEP_Resolver<IXEP_Stirrup> resStirrup)
        {
            // Each call resolves a new stirrup and copies seven values onto it. StirrupsDiameter
            // becomes Diameter, and no branches are copied.
            var stir = resStirrup.Resolve();
            stir.ID = oneStirrupData.ID;
            stir.Name = oneStirrupData.Name;
            stir.Diameter = oneStirrupData.StirrupsDiameter;
            stir.Spacing = oneStirrupData.Spacing;
            stir.Material = oneStirrupData.Material;
            stir.Mandrel = oneStirrupData.Mandrel;
            stir.Angle = oneStirrupData.Angle;
            return stir;
        }

        public static void AddOneBranch(
            this IXEP_Stirrup actStirrup,
            IList<IXEP_StirrupBranch> branches)
        {
            foreach (var item in branches)
            {
                // Each branch is passed to AddCorrectlyWithID on the stirrup's Items, in list
                // order.
                actStirrup.Items.AddCorrectlyWithID(item);
            }
        }

        public static IList<IXEP_StirrupBranch> Clone(
            this IList<IXEP_StirrupBranch> source)
        {
            // Builds a new list of the same length and order; a clone that is not an
            // IXEP_StirrupBranch becomes null through the as cast.
            return source.Select(item => item.Clone() as IXEP_StirrupBranch).ToList();
        }

        #endregion Stirrups
    }
}
