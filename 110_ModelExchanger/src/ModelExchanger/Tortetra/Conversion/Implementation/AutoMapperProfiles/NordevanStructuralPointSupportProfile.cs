/*
 * Converts point supports to Nordevan support nodes and back. Neither direction copies the
 * connection object itself: each resolves it through the mapping context by name. Going out, the
 * source node's name finds a Nordevan point connection. Coming back, the reference's name finds a
 * core point connection.
 */
namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles
{
#region

using AnalysisDataModel.Base;
using AnalysisDataModel.StructuralElements;

using AutoMapper;

using Converters.Load;

using global::ModelExchanger.AnalysisDataModel.Base;
using global::ModelExchanger.AnalysisDataModel.StructuralElements;
using global::ModelExchanger.Tortetra.DataAccess.Models.Base;
using global::ModelExchanger.Tortetra.DataAccess.Models.Model;

using UnitsNet;
using UnitsNet.Units;

using static GarveNor.Extensions.AutoMapperExtensions;

#endregion

    /// <summary>
    /// Maps point supports to Nordevan support nodes, linking each to its connection through the
    /// context's reference lookup.
    /// </summary>
    public class NordevanStructuralPointSupportProfile : Profile
    {
        #region Constructors

        public NordevanStructuralPointSupportProfile()
        {
            // ReverseMap switches the chain to the Nordevan-to-core map, so the node lookup and
            // the AfterMap below apply only when reading Nordevan data.
            this.CreateMap<StructuralPointSupport, NordevanStructuralPointSupportNode>()
                .ForMember(
                    x => x.StructuralReference,
                    opt => opt.MapFrom(
                        (source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralPointConnection>(
                            source.Node.Name)))
                .ReverseMap()
                .ForMember(
                    x => x.Node,
                    opt => opt.MapFrom(
                        (source, dest, member, ctx) => ctx.GetReferenceObject<StructuralPointConnection>(
                            source.StructuralReference.Name)))
                .AfterMap(
                    (source, destination, context) =>
                    {
                        // Runs after the members are mapped, so the converter sees the finished
                        // support; the factory yields a zero translational stiffness in newtons
                        // per metre.
                        NordevanTranslationConverter.CheckValuesToCore(destination, () => new ForcePerLength(0, ForcePerLengthUnit.NewtonPerMeter));
                        // Same check for rotation, with a zero stiffness in newton metres per
                        // radian.
                        NordevanRotationalConverter.CheckValuesToCore(destination, () => new RotationalStiffness(0, RotationalStiffnessUnit.NewtonMeterPerRadian));
                    });
        }

        #endregion
    }
}
