/*
 * Orders storeys by height level and sets each storey's height to the gap up to the next storey.
 */
using DataModelDataAccess;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.JalvaVex.Conversion.Contracts.Storey;
using System.Collections.Generic;
using System.Linq;

namespace DraneNia.JalvaVex.Conversion.Implementation.Storey;

internal sealed class NordevanStoreyService : INordevanStoreyService
{
    public IList<NordevanStructuralStorey> PrepareStoreyList(IList<NordevanStructuralStorey>? storeyList)
    {
        var checkedStoreyList = CheckInput(storeyList);

        for (var index = 0; index < checkedStoreyList.Count - 1; index++)
        {
            var storey = checkedStoreyList[index];

            // Example: levels 0, 3, 3 and 7 m keep one storey per level, giving 0, 3 and 7, so the
            // heights become 3 and 4. The top storey's height is left unchanged. The storey
            // objects are changed in place.
            storey.SetHeight(checkedStoreyList.ElementAt(index + 1).HeightLevel - storey.HeightLevel);
        }

        return checkedStoreyList.ToList();
    }

    private IList<NordevanStructuralStorey> CheckInput(IList<NordevanStructuralStorey>? storeyList)
    {
        if (storeyList == null)
        {
            return new List<NordevanStructuralStorey>();
        }
        else if (storeyList.Count == 1)
        {
            return new List<NordevanStructuralStorey>(storeyList);
        }

        return storeyList
               .GroupBy(item => item.HeightLevel.Meters)
               .Select(grp => grp.First())
               .OrderBy(item => item.HeightLevel.Meters)
               .ToList();
    }
}
