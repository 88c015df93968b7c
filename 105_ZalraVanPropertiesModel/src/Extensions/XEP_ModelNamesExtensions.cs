/*
 * Helpers that give branches, points and shapes their display names and measure the extent of all
 * shapes in a shape manager.
 */
namespace ZalraVanProperties.Model.Extensions
{
    #region using

    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVan.Model.Abstract.Reiforcement4Layout;
    using XEP_GeometryUtils.Infrastructure;
    using System.Windows;
    using System.Windows.Media;

    #endregion using

    public static class XEP_ModelNamesExtensions
    {
        /// <summary>
        /// Name of the operation that runs the check calculation.
        /// </summary>
        public const string CalculateSdf = "CalculateSdf";

        #region Reinforcement names


        public static void PrepareNameID(
            this IXEP_StirrupBranch item,
            int index)
        {
            // ID is set first because the name is built from it: index 3 gives ID 3 and Name
            // "BR3".
            item.ID = index;
            item.Name = string.Format("BR{0}", item.ID);
        }

        public static string PreparePointNameID(int index)
        {
            // Index 7 gives "P7", and nothing is stored.
            return string.Format("P{0}", index);
        }


        #endregion Reinforcement names



        public static Rect GetBounds(this IXEP_ShapeManager manager)
        {
            PathGeometry union = XEP_GeometryFactory.CreatePathGeometry();
            foreach (var item in manager.Items.Values)
            {
                // Each shape's polygon is added as figures to one path geometry, so the returned
                // rectangle encloses the points of every shape.
                union.AddGeometry(XEP_GeometryOperations.CreatePathGeometry(item.Polygon.Points, FillRule.Nonzero));
            }
            return union.Bounds;
        }

        #region Shape data

        public static string PrepareNameID(
            this IXEP_Shape item)
        {
            // Only returns the name, so ID 12 gives "CS12"; the shape itself is not changed.
            return string.Format("CS{0}", item.ID);
        }

        #endregion Shape data
    }
}
