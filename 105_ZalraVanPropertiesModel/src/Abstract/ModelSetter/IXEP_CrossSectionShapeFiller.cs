namespace ZalraVanProperties.Model.Abstract.ModelSetter
{
    using ZalraVan.Model.Abstract.CrossSection;
    using JalteRex.EmdDirectory.Interface;

    public interface IXEP_CrossSectionShapeFiller
    {
        /// <summary>
        /// Fills the cross section shape.
        /// </summary>
        void Fill(IXEP_ShapeManager shapeManager, IXEP_EmdDirectory emdDir);
    }
}
