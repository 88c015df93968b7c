/*
 * Applies a new cross-section type through the properties manager in a single call.
 */
namespace ZalraVanProperties.Model.Abstract.Shared
{
    using XEP_SectionCheckInterfaces.Infrastructure;

    public  interface IXEP_CrossSectionTypeChangeProvider
    {
        void Run(IZalraVanPropertiesManager manager, XEP_eCrossSectionType crossSectionType);
    }
}
