/*
 * Limits the curve-member conversion toward Nordevan to NordevanStructuralCurveMember objects that
 * are not ribs. All other fixing behaviour is inherited from
 * CStructuralCurveMemberBaseFixerToNordevan.
 */
using DataModelConversion.ConversionUtils.Conversion;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using System.Runtime.InteropServices;

namespace DataModelConversion
{
    public class CStructuralCurveMemberFixerToNordevan : CStructuralCurveMemberBaseFixerToNordevan
    {
        /// <summary>
        /// The bool result is marshalled as a single byte when it crosses into unmanaged code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool IsValidType(INordevanObject newElem)
        {
            var nordevanCurveMember = newElem as NordevanStructuralCurveMember;

            // A null object, another type or any Rib member gives false.
            bool res = (nordevanCurveMember != null) && (nordevanCurveMember.Type != Member1DType.Rib);

            GC.KeepAlive(this);

            return res;
        }
    }
}
