/*
 * Tests the check selector. CreateSelector builds the selector in a fresh container and adds one
 * item per check, named after that check. SelectChecks then marks each item enabled and calculated
 * for a given load type and service kind, keeping the order in which items were added.
 */
using System.Linq;
using Unity;
using XEP_CheckSelector.Abstract.Selector;
using XEP_CheckSelector.Infrastructure.Enums;
using XEP_CheckSelector.Module;
using XEP_Prism.Module;
using XEP_SectionCheckInterfaces.CheckPreparation.Enums;
using Xunit;

namespace SectionCheck.Tests
{
    public class CheckSelectorTests
    {
        private static IXEP_CheckSelector CreateSelector(params XEP_eSdfCheck[] checks)
        {
            var container = new UnityContainer();
            XEP_PrismModule.RegistrResolvers(container);
            new XEP_CheckSelectorModule(container).Initialize();
            var selector = container.Resolve<IXEP_CheckSelector>();
            // Each item is resolved anew from the container before it is added. A second item for
            // the same check makes Add throw ArgumentException.
            foreach (var check in checks)
            {
                var data = container.Resolve<IXEP_CheckSelectionItemData>();
                data.Name = check + ".clc";
                data.Check = check;
                selector.Add(data);
            }
            return selector;
        }

        [Fact]
        public void SelectChecks_EnablesByLoadsInService_CalculatesTheServicesKind()
        {
            IXEP_CheckSelector selector = CreateSelector(XEP_eSdfCheck.eInternalForces, XEP_eSdfCheck.eResponse,
                XEP_eSdfCheck.eShear, XEP_eSdfCheck.eCrack, XEP_eSdfCheck.eDetailingProv);

            // For ULS loads with the response service, every check except crack is enabled, and
            // only response and shear are calculated.
            var selected = selector.SelectChecks(XEP_eEsaLoadInServiceType.eCombiClassUls, XEP_eEsaServiceType.eResponse).ToList();

            Assert.Equal(new[] { "eInternalForces.clc", "eResponse.clc", "eShear.clc", "eCrack.clc", "eDetailingProv.clc" }, selected.Select(s => s.Name));
            Assert.Equal(new[] { true, true, true, false, true }, selected.Select(s => s.Enabled));
            Assert.Equal(new[] { false, true, true, false, false }, selected.Select(s => s.Calculated));
            Assert.Equal(XEP_eSdfCheckType.eUlsSlsCheck, selected.Last().CheckType);

            // For SLS loads with the crack service, only the crack check is calculated.
            var forSls = selector.SelectChecks(XEP_eEsaLoadInServiceType.eCombiClassSls, XEP_eEsaServiceType.eCrack).ToList();
            Assert.Equal(new[] { false, false, false, true, false }, forSls.Select(s => s.Calculated));

            // The shear service calculates the same two checks as the response service.
            var forShear = selector.SelectChecks(XEP_eEsaLoadInServiceType.eCombiClassUls, XEP_eEsaServiceType.eShear).ToList();
            Assert.Equal(new[] { false, true, true, false, false }, forShear.Select(s => s.Calculated));
        }

        [Fact]
        public void Add_TheSameCheckTwice_IsRefused()
        {
            Assert.Throws<System.ArgumentException>(() => CreateSelector(XEP_eSdfCheck.eShear, XEP_eSdfCheck.eShear));
        }
    }
}
