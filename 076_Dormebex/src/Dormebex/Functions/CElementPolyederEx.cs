/*
 * Extends the base polyhedron with a non-serialized Guid key and bounding-box polyhedron; the copy
 * constructor takes the source's MinMaxBox reference, installs a shallow clone of its base data,
 * then calls SetMinMaxBox.
 */
using Dormebex.NUtilLibrary;
using System;

namespace Dormebex.Functions
{
    public class CElementPolyederEx : CElementPolyeder
    {
        [NonSerialized]
        public Guid Key;
        [NonSerialized]
        public CElementPolyeder MinMaxBox;

        public CElementPolyederEx(CElementPolyederEx polyeder, Guid Key)
        {
            MinMaxBox = polyeder.MinMaxBox;
            SetBasePolyeder((CBaseElementPolyeder)polyeder.ShallowClone());
            SetMinMaxBox();
            this.Key = Key;
        }

        public CElementPolyederEx()
        {
            Key = Guid.Empty;
            MinMaxBox = null;
        }
    }
}
