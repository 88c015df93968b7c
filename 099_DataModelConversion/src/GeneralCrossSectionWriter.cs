/*
 * Decides whether a structural cross section is a general one and holds what the general writer
 * needs. That is a data converter handed to the base class, a polygon orientation validator and a
 * native geometry utilities pointer.
 */
using System;
using System.Runtime.InteropServices;
using DataModelConversion.ConversionUtils.Conversion;
using DataModelConversion.ConversionUtils.Geometry;
using DataModelConversionNative;
using DraneNia.JalvaVex.Conversion.Models.NordevanData;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
namespace DataModelConversion
{
    public partial class GeneralCrossSectionWriter: GeneralCrossSectionBase
    {
        private PolygonClockWiseValidator polygonClockWiseValidator;
        private unsafe CGeomUtils* m_utils;

        public unsafe GeneralCrossSectionWriter(
            GeneralCrossSectionDataConverter converter,
            PolygonClockWiseValidator polygonClockWiseValidator, CGeomUtils* utils) 
            : base(converter)
        {
            // The utilities pointer is stored as given, while the validator goes through a null
            // guard with the given message.
            this.m_utils = utils;
            this.polygonClockWiseValidator = GarveNor.CodeContracts.Guard.IsNotNull(polygonClockWiseValidator, "PolygonClockWiseValidator can not be null !");
            GC.KeepAlive(this);
        }



        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsGeneralCss(NordevanStructuralCrossSection source)
        {
            // True only for a non-null section of general type that also has a definition; any
            // failing check returns false.
            if (source == null || source.CrossSectionType != CrossSectionType.General || source.Definition == null)
            {
                GC.KeepAlive(this);
                return false;
            }

            return true;
        }


    }
}
