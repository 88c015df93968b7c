/*
 * Fills in the six translation and rotation stiffness fields of a converted rigid cross link from
 * its link type. It then records an information message on the context if the link cannot be
 * exported to Nordevan.
 */
using System;
using DataModelConversion.ConversionUtils;
using DataModelConversion.ConversionUtils.AdmChange;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using DraneNia.JalvaVex.Conversion.Contracts;
using GarveNor.CodeContracts;

namespace DataModelConversion
{
    public class CrossLinkFixerToNordevan : CFixerToNordevan
    {
        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
            NordevanRelConnectsRigidCross crossLink = null;

            // When any argument is null, the guard is given a false condition with
            // ArgumentException as the exception type and the "Invalid input !" message.
            if (pDs == null || pSource == null || target == null)
            {
                GarveNor.CodeContracts.Guard.IsTrue<ArgumentException>(false, "Invalid input !");
            }

            string message = "Target can not be null";
            // The converted cross link must already be in the context; the guard gets the "Target
            // can not be null" message for the case where it is missing.
            crossLink = GarveNor.CodeContracts.Guard.IsNotNull(target.GetItem<NordevanRelConnectsRigidCross>(), message);

            // A stiff cross link is fixed in all six directions.
            if (crossLink.Type == CrossLinkType.StiffCross)
            {
                crossLink.TranslationTypeX = CrossLinkStiffType.Stiff;
                crossLink.TranslationTypeY = CrossLinkStiffType.Stiff;
                crossLink.TranslationTypeZ = CrossLinkStiffType.Stiff;
                crossLink.RotationTypeX = CrossLinkStiffType.Stiff;
                crossLink.RotationTypeY = CrossLinkStiffType.Stiff;
                crossLink.RotationTypeZ = CrossLinkStiffType.Stiff;
            }
            else if (crossLink.Type == CrossLinkType.HingedCross)
            {
                crossLink.TranslationTypeX = CrossLinkStiffType.Stiff;
                crossLink.TranslationTypeY = CrossLinkStiffType.Stiff;
                crossLink.TranslationTypeZ = CrossLinkStiffType.Stiff;
                crossLink.RotationTypeX = CrossLinkStiffType.Flexible;
                crossLink.RotationTypeY = CrossLinkStiffType.Flexible;
                crossLink.RotationTypeZ = CrossLinkStiffType.Flexible;
            }

            // This check runs after the stiffness fields are set, so it sees the values chosen
            // above.
            if (!crossLink.IsValidForExportToNordevan())
            {
                target.AddInformationMsg(AdmModelExchangeInformationType.CrossLinkNotSupported, crossLink.MessageForExportToNordevan());
            }
        }
    }
}
