/*
 * Range along a member: the CoordinateDefinition that says how StartPoint and EndPoint are to be
 * read, plus those two values.
 */
using GarveNor.CodeContracts;

namespace DataModelDataAccess.Interfaces
{
    public interface IHasNordevanCoordinateDefinition
    {
        ModelExchanger.AnalysisDataModel.Enums.CoordinateDefinition CoordinateDefinition { get; set; }

        double StartPoint { get; set; }

        double EndPoint { get; set; }
    }

}
