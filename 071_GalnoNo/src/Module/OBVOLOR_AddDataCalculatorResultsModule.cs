/*
 * Registers the result writers so the container can assemble a results tree: templates,
 * reinforcement, single results, their collection and the repository that saves them.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using GalnoNo.Abstract.Results;
using GalnoNo.Concrete.Results;
using XEP_Prism.Implementation;

namespace GalnoNo.Module
{
    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "OBVOLOR_SectionCheckAddDataCalculatorResultsModule")]
    public class OBVOLOR_AddDataCalculatorResultsModule : XEP_Module
    {
        public OBVOLOR_AddDataCalculatorResultsModule(IUnityContainer container) : base(container, null)
        {
        }


        public override void InitializeOnlyTypes()
        {
            // OBVOLOR_AddDataResult needs IXEP_ResultTemplates and IXEP_ReinforcementResult, both
            // registered in this list. The repository also needs an IXEP_DialogService, which this
            // module does not register.
            RegisterType<IXEP_ResultTemplate, OBVOLOR_ResultTemplate>();
            RegisterType<IXEP_ResultTemplates, OBVOLOR_ResultTemplates>();
            RegisterType<IXEP_AddDataResult, OBVOLOR_AddDataResult>();
            RegisterType<IXEP_AddDataResults, OBVOLOR_AddDataResults>();
            RegisterType<IXEP_AddDataResultRepository, OBVOLOR_AddDataResultRepository>();
            RegisterType<IXEP_ReinforcementResult, OBVOLOR_ReinforcementResult>();
        }

        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
    }
}
