/*
 * Holds three components a_x, a_y, a_z for the own load, read from the XML or given directly, and
 * an optional Selection of member, surface and solid ids. Selection.Modify removes deactivated ids
 * from those sets, so a selection can shrink as the structure is modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class VelkaData
    {
        #region OwnLoad

        [Serializable]
        public class OwnLoad
        {
            public double a_x { get; private set; } = Double.NaN;
            public double a_y { get; private set; } = Double.NaN;
            public double a_z { get; private set; } = Double.NaN;

            public Selection selected_entities_only { get; private set;}

            #region Constructors

            public OwnLoad(SolverMi.XML.own_load_base ROL)
            {
                // The XML serializer's *Specified flags mark which values were present. Absent
                // ones stay NaN, so readers must check for NaN instead of treating it as zero.
                if (ROL.a_xSpecified) a_x = ROL.a_x;
                if (ROL.a_ySpecified) a_y = ROL.a_y;
                if (ROL.a_zSpecified) a_z = ROL.a_z;
                // Without selected_entities_only in the input, the selection stays null. The
                // direct constructor never sets it either.
                if(ROL.selected_entities_only != null) this.selected_entities_only = new Selection(ConvertUintArrayToList(ROL.selected_entities_only.members), ConvertUintArrayToList(ROL.selected_entities_only.surfaces), ConvertUintArrayToList(ROL.selected_entities_only.solids));
            }

            public OwnLoad(double a_x, double a_y, double a_z)
            {
                this.a_x = a_x;
                this.a_y = a_y;
                this.a_z = a_z;
            }

            #endregion

            #region Methods

            public void Modify()
            {
            }

            #endregion

            #region NestedClass

            [Serializable]
            public class Selection
            {
                public HashSet<int> members { get; private set; } = new HashSet<int>();
                public HashSet<int> surfaces { get; private set; } = new HashSet<int>();
                public HashSet<int> solids { get; private set; } = new HashSet<int>();

                #region Constructors

                /// <summary>
                /// A null list keeps an empty set, and duplicate ids collapse into one entry.
                /// </summary>
                public Selection(List<int> members, List<int> surfaces, List<int> solids)
                {
                    if (members != null) this.members = members.ToHashSet();
                    if (surfaces != null) this.surfaces = surfaces.ToHashSet();
                    if (solids != null) this.solids = solids.ToHashSet();
                }

                #endregion

                #region Methods

                /// <summary>
                /// Removes deactivated ids from each set. For example, members {1, 2, 3} with
                /// deactivated {2, 5} become {1, 3}. A set is rebuilt only when its deactivation
                /// set is not empty, and each deactivation collection must be non-null because its
                /// Count is read.
                /// </summary>
                public void Modify(StructureModification.DeactivationModification deactivation)
                {
                    if (deactivation.Members.Count > 0) this.members = this.members.Except(deactivation.Members).ToHashSet(); 
                    if (deactivation.Surfaces.Count > 0) this.surfaces = this.surfaces.Except(deactivation.Surfaces).ToHashSet();
                    if (deactivation.Solids.Count > 0) this.solids = this.solids.Except(deactivation.Solids).ToHashSet(); 


                }

                #endregion
            }

            #endregion
        }

        #endregion
    }
}
