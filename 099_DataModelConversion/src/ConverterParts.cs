using System;
using System.Collections.Generic;
using System.Linq;
using DataModelConversion.ConversionUtils.AdmChange;
using DataModelConversion.ConversionUtils.Conversion;
using DataModelConversion.ConversionUtils.Export;
using DataServer;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;

namespace DataModelConversion
{
    /// <summary>
    /// The kinds of structure a load building load stands for (LG loads).
    /// </summary>
    public enum StructureType
    {
        stDead,
        stActive,
        stInert,
    }

    public partial class CNordevanEnumConversions
    {
        /// <summary>
        /// The main program's code of a value: from the value's table, else from the table of its dependency (the
        /// action type of a load case type), else the value given.
        /// </summary>
        public Int32 MapToNordevanEnum(object enumValue, Int32 value, object enumValueDependency)
        {
            if (enumValue == null)
            {
                return value;
            }

            if (m_definition.EnumConversionData.ContainsKey(enumValue.GetType()))
            {
                return m_definition.EnumConversionData[enumValue.GetType()].Convert(enumValue);
            }

            if (enumValue is LoadCaseType loadCaseType && enumValueDependency is ActionType actionType)
            {
                return ConvertLoadCaseType(actionType, loadCaseType);
            }

            if (enumValue is Load load)
            {
                return ConvertLGLoad(load);
            }

            return value;
        }
    }

    public partial class LoadAngleConverter
    {
        /// <summary>
        /// The data server holds a load's angle as the Nordevan object does, so there is nothing to turn.
        /// </summary>
        public static unsafe void ToTortetra(FixersTortetraContext* context, INordevanObject load)
        {
        }

        public static unsafe void ToNordevan(FixersTortetraContext* context, INordevanObject load)
        {
        }
    }

    public unsafe partial class CTortetraGuidCache
    {
        /// <summary>
        /// The classes of the data server whose elements come from analysis-model objects, made on first use.
        /// </summary>
        public RangeBounds* GuidCacheTortetra()
        {
            if (m_guidCacheTortetra == null)
            {
                var classIds = new HashSet<Guid>(typeof(NordevanStructuralMaterial).Assembly.GetTypes().Select(NordevanDsElementMapper.ClassId).Where(id => id != Guid.Empty));
                m_guidCacheTortetra = (RangeBounds*)DsHandles.Create(classIds);
            }

            return m_guidCacheTortetra;
        }
    }

    public partial class ResultExportContextTortetra
    {
        public unsafe DataModelConversionNative.ResultExportContextTortetraNative* ContextNative() => m_contextNative;

        private unsafe void ReleaseNativeContext()
        {
            if (m_contextNative != null)
            {
                DsHandles.Release((IntPtr)m_contextNative);
                m_contextNative = null;
            }
        }
    }

    public partial class GeneralCrossSectionReader
    {
        private unsafe CrossSectionType? CrossSectionTypeOf(IEP_DsElement* pSource)
        {
            return new NordevanDsElementMapper(DsElement.From(pSource)?.Server ?? new DsServer(), null).GetValue(DsElement.From(pSource), typeof(NordevanStructuralCrossSection), nameof(NordevanStructuralCrossSection.CrossSectionType)) as CrossSectionType?;
        }

        private unsafe bool IsGeneralCss(IEP_DsElement* pSource) => CrossSectionTypeOf(pSource) == CrossSectionType.General;

        private unsafe bool IsUnknownCss(IEP_DsElement* pSource) => CrossSectionTypeOf(pSource) == CrossSectionType.Undefined;

        private unsafe bool IsPairIvar(IEP_DsElement* pSource) => CrossSectionTypeOf(pSource) == CrossSectionType.Pairs;

        private unsafe bool IsNumericalCss(IEP_DsElement* pSource) => CrossSectionTypeOf(pSource) == CrossSectionType.Single;

        /// <summary>
        /// The outline and the section values that a cross-section element holds.
        /// </summary>
        public unsafe CrossSectionReadingData ReadCrossSection(IEP_DsElement* pSource, NordevanProcessedCache processed)
        {
            var element = DsElement.From(pSource);
            if (element == null)
            {
                return null;
            }

            var mapper = new NordevanDsElementMapper(element.Server, null);
            return new CrossSectionReadingData
            {
                IsCssForGeneralCssExport = IsCssForGeneralCssExport(pSource),
                Definition = mapper.GetValue(element, typeof(NordevanStructuralCrossSection), nameof(NordevanStructuralCrossSection.Definition)) as NordevanCompositeProfileDefinition,
                CrossSectionalProperties = mapper.GetValue(element, typeof(NordevanStructuralCrossSection), nameof(NordevanStructuralCrossSection.CrossSectionalProperties)) as NordevanCrossSectionalProperties,
            };
        }
    }

    public partial class GeneralCrossSectionWriter
    {
        /// <summary>
        /// Writes the outline of a general cross-section to its element.
        /// </summary>
        public unsafe void WriteGeneralCss(IEP_DsHandler* pDs, IEP_DsElement* pTarget, NordevanStructuralCrossSection source)
        {
            var element = DsElement.From(pTarget);
            if (element != null && source != null)
            {
                new NordevanDsElementMapper(element.Server, null).Write(source, element);
            }
        }
    }

    public partial class CCrossSectionFixerToTortetra
    {
        private unsafe void WriteNoGeneralCss(IEP_DsHandler* pDs, IEP_DsElement* pTarget, FixWithSourceElemContext css)
        {
            var element = DsElement.From(pTarget);
            if (element != null)
            {
                new NordevanDsElementMapper(element.Server, null).Write(css.Item, element);
            }
        }
    }

    public partial class CStructuralLoadCombinationFixerToNordevan
    {
        public CStructuralLoadCombinationFixerToNordevan(LoadCombinationFixer fixer)
        {
            m_fixer = GarveNor.CodeContracts.Guard.IsNotNull(fixer, nameof(fixer));
        }
    }

    public partial class CStructuralSurfaceActionFreeFixerToNordevan
    {
        public unsafe CStructuralSurfaceActionFreeFixerToNordevan(SurfaceActionFreeHelper helper, CGeomUtils* utils)
        {
            m_helper = GarveNor.CodeContracts.Guard.IsNotNull(helper, nameof(helper));
            m_utils = utils;
            m_changeDataStorage = new Dictionary<int, ChangeDataForArc>();
        }
    }

    /// <summary>
    /// Fixer of the 2D members made from elements of the data server.
    /// </summary>
    public class CStructuralSurfaceMemberFixerToNordevan : CFixerToNordevan
    {
        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
        }
    }

    /// <summary>
    /// Fixer of the load cases made from elements of the data server.
    /// </summary>
    public class CStructuralLoadCaseFixerToNordevan : CFixerToNordevan
    {
        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
        }
    }

    /// <summary>
    /// Fixer of the load groups made from elements of the data server.
    /// </summary>
    public class LoadGroupFixerToNordevan : CFixerToNordevan
    {
        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
        }
    }

    /// <summary>
    /// Fixer of the solids (proxy elements) made from elements of the data server.
    /// </summary>
    public class Solid3DFixerToNordevan : CFixerToNordevan
    {
        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
        }
    }

    /// <summary>
    /// Fixer of the storeys made from elements of the data server.
    /// </summary>
    public class StoreyFixerToNordevan : CFixerToNordevan
    {
        unsafe public override void FixWithSourceElem(IEP_DsHandler* pDs, IEP_DsElement* pSource, FixWithSourceElemContext target)
        {
        }
    }
}

namespace Geometry
{
    public partial class GeometryHelp
    {
        private static unsafe NordevanStructuralPointConnection Convert(EP_POINT3D* point)
        {
            return new NordevanStructuralPointConnection { X = point->x, Y = point->y, Z = point->z };
        }
    }
}

internal partial class GeneratedLoadSurfaceFixerToNordevan
{
    /// <summary>
    /// Points the load at the exported load case whose element the load's element refers to.
    /// </summary>
    private unsafe void SetLoadCase(IEP_DsElement* pSource, Dictionary<int, INordevanObject> loadCases, NordevanStructuralGeneratedSurfaceAction load)
    {
        var element = DsElement.From(pSource);
        var loadCase = element == null || load == null ? null : new DataModelConversion.NordevanDsElementMapper(element.Server, null).GetValue(element, load.GetType(), nameof(load.LoadCase)) as INordevanObject;
        if (loadCase != null && loadCases.TryGetValue(loadCase.NordevanId, out var exported))
        {
            load.LoadCase = (NordevanStructuralLoadCase)exported;
        }
    }
}
