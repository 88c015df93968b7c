/*
 * Hands out a new, default-constructed NordevanDisplacementInNodes0D on each CreateDisplacement
 * call, and keeps no fields between calls.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;

namespace DataModelConversion
{
    public class FunctorNordevanDisplacementInNodes0D
    {
        //--------------------------------------------------------------
        public FunctorNordevanDisplacementInNodes0D()
        { }
        //--------------------------------------------------------------
        public NordevanDisplacementInNodes0D CreateDisplacement()
        {
            NordevanDisplacementInNodes0D result = new NordevanDisplacementInNodes0D();
            return result;
        }
        //--------------------------------------------------------------
    }
}
