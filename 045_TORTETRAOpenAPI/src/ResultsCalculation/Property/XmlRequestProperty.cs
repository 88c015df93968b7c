using System.Xml;

using Results64Enums;

using TORTETRA.OpenAPI.Results;

namespace TORTETRA.OpenAPI.ResultsCalculation.Property
{
    /// <summary>
    /// One property of a result-table request: its descriptor (a Property element) and its data (a Data element
    /// with the value), both named alike. A property that does not apply to the key writes nothing.
    /// </summary>
    internal abstract class XmlRequestProperty
    {
        protected abstract bool Applies { get; }

        protected abstract string Name { get; }

        protected abstract string Value { get; }

        /// <summary>The property's GUID in the application, when it has one.</summary>
        protected virtual string Guid => null;

        /// <summary>The data-server id of the object the property selects, when it selects one.</summary>
        protected virtual int? DsId => null;

        public void PropertyDescriptor(XmlWriter xml_writer)
        {
            if (!Applies)
            {
                return;
            }

            xml_writer.WriteStartElement("Property");
            xml_writer.WriteAttributeString("Name", Name);
            if (Guid != null)
            {
                xml_writer.WriteAttributeString("Guid", Guid);
            }
            xml_writer.WriteEndElement();
        }

        public void WriteData(XmlWriter xml_writer)
        {
            if (!Applies)
            {
                return;
            }

            xml_writer.WriteStartElement("Data");
            xml_writer.WriteAttributeString("Name", Name);
            xml_writer.WriteAttributeString("Value", Value);
            if (DsId.HasValue)
            {
                xml_writer.WriteAttributeString("DsId", DsId.Value.ToString());
            }
            xml_writer.WriteEndElement();
        }
    }

    /// <summary>Whether the table is for load cases, combinations or classes.</summary>
    internal class TypeOfLoad : XmlRequestProperty
    {
        private readonly TypeOfLoadsHeader header;

        public TypeOfLoad(ResultKey key)
        {
            header = TypeOfLoadsHeader.CreateCalculationRequest(key, null);
        }

        protected override bool Applies => header != null;

        protected override string Name => "Type_of_load";

        protected override string Value => header.ValueName;
    }

    /// <summary>The load case, combination or class the table is for, by its data-server id.</summary>
    internal class SelectedCaseCombiClass : XmlRequestProperty
    {
        private readonly TypeOfLoadsHeader header;

        public SelectedCaseCombiClass(ResultKey key, Structure model)
        {
            header = TypeOfLoadsHeader.CreateCalculationRequest(key, model);
        }

        protected override bool Applies => header != null;

        protected override string Name => header.PropertyName;

        protected override string Value => header.Value;

        protected override string Guid => header.PropertyGuid;

        protected override int? DsId => header.DsId;
    }

    /// <summary>For beam deformations: absolute or relative values.</summary>
    internal class TypeOfValuesForDeformation1D : XmlRequestProperty
    {
        private readonly eResultType resultType;

        public TypeOfValuesForDeformation1D(eResultType resultType)
        {
            this.resultType = resultType;
        }

        protected override bool Applies => resultType == eResultType.belveNixBeamDeformation || resultType == eResultType.belveNixBeamRelativeDeformation;

        protected override string Name => "Type_of_values";

        protected override string Value => resultType == eResultType.belveNixBeamRelativeDeformation ? "Relative" : "Absolute";
    }

    /// <summary>The coordinate system of member results.</summary>
    internal class CoordinateSystem1D : XmlRequestProperty
    {
        private readonly eCoordSystem coordSystem;

        public CoordinateSystem1D(eCoordSystem coordSystem)
        {
            this.coordSystem = coordSystem;
        }

        protected override bool Applies => true;

        protected override string Name => "System_1D";

        protected override string Value => coordSystem.ToString();
    }

    /// <summary>The coordinate system of slab, node and support results.</summary>
    internal class CoordinateSystem : XmlRequestProperty
    {
        private readonly eCoordSystem coordSystem;
        private readonly eDsElementType entityType;

        public CoordinateSystem(eCoordSystem coordSystem, eDsElementType entityType)
        {
            this.coordSystem = coordSystem;
            this.entityType = entityType;
        }

        protected override bool Applies => entityType != eDsElementType.eDsElementType_Beam;

        protected override string Name => "System";

        protected override string Value => coordSystem.ToString();
    }

    /// <summary>Where slab results are given: element centres or nodes, averaged or not.</summary>
    internal class Location : XmlRequestProperty
    {
        private readonly eDsElementType entityType;
        private readonly eResLocation location;

        public Location(eDsElementType entityType, eResLocation location)
        {
            this.entityType = entityType;
            this.location = location;
        }

        protected override bool Applies => entityType == eDsElementType.eDsElementType_Slab;

        protected override string Name => "Location";

        protected override string Value => location.ToString();
    }

    /// <summary>For slab stresses and strains: which of the two.</summary>
    internal class TypeOfValuesForSlabStressStrain : XmlRequestProperty
    {
        private readonly eResultType resultType;

        public TypeOfValuesForSlabStressStrain(eResultType resultType)
        {
            this.resultType = resultType;
        }

        protected override bool Applies => resultType == eResultType.belveNixStress || resultType == eResultType.belveNixStrains || resultType == eResultType.eResultTypeSlabStress;

        protected override string Name => "Type_of_values_2D";

        protected override string Value => resultType == eResultType.belveNixStrains ? "Strains" : "Stresses";
    }
}
