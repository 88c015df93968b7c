/*
 * Registers the XML settings readers, from a single Template up to the whole AddDataRepository, so
 * the container can build the reader tree through constructor injection.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using GalnoNo.Abstract.Repository;
using GalnoNo.Concrete.Repository;
using XEP_Prism.Implementation;

namespace GalnoNo.Module
{
    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "OBVOLOR_AddDataCalculatorRepositoryModule")]
    public class OBVOLOR_AddDataCalculatorRepositoryModule : XEP_Module
    {
        public OBVOLOR_AddDataCalculatorRepositoryModule(IUnityContainer container) : base(container, null)
        {
        }


        public IXEP_AddDataRepository AddDataRepo { private get; set; }

        public override void InitializeOnlyTypes()
        {
            // These registrations match the constructor needs: OBVOLOR_RepoAddDataItem takes the
            // EMD setting and templates readers, and OBVOLOR_AddDataRepository takes the items
            // collection plus an IXEP_DialogService, which this module does not register.
            RegisterType<IXEP_RepoTemplate, OBVOLOR_RepoTemplate>();
            RegisterType<IXEP_RepoTemplates, OBVOLOR_RepoTemplates>();
            RegisterType<IXEP_RepoEmdSettting, OBVOLOR_RepoEmdSettting>();
            RegisterType<IXEP_RepoAddDataItem, OBVOLOR_RepoAddDataItem>();
            RegisterType<IXEP_RepoAddDataItems, OBVOLOR_RepoAddDataItems>();
            

            // AddDataRepo has only a private getter and is read only here. A value set before this
            // call is registered as the instance instead of the type.
            if (AddDataRepo == null)
                RegisterType<IXEP_AddDataRepository, OBVOLOR_AddDataRepository>();
            else
                RegisterInstance(AddDataRepo);

        }

        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
    }
}
