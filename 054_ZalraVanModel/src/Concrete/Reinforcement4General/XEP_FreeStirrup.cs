/*
 * Wraps one resolved IXEP_Stirrup and adds the ID of the shape that owns it. Its ID is the
 * stirrup's ID.
 */
using PrideLor.SharedInterface;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Abstract.Reinforcement4General;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.Reinforcement4General
{ 
    class XEP_FreeStirrup : IXEP_FreeStirrup
    {
        public XEP_FreeStirrup(IXEP_Resolver<IXEP_Stirrup> res)
        {
            Stirrup = res.Resolve();
            OwnerShapeID = -1;
        }

        /// <summary>
        /// Reads and writes straight through to Stirrup, so replacing Stirrup also changes the ID.
        /// </summary>
        public int ID { get => Stirrup.ID; set => Stirrup.ID = value; }
        public int OwnerShapeID { get; set; }
        public IXEP_Stirrup Stirrup { get; set; }
    }
}
