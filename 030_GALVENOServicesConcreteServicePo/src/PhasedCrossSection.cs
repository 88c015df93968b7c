/*
 * Builds a two-part concrete cross-section and its reinforcement for service-point examples.
 * CreateCrossSection asks the calculation object for a reinforced section, then sets its
 * CrossSection from two rectangles of different concrete grades, each made through
 * GetConcreteMaterial. SetReinforcementBarsToCSS adds six single-bar layers to a given section,
 * using a material such as the one GetReinforcementMaterial builds. The section and material are
 * arguments to the bar method, so a caller creates them before adding bars.
 */
using System.Collections.Generic;

using GALVENO.Common;
using GALVENO.Geometry2D;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.ErrorMessaging;
using GALVENO.ExceptionMessaging;
using GALVENO.Math;

using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.InteropSupport;


namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class PhasedCrossSection
    {
        public PhasedCrossSection()
        {
        }

        public static IMatReinforcementECEN GetReinforcementMaterial(IMaterialFactory matFactory)
        {
            IMatReinforcement matReinforcement = matFactory.CreateMatReinforcement(4) as IMatReinforcement;

            IMatReinforcementECEN matReinforcementECEN = matReinforcement as IMatReinforcementECEN;
            // The three values are written over whatever the factory set, giving 500 MPa
            // characteristic yield, 525 MPa tensile strength and 2.5% ultimate strain (values in
            // Pa).
            matReinforcementECEN.Fyk = 500.0E6;
            matReinforcementECEN.Ftk = 525.0E6;
            matReinforcementECEN.Epsuk = 0.025;

            return matReinforcementECEN;
        }

        public static IMatConcrete GetConcreteMaterial(IMaterialFactory matFactory,//Factoría de materiales
                                                                    MatConcreteECEN.ConcreteEnum concreteMaterial
                                                                    )
        {
            IMatConcrete matConcrete = matFactory.CreateMatConcrete((int)concreteMaterial) as IMatConcrete;

            IMatConcreteECEN matConcreteECEN = matConcrete as IMatConcreteECEN;
            // The diagram type is set through the ECEN interface, but the same object is returned
            // through the general concrete interface.
            matConcreteECEN.DiagramType = ConcDiagramType.ParabolaRectangle;

            return matConcrete;
        }

        public static void SetReinforcementBarsToCSS(IReinforcedSection reinfSection, IMatReinforcementECEN matReinforcement, LongReinfLayerCreator longReinfCreator)
        {
            // The lower row has four bars at y = -0.203, with x running from -0.152 to 0.152 in
            // three equal gaps of about 0.1013. The third argument, 0.022, is the same for every
            // bar.
            longReinfCreator.AddNewSingleBarLayer(-0.152, -0.203, 0.022, matReinforcement, reinfSection);
            longReinfCreator.AddNewSingleBarLayer(-0.050670, -0.203, 0.022, matReinforcement, reinfSection);
            longReinfCreator.AddNewSingleBarLayer(0.050670, -0.203, 0.022, matReinforcement, reinfSection);
            longReinfCreator.AddNewSingleBarLayer(0.152, -0.203, 0.022, matReinforcement, reinfSection);

            // The upper row at y = +0.203 has only the two outer bars, so the section has four
            // bars at the bottom and two at the top.
            longReinfCreator.AddNewSingleBarLayer(0.152, 0.203, 0.022, matReinforcement, reinfSection);
            longReinfCreator.AddNewSingleBarLayer(-0.152, 0.203, 0.022, matReinforcement, reinfSection);
        }

        
        public static IReinforcedSection CreateCrossSection(CalculationsBase calculationsECEN,
                                                            MatConcreteECEN.ConcreteEnum concreteMaterial = MatConcreteECEN.ConcreteEnum.HA30,
                                                            ConcCementClass concCementClass = ConcCementClass.CEMENT_TYPE_N
                                                            )
        {
            // Insert Section
            IReinforcedSection reinfSection = calculationsECEN.CreateReinforcedSection();

            IList<ICssComponent> componentsList = new List<ICssComponent>();

            List<IdaComPoint2D> xyPolyline1 = new List<IdaComPoint2D>();//Creamos los puntos
            xyPolyline1.Add(new IdaComPoint2D(0.250, 0.000));
            xyPolyline1.Add(new IdaComPoint2D(0.250, -0.400));
            xyPolyline1.Add(new IdaComPoint2D(-0.250, -0.400));
            xyPolyline1.Add(new IdaComPoint2D(-0.250, 0.000));

            // The lower rectangle runs from y = 0 to -0.4 and is 0.5 wide, in HA20 concrete.
            ICssComponent component1 = new CssComponent(new Region2D(CssFactory.ConvertIListToPolyline2D(xyPolyline1)), GetConcreteMaterial(calculationsECEN.MaterialFactory, MatConcreteECEN.ConcreteEnum.HA20));
            componentsList.Add(component1);

            List<IdaComPoint2D> xyPolyline2 = new List<IdaComPoint2D>();
            xyPolyline2.Add(new IdaComPoint2D(0.250, 0.000));
            xyPolyline2.Add(new IdaComPoint2D(0.250, 0.400));
            xyPolyline2.Add(new IdaComPoint2D(-0.250, 0.400));
            xyPolyline2.Add(new IdaComPoint2D(-0.250, 0.000));

            // The upper rectangle mirrors the lower one from y = 0 to 0.4, in HA30. The two meet
            // along y = 0, so the whole section is 0.5 by 0.8.
            ICssComponent component2 = new CssComponent(new Region2D(CssFactory.ConvertIListToPolyline2D(xyPolyline2)), GetConcreteMaterial(calculationsECEN.MaterialFactory, MatConcreteECEN.ConcreteEnum.HA30));
            componentsList.Add(component2);

            // The two components are combined into one cross-section, which replaces the section's
            // CrossSection.
            reinfSection.CrossSection = calculationsECEN.CssFactory.CreateCrossSectionFromCssComponents(componentsList);

            return reinfSection;
        }
    }
}
