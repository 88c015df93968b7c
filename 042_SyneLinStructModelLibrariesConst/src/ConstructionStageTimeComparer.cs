/*
 * Orders construction stages by Time with a tolerance of 0.1, placing null before any stage.
 * MemberLocalTimeAxis uses it to key its sorted stage dictionary, so stages whose times fall
 * within that tolerance count as the same key.
 */
using System.Collections.Generic;
using CI;
using CI.DataModel;

namespace SyneLin.StructModel.Libraries.ConstructionStage
{
    [System.Reflection.Obfuscation(Feature = "renaming")]
    class ConstructionStageTimeComparer : IComparer<IConstructionStage>
    {
        #region IComparer<IConstructionStage> Members
        public int Compare(IConstructionStage x, IConstructionStage y)
        {
            if (object.ReferenceEquals(x, null))
            {
                if (object.ReferenceEquals(y, null))
                    return 0;
                else
                    return -1;
            }
            else
            {
                if (object.ReferenceEquals(y, null))
                    return 1;
                else
                    if (x.Time.IsEqual(y.Time, 0.1))
                        return 0;
                    else if (x.Time.IsGreater(y.Time, 0.1))
                        return 1;
                    else return -1;
            }
        }
        #endregion
    }
}
