/*
 * Holds the local time axis of a member: the age at connection, two marker stages and a map from
 * construction stages to lcpType values. That map is a SortedDictionary ordered by
 * ConstructionStageTimeComparer, so it is sorted by stage time, and two stages whose times differ
 * by at most 0.1 occupy one entry. The map stays null until the first AddStages call and becomes
 * null again after ClearStages.
 */
using System.Collections.Generic;
using CI;
using CI.DataModel;
using CI.StructModel.Structure;
using CI.StructModel.Primitive3D.Geometry;


namespace SyneLin.StructModel.Libraries.ConstructionStage
{
    [System.Reflection.Obfuscation(Feature = "renaming")]
    class MemberLocalTimeAxis : PersistentBase, IMemberLocalTimeAxis
    {
        private double ageAtConnection;

        private IConstructionStage stageToAllowCheckInAgeLess3Days;

        private IDictionary<IConstructionStage, lcpType> stages;
        
        private IConstructionStage firstStageToFix2DRotation;

        public MemberLocalTimeAxis() : base() 
        {
            this.ageAtConnection = 0;
            this.stageToAllowCheckInAgeLess3Days = null;
            this.firstStageToFix2DRotation = null;
            this.stages = null;
        }

        public double AgeAtConnection 
        {
            get { return this.ageAtConnection; }
            set
            {
                if (!this.ageAtConnection.IsEqual(value))
                {
                    this.ageAtConnection = value;
                    this.Modify();
                }
            }
        }

        public IConstructionStage StageToAllowCheckInAgeLess3Days
        {
            get { return this.stageToAllowCheckInAgeLess3Days; }
            set
            {
                if (this.stageToAllowCheckInAgeLess3Days != value)
                {
                    this.stageToAllowCheckInAgeLess3Days = value;
                    this.Modify();
                }
            }
        }

        public IConstructionStage FirstStageToFix2DRotation
        {
            get { return this.firstStageToFix2DRotation; }
            set
            {
                if (this.firstStageToFix2DRotation != value)
                {
                    this.firstStageToFix2DRotation = value;
                    this.Modify();
                }
            }
        }

        /// <summary>
        /// Returns null when no stages have been added or after ClearStages, so callers must check
        /// before enumerating.
        /// </summary>
        public IEnumerable<KeyValuePair<IConstructionStage, lcpType>> Stages { get { return this.stages; } }

        public void AddStages(IDictionary<IConstructionStage, lcpType> addStages)
        {
            if (this.stages == null)
            {
                // The sorted map is created on first use with the time comparer, so both lookup
                // and order depend on Time.
                this.stages = new SortedDictionary<IConstructionStage, lcpType>(new ConstructionStageTimeComparer());
            }

            foreach (KeyValuePair<IConstructionStage, lcpType> item in addStages)
            {
                // A stage whose Time is within 0.1 of a stored one is treated as the same key and
                // has its value overwritten instead of being added.
                if (this.stages.ContainsKey(item.Key))
                {
                    this.stages[item.Key] = item.Value;
                }
                else
                {
                    this.stages.Add(item);
                }
            }

            // Modify is called even when addStages is empty.
            this.Modify();
        }

        public void RemoveStages(IEnumerable<IConstructionStage> remStages)
        {
            if (this.stages != null)
            {
                if (remStages != null)
                {
                    foreach (IConstructionStage stage in remStages)
                    {
                        // Removal also matches by time, so it takes out whichever stored stage
                        // lies within 0.1 of the given one.
                        this.stages.Remove(stage);
                    }
                }

                // Called whenever the map exists, whether or not anything was actually removed.
                this.Modify();
            }
        }

        public void ClearStages()
        {
            if (this.stages != null)
            {
                this.stages.Clear();
                // Setting the map back to null makes Stages return null, as it does for a fresh
                // axis.
                this.stages = null;
                this.Modify();
            }
        }
    }
}
