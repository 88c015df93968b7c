/*
 * Models one construction stage of a structural model: its time, type, description, creep,
 * shrinkage and relaxation switches, relative humidity, subinterval count, and the load cases and
 * combinations that belong to it. Every property setter calls Modify only when the stored value
 * actually changes. The two lists are observable, and their change events are routed to Modify.
 * The constructor and OnLoad both run Initialize, so the lists exist and are hooked whether the
 * stage is built fresh or loaded. The structural elements of the stage are held in a separate
 * object that is created on first access.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CI;
using CI.DataModel;

namespace SyneLin.StructModel.Libraries.ConstructionStage
{
    [System.Reflection.Obfuscation(Feature = "renaming")]
    [System.Diagnostics.DebuggerDisplay("{Name}, {Time/24.0/3600.0}")]
    class ConstructionStage : ElementBase, IConstructionStage
    {
        private StageType type = StageType.External;

        private double time;
        private string description;
        private IList<CI.StructModel.Loading.ILoadCase> loadCases;
        private IList<CI.StructModel.Loading.ICombiInput> combinations;
        private bool calculateCreep;
        private bool calculateShrinkage;
        private bool calculateRelaxation;
        private double relativeHumidity;
        private IConstructionStageStructuralElements structuralElements;
        /// <summary>
        /// Subintervals has no explicit default in the constructor, so a new stage starts with 0.
        /// </summary>
        private int subintervals;

        public ConstructionStage() : base()
        {
            time = 0;
            type = StageType.External;
            description = string.Empty;
            calculateCreep = true;
            calculateShrinkage = true;
            calculateRelaxation = true;
            relativeHumidity = 0.65;

            // Initialize must run after the defaults are set so that LoadCases and Combinations
            // are never null on a new stage.
            Initialize();
        }

        public double Time
        {
            get { return this.time; }
            set
            {
                // Doubles are compared with IsEqual rather than !=, so only a value that IsEqual
                // treats as different marks the stage modified.
                if (!this.time.IsEqual(value))
                {
                    this.time = value;
                    this.Modify();
                }
            }
        }

        public StageType Type 
        {
            get { return this.type; }
            set 
            {
                if (this.type != value)
                {
                    this.type = value;
                    this.Modify();
                } 
            }
        }

        public string Description 
        {
            get { return this.description; }
            set 
            {
                // A null or empty current description always counts as a change, so assigning an
                // empty string to an empty description still calls Modify.
                if (string.IsNullOrEmpty(this.description) || (!this.description.Equals(value)))
                {
                    this.description = value;
                    this.Modify();
                }
            }
        }

        /// <summary>
        /// Both lists are returned as they are, with no copy; adding to or removing from them
        /// reaches Modify through the handlers attached in Initialize.
        /// </summary>
        public IList<CI.StructModel.Loading.ILoadCase> LoadCases { get { return this.loadCases; } }
        public IList<CI.StructModel.Loading.ICombiInput> Combinations { get { return this.combinations; } }
        
        public bool CalculateCreep 
        {
            get { return this.calculateCreep; }
            set 
            {
                if (this.calculateCreep != value)
                {
                    this.calculateCreep = value;
                    this.Modify();
                }
            } 
        }

        public bool CalculateShrinkage
        {
            get { return this.calculateShrinkage; }
            set
            {
                if (this.calculateShrinkage != value)
                {
                    this.calculateShrinkage = value;
                    this.Modify();
                }
            }
        }

        public bool CalculateRelaxation
        {
            get { return this.calculateRelaxation; }
            set
            {
                if (this.calculateRelaxation != value)
                {
                    this.calculateRelaxation = value;
                    this.Modify();
                }
            }
        }

        public IConstructionStageStructuralElements StructuralElements
        {
            get
            {
                // Built lazily on first read, so a stage that is never asked for its elements
                // carries none.
                if (this.structuralElements == null)
                {
                    this.structuralElements = new ConstructionStageStructuralElements();
                }
                return this.structuralElements;
            }
        }

        public string LoadCasesText
        {
            get 
            {
                string propName = "Name";
               
                StringBuilder sb = new StringBuilder();
                if (this.LoadCases != null)
                {
                    foreach (CI.StructModel.Loading.ILoadCase loadCase in this.LoadCases)
                    {
                        // The Name property is looked up by reflection on each item's runtime
                        // type; an item whose type has no such property is skipped.
                        System.Reflection.PropertyInfo prop = loadCase.GetType().GetProperty(propName);
                        if (prop != null)
                        {
                            sb.AppendFormat("{0}, ", prop.GetValue(loadCase, null).ToString());
                        }
                    }
                }
                // Each name is followed by ", " and the tail is trimmed, so names A and B give "A,
                // B, " and then "A, B"; an empty list gives "".
                return sb.ToString().TrimEnd(new char[] { ',', ' ' });
            }
        }

        public string CombinationsText
        {
            get 
            {
                string propName = "Name";
                StringBuilder sb = new StringBuilder();
                if (this.Combinations != null)
                {
                    foreach (CI.StructModel.Loading.ICombiInput combination in this.Combinations)
                    {
                        System.Reflection.PropertyInfo prop = combination.GetType().GetProperty(propName);
                        if (prop != null)
                        {
                            sb.AppendFormat("{0}, ", prop.GetValue(combination, null).ToString());
                        }
                    }
                }
                // Same trimming as LoadCasesText: a single combination C yields "C".
                return sb.ToString().TrimEnd(new char[] { ',', ' ' });
            }
        }
                
        public double RelativeHumidity
        {
            get { return this.relativeHumidity; }
            set
            {
                if (!this.relativeHumidity.IsEqual(value))
                {
                    this.relativeHumidity = value;
                    this.Modify();
                }
            }
        }

        public int Subintervals {
            get { return this.subintervals; }
            set 
            {
                if (this.subintervals != value)
                {
                    this.subintervals = value;
                    this.Modify();
                }   
            }
        }

        /// <summary>
        /// base.OnLoad runs first so the loaded lists are in place before Initialize reuses them
        /// and attaches the handlers.
        /// </summary>
        public override void OnLoad()
        {
            base.OnLoad();
            Initialize();
        }

        /// <summary>
        /// Both lists must be ObservableList instances, because the casts below throw
        /// InvalidCastException for any other list type.
        /// </summary>
        private void Initialize()
        {
            if (this.loadCases == null)
            {
                this.loadCases = new ObservableList<CI.StructModel.Loading.ILoadCase>();
            }

            ((ObservableList<CI.StructModel.Loading.ILoadCase>)this.loadCases).CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnListChanged);
            ((ObservableList<CI.StructModel.Loading.ILoadCase>)this.loadCases).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged);

            if (this.combinations == null)
            {
                this.combinations = new ObservableList<CI.StructModel.Loading.ICombiInput>();
            }

            ((ObservableList<CI.StructModel.Loading.ICombiInput>)this.combinations).CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnListChanged);
            ((ObservableList<CI.StructModel.Loading.ICombiInput>)this.combinations).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPropertyChanged);
        }

        /// <summary>
        /// Any add, remove or replace in either list marks the stage modified.
        /// </summary>
        private void OnListChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.Modify();
        }

        /// <summary>
        /// A property change reported by either list also marks the stage modified.
        /// </summary>
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.Modify();
        }
    }
}
