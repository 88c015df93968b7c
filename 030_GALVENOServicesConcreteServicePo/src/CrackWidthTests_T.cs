using System.Xml.Serialization;
using GALVENO.Common;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;
using GALVENO.Geometry2D;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.Analysis;
using GALVENO.DataModel;
using GALVENO.Object;
using GALVENO.Services;
using GALVENO.InteropSupport;
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.ServicePoint;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;




namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    /// <summary>
    /// Example cases that run the same rectangular prestressed section through the crack width
    /// check, one sign combination of axial force and bending moment per method.
    /// </summary>
    public class CrackWidthTests_T
    {
        public CrackWidthTests_T()
        {
           
        }

        // Ejemplo de cálculo de ancho de fisura
        public static IResSLSCrackWidthOneCombiEC2 Example_CrackWidthCalculation(GALVENO.Common.InternalForce forceFd, string filePath)
        {
            // A new calculation object is built on every call, so the forces added below never
            // pile up from one example onto the next.
            StandardSectionCalculationECEN standardCalculations = new StandardSectionCalculationECEN();

            // Insert Section
            IReinforcedSection reinfSection = standardCalculations.CreateReinforcedSection();

            (standardCalculations.ConcreteSetup as IConcSetupECEN).NA_LoadDuration.Value2 = 0.6;

            // Se crea un material de hormigón estándar (en este caso usa material EN 1992, crea uno nuevo si quieres utilizar otro tipo de material)
            IMatConcrete concreteMaterial = AllInputsRectangle.GetConcreteMaterial_Example(standardCalculations.MaterialFactory, MatConcreteECEN.ConcreteEnum.HA30);
            // Se crea una sección rectangular cogiendo propiedades del material creado en el paso anterior
            reinfSection.CrossSection = standardCalculations.CssFactory.CreateRectangle(0.4, 0.5, concreteMaterial);

            //Tendons
            AllInputsRectangle.SetTendonsToCSS_Example(reinfSection, standardCalculations.MaterialFactory, standardCalculations.TendonCreator, MatPrestressSteelECEN.PrestressSteelEnum.y1860S7_15_2);


            #region Load calculation

            // The time value passed here must match the one given to CheckCrack below; both use
            // 2419200.0, and changing only one of them changes which forces the check sees.
            standardCalculations.AddInternalForce(forceFd, CombinationType.Period_inf1year, LoadType.Deck_Representative, 2419200.0);

            // The cast with "as" gives null if the check returns some other result type, and the
            // next line would then throw a NullReferenceException.
            IResSLSCrackWidthEC2 resSLSCrackWidthEC2 = standardCalculations.CheckCrack(standardCalculations.ConcreteSetup, reinfSection, 2419200.0) as IResSLSCrackWidthEC2;

            // Only the extreme combination result is returned; the rest of the crack width result
            // is dropped.
            return resSLSCrackWidthEC2.CrackWidthExtremeCombi;

            #endregion
        }

        // Caso Simple de Axil de Tracción puro
        public IResSLSCrackWidthOneCombiEC2 Example_Rectangle_AxialTension()
        {
            // The filePath argument is accepted but never read by Example_CrackWidthCalculation,
            // so the name given here only labels the case.
            return Example_CrackWidthCalculation(new InternalForce(1000000.0, 0.0, 0.0), "Example_Rectangle_AxialTension");
        }

        // Caso Simple de Axil de Compresión puro
        public IResSLSCrackWidthOneCombiEC2 Example_Rectangle_AxialCompression()
        {
            return Example_CrackWidthCalculation(new InternalForce(-1000000.0, 0.0, 0.0), "Example_Rectangle_AxialCompression");
        }

        // Caso Simple de Momento Positivo puro
        public IResSLSCrackWidthOneCombiEC2 Example_Rectangle_PositiveMy()
        {
            // InternalForce takes N, My and a third component in that order; the axial cases set
            // the first value and the bending cases set the second.
            return Example_CrackWidthCalculation(new InternalForce(0.0, 200000.0, 0.0), "Example_Rectangle_PositiveMy");
        }

        // Caso Simple de Momento Negativo puro
        public IResSLSCrackWidthOneCombiEC2 Example_Rectangle_NegativeMy()
        {
            return Example_CrackWidthCalculation(new InternalForce(0.0, -200000.0, 0.0), "Example_Rectangle_NegativeMy");
        }

        // Caso Simple de Axil Positivo con Momento Positivo
        public IResSLSCrackWidthOneCombiEC2 Example_Rectangle_PositiveNPositiveMy()
        {
            return Example_CrackWidthCalculation(new InternalForce(200000.0, 200000.0, 0.0), "Example_Rectangle_PositiveNPositiveMy");
        }

        // Caso Axil Positivo sin Momento
        public IResSLSCrackWidthOneCombiEC2 Example_Rectangle_PositiveN()
        {
            return Example_CrackWidthCalculation(new InternalForce(200000.0, 0.0, 0.0), "Example_Rectangle_PositiveN");
        }

        // Caso Simple de Axil Negativo con Momento Positivo
        public IResSLSCrackWidthOneCombiEC2 Example_Rectangle_NegativeNPositiveMy()
        {
            return Example_CrackWidthCalculation(new InternalForce(-200000.0, 200000.0, 0.0), "Example_Rectangle_NegativeNPositiveMy");
        }

        // Caso Axil Negativo sin Momento
        public IResSLSCrackWidthOneCombiEC2 Example_Rectangle_NegativeN()
        {
            // Same load as Example_Rectangle_AxialCompression but with a fifth of the magnitude,
            // 200000 against 1000000.
            return Example_CrackWidthCalculation(new InternalForce(-200000.0, 0, 0.0), "Example_Rectangle_NegativeN");
        }

        // Caso Simple de Axil Negativo con Momento Negativo
        public IResSLSCrackWidthOneCombiEC2 Example_Rectangle_NegativeNNegativeMy()
        {
            return Example_CrackWidthCalculation(new InternalForce(-200000.0, -200000.0, 0.0), "Example_Rectangle_NegativeNNegativeMy");
        }

        // Caso Simple de Axil Positivo con Momento Negativo
        public IResSLSCrackWidthOneCombiEC2 Example_Rectangle_PositiveNNegativeMy()
        {
            return Example_CrackWidthCalculation(new InternalForce(200000.0, -200000.0, 0.0), "Example_Rectangle_PositiveNNegativeMy");
        }
    }
}
