/*
 * Compares shear reinforcement recognized from input data with a layout's data. It returns
 * eRecognized_Fully only when section type, member type and stirrup count match, and each stirrup
 * pair also matches in cuts type and branch orientation. Any difference gives eUnknownLayout.
 */
using System.Linq;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.Recognizer;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Stirrups
{
    public class XEP_ShearReinfComparer : IXEP_ShearReinfComparer
    {
        public IXEP_eReinfRecognitionResult CompareShearReinf(IXEP_ShearReinforcementLayoutData dataEmd, IXEP_ShearReinforcementLayoutData dataLayout)
        {
            if(!CheckData(dataEmd, dataLayout))
                return IXEP_eReinfRecognitionResult.eUnknownLayout;

            return IXEP_eReinfRecognitionResult.eRecognized_Fully;
        }

        bool CheckData(IXEP_ShearReinforcementLayoutData dataEmd, IXEP_ShearReinforcementLayoutData dataLayout)
        {
            if (dataEmd.CrossSectionType != dataLayout.CrossSectionType)
                return false;

            if (dataEmd.MemberType != dataLayout.MemberType)
                return false;

            if (dataEmd.Stirrups.Items.Count != dataLayout.Stirrups.Items.Count())
                return false;

            // Stirrups are paired by the same index, from 0 up to one less than the count, so
            // matching stirrups stored under different indices count as a mismatch.
            for (int i = 0; i < dataEmd.Stirrups.Items.Count; i++)
            {
                if (CheckStirrup(dataEmd.Stirrups.Items[i], dataLayout.Stirrups.Items[i]) == false)
                    return false;
            }

            return true;
        }

        bool CheckStirrup(IXEP_StirrupData dataEmd, IXEP_StirrupData dataLayout)
        {
            // Only cuts type and branch orientation are compared. Diameter, spacing, material and
            // the other stirrup fields may differ without changing the result.
            if (dataEmd.CutsType != dataLayout.CutsType)
                return false;

            if (dataEmd.BranchOrientation != dataLayout.BranchOrientation)
                return false;
            
            return true;
        }
    }
}
