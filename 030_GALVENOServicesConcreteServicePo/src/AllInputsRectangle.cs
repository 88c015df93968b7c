/*
 * Builds test inputs around one rectangular concrete section, 0.40 by 0.50, made through
 * CssFactory.CreateRectangle. The material helpers get concrete, bar and tendon materials from the
 * factory and then write fixed properties over whatever the factory set. Two layout helpers place
 * six bars or six ducted tendons on a section. Each GetModel variant creates its own
 * StandardSectionCalculationECEN, so models share no state, and keeps the same order: create the
 * section, assign the concrete rectangle, add tendons and/or bars, then convert through
 * GetReinforcedSectionModel with ConcreteSetup, ReinfSectModelType.Train and an age of 28 days.
 */
using GALVENO.Analysis;
using GALVENO.Geometry2D;
using GALVENO.InteropSupport;
using GALVENO.Material;
using GALVENO.Mathematics;
using GALVENO.ReinforcedSection;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Setup;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;
using static GALVENO.StructModel.Libraries.Material.ECEN.MatConcreteECEN;
using static GALVENO.StructModel.Libraries.Material.ECEN.MatPrestressSteelECEN;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class AllInputsRectangle
    {
        public AllInputsRectangle()
        {
        }

        /// <summary>
        /// With a non-null factory the material comes from CreateMatPrestressSteel(orderInCode).
        /// With a null factory it is constructed directly and its order is set to Y1860S7G15_R2
        /// whatever orderInCode holds. The factory result must be an IMatPrestressSteelECEN;
        /// otherwise the as-cast leaves mtp null and the first setter throws
        /// NullReferenceException.
        /// </summary>
        public static IMatPrestressSteelECEN GetTendonMaterial_Example(IMaterialFactory matFactory, int orderInCode = (int)PrestressSteelEnum.Y1860S7G15_R2)
        {
            IMatPrestressSteelECEN mtp;
            if (matFactory == null)
            {
                mtp = new MatPrestressSteelECEN();
                ((IMaterial)mtp).SetOrderInCode((int)PrestressSteelEnum.Y1860S7G15_R2);
            }
            else
            {
                mtp = matFactory.CreateMatPrestressSteel(orderInCode) as IMatPrestressSteelECEN;
            }
            // These values overwrite the material from either branch, so every caller gets E
            // 1.95e+11, Fpk 1.86e+9 and Fp01k 1.64e+9 even when orderInCode names another type,
            // such as PlainRoundBarBst420 below; Fp01k/Fpk = 1.64/1.86, about 0.88.
            mtp.E = 1.95e+11; //Pa
            mtp.Fpk = 1.86e+9; //Pa
            mtp.Fp01k = 1.64e+9; //Pa
            mtp.Epsuk = 0.035; // [-]
            mtp.DiagramType= ReinfDiagramType.ElasticIdealPlastic;
            return mtp;
        }
        /// <summary>
        /// Always requests B500B and has no null-factory branch, so matFactory must be non-null.
        /// The result must implement IMatReinforcementECEN for the setters to run; the written
        /// values give Ftk/Fyk = 525/500 = 1.05.
        /// </summary>
        public static IMatReinforcementECEN GetReinforcementMaterial_Example(IMaterialFactory matFactory)
        {
            IMatReinforcement mtr = matFactory.CreateMatReinforcement((int)ReinforcementEnum.B500B) as IMatReinforcement;
            IMatReinforcementECEN mt = mtr as IMatReinforcementECEN;
            mt.Fyk = 500e+6; //Pa
            mt.Ftk = 525e+6; //Pa
            mt.Epsuk = 0.025; // [-]
            return mt;
        }
        /// <summary>
        /// The concrete argument only selects the factory object: the strengths and strains written
        /// below are the same for every class, so a C20_25 request still gets Fck 45e+6 and Ecm
        /// 36e+9.
        /// </summary>
        public static IMatConcrete GetConcreteMaterial_Example(IMaterialFactory matFactory, ConcreteEnum concrete = ConcreteEnum.C45_55)
        {
            IMatConcrete conc = matFactory.CreateMatConcrete((int)concrete) as IMatConcrete;
            IMatConcreteECEN conc_ecen = conc as IMatConcreteECEN;
            // Switched off before the explicit values are written, and each of those values is
            // then set by hand, e.g. Fcm = Fck + 8e+6 = 53e+6.
            conc_ecen.CalculateDependentValues= false;
            conc_ecen.Fck= 45e+6;
            conc_ecen.Fcm=53e+6;
            conc_ecen.Fctm=03.8e+6;
            conc_ecen.Fctk_0_05=2.7e+6;
            conc_ecen.Fctk_0_95=4.9e+6;
            conc_ecen.Ecm=36e+9;
            conc_ecen.Epsc1=1.75e-3;
            conc_ecen.Epscu1=3.5e-3;
            conc_ecen.Epsc2=2.0e-3;
            conc_ecen.Epscu2=3.5e-3;
            conc_ecen.Epsc3=1.75e-3;
            conc_ecen.Epscu3=3.5e-3;
            conc_ecen.NFactor=2;
            // CreateCrossSection overwrites this diagram type with its own argument after this
            // method returns.
            conc_ecen.DiagramType = ConcDiagramType.ParabolicRectangle;
            return conc;
        }

        /// <summary>
        /// Adds six bars with the same 0.022 size value and material. Four lie along y = -0.203 at
        /// x = -0.152, -0.05067, +0.05067 and +0.152, spaced 0.304 / 3 ≈ 0.10133 apart; two lie
        /// along y = +0.203 at x = ±0.152. Each call passes reinfSection to the creator.
        /// </summary>
        public static void SetReinforcementBarsToCSS_Example(IReinforcedSection reinfSection, IMatReinforcementECEN matReinforcement, LongReinfLayerCreator longReinfCreator)
        {
            longReinfCreator.AddNewSingleBarLayer(-0.15200, -0.20300, 0.022, matReinforcement, reinfSection);
            longReinfCreator.AddNewSingleBarLayer(-0.05067, -0.20300, 0.022, matReinforcement, reinfSection);
            longReinfCreator.AddNewSingleBarLayer(+0.05067, -0.20300, 0.022, matReinforcement, reinfSection);
            longReinfCreator.AddNewSingleBarLayer(+0.15200, -0.20300, 0.022, matReinforcement, reinfSection);
            longReinfCreator.AddNewSingleBarLayer(+0.15200, +0.20300, 0.022, matReinforcement, reinfSection);
            longReinfCreator.AddNewSingleBarLayer(-0.15200, +0.20300, 0.022, matReinforcement, reinfSection);
        }

        /// <summary>
        /// Builds one tendon material and shares it across six single-strand tendons, each in a
        /// metal duct with size value 0.013. Four lie along y = -0.202 at x = ±0.102 and ±0.034,
        /// spaced 0.068 apart; two lie along y = +0.202 at x = ±0.102.
        /// </summary>
        public static void SetTendonsToCSS_Example(IReinforcedSection reinfSection, IMaterialFactory matFactory, TendonsCssCreator tendonsCssCreator, PrestressSteelEnum tendon = PrestressSteelEnum.Y1860S7G15_R2)
        {
            IMatPrestressSteelECEN mtp = GetTendonMaterial_Example(matFactory, (int)tendon);
            tendonsCssCreator.AddTendonAndDuct(-0.10200, -0.20200, 0.013, mtp, MaterialDuct.MetalDuct, strandCount: 1, ofStrandCount: 1, reinfSection); // dolu vlevo
            tendonsCssCreator.AddTendonAndDuct(-0.03400, -0.20200, 0.013, mtp, MaterialDuct.MetalDuct, strandCount: 1, ofStrandCount: 1, reinfSection); // dolu uprostred vlevo
            tendonsCssCreator.AddTendonAndDuct(+0.03400, -0.20200, 0.013, mtp, MaterialDuct.MetalDuct, strandCount: 1, ofStrandCount: 1, reinfSection); // dolu uprostred vpravo
            tendonsCssCreator.AddTendonAndDuct(+0.10200, -0.20200, 0.013, mtp, MaterialDuct.MetalDuct, strandCount: 1, ofStrandCount: 1, reinfSection); // dolu uplne vpravo
            tendonsCssCreator.AddTendonAndDuct(-0.10200, +0.20200, 0.013, mtp, MaterialDuct.MetalDuct, strandCount: 1, ofStrandCount: 1, reinfSection); // nahore vlevo
            tendonsCssCreator.AddTendonAndDuct(+0.10200, +0.20200, 0.013, mtp, MaterialDuct.MetalDuct, strandCount: 1, ofStrandCount: 1, reinfSection); // nahore uplne vpravo
        }

        /// <summary>
        /// Returns a section that holds only the concrete rectangle, with no reinforcement and no
        /// model conversion. Its defaults (C20_25, Bilinear) differ from the GetModel defaults. The
        /// diagram type is set after GetConcreteMaterial_Example has set ParabolicRectangle, so the
        /// argument wins.
        /// </summary>
        public static IReinforcedSection CreateCrossSection(CalculationsBase calculationsEC2, ConcreteEnum concreteMaterial = ConcreteEnum.C20_25, ConcDiagramType DiagramType = ConcDiagramType.Bilinear)
        {
            IReinforcedSection reinfSection = calculationsEC2.CreateReinforcedSection();
            IMatConcrete mc = GetConcreteMaterial_Example(calculationsEC2.MaterialFactory, concreteMaterial);
            ((IMatConcreteECEN)mc).DiagramType = DiagramType;
            reinfSection.CrossSection = calculationsEC2.CssFactory.CreateRectangle(0.40, 0.50, mc); // 400x500mm overall
            return reinfSection;
        }

        /// <summary>
        /// Tendon-only variant: the six ducted tendons from SetTendonsToCSS_Example and no ordinary
        /// bars.
        /// </summary>
        public static IReinforcedSectModel GetModel(ConcreteEnum concrete = ConcreteEnum.C45_55, PrestressSteelEnum tendon = PrestressSteelEnum.Y1860S7G15_R2)
        {
            StandardSectionCalculationECEN calculationsEC2 = new StandardSectionCalculationECEN(NationalAnnexCode.Default);
            IReinforcedSection reinfSection = calculationsEC2.CreateReinforcedSection(); 
            IMatConcrete mc = GetConcreteMaterial_Example(calculationsEC2.MaterialFactory, concrete);
            reinfSection.CrossSection = calculationsEC2.CssFactory.CreateRectangle(0.40, 0.50, mc); // 400x500mm overall
            SetTendonsToCSS_Example(reinfSection, calculationsEC2.MaterialFactory, calculationsEC2.TendonCreator, tendon);
            // Conversion runs last, once the cross-section and reinforcement are in place;
            // Conversions.DaysToSystem turns the 28-day age into the value this call takes.
            return calculationsEC2.GetReinforcedSectionModel(calculationsEC2.ConcreteSetup, reinfSection, ReinfSectModelType.Train, Conversions.DaysToSystem(28));
        }

        /// <summary>
        /// Puts two members on x = 0 through TendonCreator, each with strandCount 1 of 1. The first
        /// is a Y1860S7G15_R2 strand at y = -0.202 with duct value 0.014; the second is a
        /// PlainRoundBarBst420 member at y = -0.170 with duct value 0.026.
        /// </summary>
        public static IReinforcedSectModel GetModel_Tendon_PlainRoundBar(ConcreteEnum concrete = ConcreteEnum.C45_55)
        {
            StandardSectionCalculationECEN calculationsEC2 = new StandardSectionCalculationECEN(NationalAnnexCode.Default);
            IReinforcedSection reinfSection = calculationsEC2.CreateReinforcedSection(); 
            IMatConcrete mc = GetConcreteMaterial_Example(calculationsEC2.MaterialFactory, concrete);
            reinfSection.CrossSection = calculationsEC2.CssFactory.CreateRectangle(0.40, 0.50, mc); // 400x500mm overall

            IMatPrestressSteelECEN mtp = GetTendonMaterial_Example(calculationsEC2.MaterialFactory);
            // Although ordered as PlainRoundBarBst420, this material gets the same E, Fpk, Fp01k,
            // Epsuk and diagram type as mtp from GetTendonMaterial_Example.
            IMatPrestressSteelECEN mReinf = GetTendonMaterial_Example(calculationsEC2.MaterialFactory, (int)PrestressSteelEnum.PlainRoundBarBst420);
            calculationsEC2.TendonCreator.AddTendonAndDuct(0.00000, -0.20200, 0.014, mtp, MaterialDuct.MetalDuct, 1, 1, reinfSection);
            calculationsEC2.TendonCreator.AddTendonAndDuct(0.00000, -0.17000, 0.026, mReinf, MaterialDuct.MetalDuct, 1, 1, reinfSection);
            return calculationsEC2.GetReinforcedSectionModel(calculationsEC2.ConcreteSetup, reinfSection, ReinfSectModelType.Train, Conversions.DaysToSystem(28));
        }

        /// <summary>
        /// Same two tendons as GetModel_Tendon_PlainRoundBar, plus the six B500B bars from
        /// SetReinforcementBarsToCSS_Example.
        /// </summary>
        public static IReinforcedSectModel GetModel_Tendon_PlainRoundBar_Reinforcement(ConcreteEnum concrete = ConcreteEnum.C45_55)
        {
            StandardSectionCalculationECEN calculationsEC2 = new StandardSectionCalculationECEN(NationalAnnexCode.Default);
            IReinforcedSection reinfSection = calculationsEC2.CreateReinforcedSection(); 
            IMatConcrete mc = GetConcreteMaterial_Example(calculationsEC2.MaterialFactory, concrete);
            reinfSection.CrossSection = calculationsEC2.CssFactory.CreateRectangle(0.40, 0.50, mc); // 400x500mm overall

            IMatPrestressSteelECEN mtp = GetTendonMaterial_Example(calculationsEC2.MaterialFactory);
            IMatPrestressSteelECEN mReinf = GetTendonMaterial_Example(calculationsEC2.MaterialFactory, (int)PrestressSteelEnum.PlainRoundBarBst420);
            calculationsEC2.TendonCreator.AddTendonAndDuct(0.00000, -0.20200, 0.014, mtp, MaterialDuct.MetalDuct, 1, 1, reinfSection);
            calculationsEC2.TendonCreator.AddTendonAndDuct(0.00000, -0.17000, 0.026, mReinf, MaterialDuct.MetalDuct, 1, 1, reinfSection);

            IMatReinforcementECEN mReinforcement = GetReinforcementMaterial_Example(calculationsEC2.MaterialFactory);
            SetReinforcementBarsToCSS_Example(reinfSection, mReinforcement, calculationsEC2.LongReinfCreator);
            return calculationsEC2.GetReinforcedSectionModel(calculationsEC2.ConcreteSetup, reinfSection, ReinfSectModelType.Train, Conversions.DaysToSystem(28));
        }

        /// <summary>
        /// Uses both tendon creators on x = 0. AddTendon places a strand at y = -0.202 with no duct
        /// argument; AddTendonAndDuct places one at y = -0.170 inside a 0.014 metal duct. Both use
        /// the same mtp object.
        /// </summary>
        public static IReinforcedSectModel GetModel_Tendons_Pre_Post_Tensioned(ConcreteEnum concrete = ConcreteEnum.C45_55)
        {
            StandardSectionCalculationECEN calculationsEC2 = new StandardSectionCalculationECEN(NationalAnnexCode.Default);
            IReinforcedSection reinfSection = calculationsEC2.CreateReinforcedSection(); 
            IMatConcrete mc = GetConcreteMaterial_Example(calculationsEC2.MaterialFactory, concrete);
            reinfSection.CrossSection = calculationsEC2.CssFactory.CreateRectangle(0.40, 0.50, mc); // 400x500mm overall

            IMatPrestressSteelECEN mtp = GetTendonMaterial_Example(calculationsEC2.MaterialFactory);

            calculationsEC2.TendonCreator.AddTendon(0.00000, -0.20200, mtp, strandCount: 1, ofStrandCount: 1, reinfSection);
            calculationsEC2.TendonCreator.AddTendonAndDuct(0.00000, -0.17000, 0.014, mtp, MaterialDuct.MetalDuct, 1, 1, reinfSection);
            return calculationsEC2.GetReinforcedSectionModel(calculationsEC2.ConcreteSetup, reinfSection, ReinfSectModelType.Train, Conversions.DaysToSystem(28));
        }

        /// <summary>
        /// Bar-only variant: the concrete rectangle plus the six B500B bars, with no tendons.
        /// </summary>
        public static IReinforcedSectModel GetModel_Reinforcement(ConcreteEnum concrete = ConcreteEnum.C45_55)
        {
            StandardSectionCalculationECEN calculationsEC2 = new StandardSectionCalculationECEN(NationalAnnexCode.Default);
            IReinforcedSection reinfSection = calculationsEC2.CreateReinforcedSection(); 
            IMatConcrete mc = GetConcreteMaterial_Example(calculationsEC2.MaterialFactory, concrete);
            reinfSection.CrossSection = calculationsEC2.CssFactory.CreateRectangle(0.40, 0.50, mc); // 400x500mm overall

            IMatReinforcementECEN mReinforcement = GetReinforcementMaterial_Example(calculationsEC2.MaterialFactory);
            SetReinforcementBarsToCSS_Example(reinfSection, mReinforcement, calculationsEC2.LongReinfCreator);
            return calculationsEC2.GetReinforcedSectionModel(calculationsEC2.ConcreteSetup, reinfSection, ReinfSectModelType.Train, Conversions.DaysToSystem(28));
        }
    }
}
