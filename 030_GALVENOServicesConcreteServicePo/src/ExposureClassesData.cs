/*
 * Supplies ready-made Ec2 exposure class settings for the service tests. Each static method
 * creates a new ExposureClassesDataEc2 and sets six flags that switch the attack categories on or
 * off. It also assigns a class to every category, even one whose flag is false. The classes are
 * XC3, XD1, XS1, XF1 and XA1 in every method except the last, which uses XF2 for freeze attack. So
 * the methods differ mainly in which flags are true.
 */
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.Ec2.ServicePoint.Logic.ExposureClasses;
using GALVENO.Services.Setup.Concrete.Ec2;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
    public class ExposureClassesData
    {
        public ExposureClassesData()
        {
        }
        /// <summary>
        /// Only NoCorrosionCheck is true. The other five flags are false, though their classes are
        /// still filled in.
        /// </summary>
        public static IExposureClassesDataEc2 DefinitionExposureClassesData_X0_XC1()
        {      
            var exposureClassesData = new ExposureClassesDataEc2();
            exposureClassesData.NoCorrosionCheck = true;
            exposureClassesData.CarbonationCheck = false;
            exposureClassesData.ChloridesCheck = false;
            exposureClassesData.ChloridesFromSeaCheck = false;
            exposureClassesData.FreezeAttackCheck = false;
            exposureClassesData.ChemicalAttackCheck = false;           

            exposureClassesData.Carbonation = ExposureClassEc2.XC3;
            exposureClassesData.Chlorides = ExposureClassEc2.XD1;
            exposureClassesData.ChloridesFromSea = ExposureClassEc2.XS1;
            exposureClassesData.FreezeAttack = ExposureClassEc2.XF1;
            exposureClassesData.ChemicalAttack = ExposureClassEc2.XA1;

            return exposureClassesData;

        }

        /// <summary>
        /// Only CarbonationCheck is true, with carbonation class XC3.
        /// </summary>
        public static IExposureClassesDataEc2 DefinitionExposureClassesData_XC2_XC3_XC4()
        {
            var exposureClassesData = new ExposureClassesDataEc2();
            exposureClassesData.NoCorrosionCheck = false;
            exposureClassesData.CarbonationCheck = true;
            exposureClassesData.ChloridesCheck = false;
            exposureClassesData.ChloridesFromSeaCheck = false;
            exposureClassesData.FreezeAttackCheck = false;
            exposureClassesData.ChemicalAttackCheck = false;

            exposureClassesData.Carbonation = ExposureClassEc2.XC3;
            exposureClassesData.Chlorides = ExposureClassEc2.XD1;
            exposureClassesData.ChloridesFromSea = ExposureClassEc2.XS1;
            exposureClassesData.FreezeAttack = ExposureClassEc2.XF1;
            exposureClassesData.ChemicalAttack = ExposureClassEc2.XA1;

            return exposureClassesData;
        }

        /// <summary>
        /// Only ChloridesCheck is true, with chloride class XD1. ChloridesFromSeaCheck stays false.
        /// </summary>
        public static IExposureClassesDataEc2 DefinitionExposureClassesData_XD3()
        {
            var exposureClassesData = new ExposureClassesDataEc2();
            exposureClassesData.NoCorrosionCheck = false;
            exposureClassesData.CarbonationCheck = false;
            exposureClassesData.ChloridesCheck = true;
            exposureClassesData.ChloridesFromSeaCheck = false;
            exposureClassesData.FreezeAttackCheck = false;
            exposureClassesData.ChemicalAttackCheck = false;

            exposureClassesData.Carbonation = ExposureClassEc2.XC3;
            exposureClassesData.Chlorides = ExposureClassEc2.XD1;
            exposureClassesData.ChloridesFromSea = ExposureClassEc2.XS1;
            exposureClassesData.FreezeAttack = ExposureClassEc2.XF1;
            exposureClassesData.ChemicalAttack = ExposureClassEc2.XA1;

            return exposureClassesData;
        }

        /// <summary>
        /// Sets exactly the same flags and classes as DefinitionExposureClassesData_XD3. Only
        /// ChloridesCheck is true, with class XD1, and ChloridesFromSeaCheck stays false, so the
        /// sea chloride category is not switched on.
        /// </summary>
        public static IExposureClassesDataEc2 DefinitionExposureClassesData_XD1_XD2_XS1_XS2_XS3()
        {
            var exposureClassesData = new ExposureClassesDataEc2();
            exposureClassesData.NoCorrosionCheck = false;
            exposureClassesData.CarbonationCheck = false;
            exposureClassesData.ChloridesCheck = true;
            exposureClassesData.ChloridesFromSeaCheck = false;
            exposureClassesData.FreezeAttackCheck = false;
            exposureClassesData.ChemicalAttackCheck = false;

            exposureClassesData.Carbonation = ExposureClassEc2.XC3;
            exposureClassesData.Chlorides = ExposureClassEc2.XD1;
            exposureClassesData.ChloridesFromSea = ExposureClassEc2.XS1;
            exposureClassesData.FreezeAttack = ExposureClassEc2.XF1;
            exposureClassesData.ChemicalAttack = ExposureClassEc2.XA1;

            return exposureClassesData;
        }


        /// <summary>
        /// Only FreezeAttackCheck is true, with freeze class XF1.
        /// </summary>
        public static IExposureClassesDataEc2 DefinitionExposureClassesData_Only_XF1()
        {
            var exposureClassesData = new ExposureClassesDataEc2();
            exposureClassesData.NoCorrosionCheck = false;
            exposureClassesData.CarbonationCheck = false;
            exposureClassesData.ChloridesCheck = false;
            exposureClassesData.ChloridesFromSeaCheck = false;
            exposureClassesData.FreezeAttackCheck = true;
            exposureClassesData.ChemicalAttackCheck = false;

            exposureClassesData.Carbonation = ExposureClassEc2.XC3;
            exposureClassesData.Chlorides = ExposureClassEc2.XD1;
            exposureClassesData.ChloridesFromSea = ExposureClassEc2.XS1;
            exposureClassesData.FreezeAttack = ExposureClassEc2.XF1;
            exposureClassesData.ChemicalAttack = ExposureClassEc2.XA1;

            return exposureClassesData;
        }


        /// <summary>
        /// The only method that turns on more than one check. Carbonation (XC3), chlorides (XD1)
        /// and freeze attack are on, with freeze attack's class set to XF2 instead of XF1.
        /// No-corrosion, sea chloride and chemical checks stay off.
        /// </summary>
        public static IExposureClassesDataEc2 DefinitionExposureClassesData_XD1_XC3_XF2()
        {
            var exposureClassesData = new ExposureClassesDataEc2();
            exposureClassesData.NoCorrosionCheck = false;
            exposureClassesData.CarbonationCheck = true;
            exposureClassesData.ChloridesCheck = true;
            exposureClassesData.ChloridesFromSeaCheck = false;
            exposureClassesData.FreezeAttackCheck = true;
            exposureClassesData.ChemicalAttackCheck = false;

            exposureClassesData.Carbonation = ExposureClassEc2.XC3;
            exposureClassesData.Chlorides = ExposureClassEc2.XD1;
            exposureClassesData.ChloridesFromSea = ExposureClassEc2.XS1;
            exposureClassesData.FreezeAttack = ExposureClassEc2.XF2;
            exposureClassesData.ChemicalAttack = ExposureClassEc2.XA1;

            return exposureClassesData;
        }



    }
}
