/*
 * Gathers the sets of internal forces that feed a check and hands them out by
 * EInputIntenalForcesType. The base stores FEM input, design and neglected forces, and takes the
 * neglected forces off the design forces on every read. The staged subclass adds prestressing,
 * external and first-component forces and folds the last initial neglected forces in on read. The
 * reinforced subclass maps the three base sets, and its SLS subclass adds long-term and permanent
 * forces. Each type lists its sets in AllInternalForcesTypes, and GetInputInternalForces passes
 * any unmapped type down the chain to the base, which throws.
 */
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public abstract class InputInternalForcesVM 
    {
        /// <summary>
        /// Holds the design forces exactly as passed in. Readers get them through
        /// DesignRecalculated, which takes the neglected forces off a copy on each read.
        /// </summary>
        private InternalForcesVM designRecalculated;
        /// <summary>
        /// May be null, in which case the CombiAndExtremeNamesSeparator getter falls back to a
        /// single space.
        /// </summary>
        private string combiAndExtremeNamesSeparator;

        /// <summary>
        /// The FEM input comes first and the design forces second. InputInternalForcesStagedCssVM
        /// passes its resultant totals first and its totals second to fit this order.
        /// </summary>
        public InputInternalForcesVM(InternalForcesVM inputFEMBase, InternalForcesVM designRecalculated, InternalForcesVM neglectedForces, CombinationRulesDataVM combiRulesData, string combiAndExtremeNamesSeparator)
        {
            CombiRulesData = combiRulesData;
            InputFEMBase = inputFEMBase;
            NeglectedForces = neglectedForces;
            this.designRecalculated = designRecalculated;
            this.combiAndExtremeNamesSeparator = combiAndExtremeNamesSeparator;
        }
        /// <summary>
        /// Returns the same value as DesignRecalculated, so it is already net of NeglectedForces
        /// and, when both are set, a new object on each read.
        /// </summary>
        public InternalForcesVM TotalForces => DesignRecalculated;

        /// <summary>
        /// Plain alias of InputFEMBase, with no netting applied.
        /// </summary>
        public InternalForcesVM TotalResultantForces => InputFEMBase;
        #region Properties
        public InternalForcesVM NeglectedForces { get; private set; }
        public InternalForcesVM InputFEMBase { get; private set; }
        public InternalForcesVM DesignRecalculated
        {
            get
            {
                // Something is computed only when both values are set. Minus then runs on a new
                // InternalForcesVM built from the stored design forces, not on the stored field,
                // and each read builds another one. If either value is null, the stored design
                // forces come back unchanged, and they may themselves be null.
                if (designRecalculated != null && NeglectedForces != null)
                {
                    var res = new InternalForcesVM(designRecalculated);
                    res.Minus(NeglectedForces);
                    return res;
                }
                return designRecalculated;
            }
            private set { designRecalculated = value; }
        }

        /// <summary>
        /// No constructor here sets this, so it holds whatever callers assign.
        /// </summary>
        public InternalForcesSettings Settings { get; set; } 
        /// <summary>
        /// Each override builds a new list on every read, naming the types its
        /// GetInputInternalForces handles.
        /// </summary>
        public abstract List<EInputIntenalForcesType> AllInternalForcesTypes { get; }

        /// <summary>
        /// Fallback for every subclass switch: any type not mapped along the chain ends here and
        /// throws NotImplementedException.
        /// </summary>
        public virtual InternalForcesVM GetInputInternalForces(EInputIntenalForcesType type)
        {
            throw new System.NotImplementedException();
        }
        public CombinationRulesDataVM CombiRulesData { get; set; }
        public string CombiAndExtremeNamesSeparator
        {
            get
            {
                // The stored separator is used only when the resultant forces carry a non-empty
                // extreme name. With the name Max N and the separator " / ", it returns " / ";
                // with an empty name it returns a single space whatever is stored. InputFEMBase
                // must be set before this is read, because it is dereferenced without a check.
                if (string.IsNullOrEmpty(TotalResultantForces.ExtremeName.Value))
                    return " ";
                return (combiAndExtremeNamesSeparator != null) ? combiAndExtremeNamesSeparator : " ";
            }
            set
            {
                combiAndExtremeNamesSeparator = value;
            }
        } 
        #endregion
    }
    /// <summary>
    /// Staged variant whose constructor takes the totals and resultant totals in the opposite order
    /// to the base. It also takes the last initial neglected forces, which two derived getters use.
    /// </summary>
    public class InputInternalForcesStagedCssVM : InputInternalForcesVM
    {
        private InternalForcesVM otherForcesByExternal;

        public InputInternalForcesStagedCssVM(InternalForcesVM totalForces, InternalForcesVM totalResultantForces, InternalForcesVM prestressingForcesAfterLTL, InternalForcesVM otherForcesByExternal, InternalForcesVM totalResultantForcesFirstComponent, 
                            InternalForcesVM neglectedForces, InternalForcesVM neglectedForcesLastInitial, CombinationRulesDataVM combiRulesData, string combiAndExtremeNamesSeparator)
                            :base(totalResultantForces, totalForces, neglectedForces, combiRulesData,combiAndExtremeNamesSeparator)
        {
            PrestressingForcesAfterLTL = prestressingForcesAfterLTL;           
            this.otherForcesByExternal = otherForcesByExternal;
            TotalResultantForcesFirstComponent = totalResultantForcesFirstComponent;            
            NeglectedForcesLastInitial = neglectedForcesLastInitial;
        }

        /// <summary>
        /// Lists six types, with TotalResultantFirstComponent first and Total last; a new list is
        /// built on each read.
        /// </summary>
        public override List<EInputIntenalForcesType> AllInternalForcesTypes =>
            new List<EInputIntenalForcesType> 
                { 
                    EInputIntenalForcesType.TotalResultantFirstComponent,
                    EInputIntenalForcesType.TotalResultant, 
                    EInputIntenalForcesType.PrestressingAfterLTL, 
                    EInputIntenalForcesType.OtherByExternal,
                    EInputIntenalForcesType.NeglectedForces,
                    EInputIntenalForcesType.Total, 
                }; 

        public override InternalForcesVM GetInputInternalForces(EInputIntenalForcesType type)
        {
            // Total returns the design totals net of NeglectedForces only. The NeglectedForces
            // type returns NeglectedForcesTotal, which also includes NeglectedForcesLastInitial.
            switch (type)
            {
                case EInputIntenalForcesType.Total:
                    return TotalForces;                 
                case EInputIntenalForcesType.TotalResultant:
                    return TotalResultantForces;                    
                case EInputIntenalForcesType.PrestressingAfterLTL:
                    return PrestressingForcesAfterLTL;                    
                case EInputIntenalForcesType.OtherByExternal:
                    return OtherForcesByExternal;                                       
                case EInputIntenalForcesType.TotalResultantFirstComponent:
                    return TotalResultantForcesFirstComponent;                    
                case EInputIntenalForcesType.NeglectedForces:
                    return NeglectedForcesTotal;         
                default:
                    return base.GetInputInternalForces(type);
            }
        }       

        public InternalForcesVM PrestressingForcesAfterLTL { get; private set; }
        public InternalForcesVM OtherForcesByExternal
        {
            get
            {
                // When both are set, a new object is built from the stored external forces and
                // NeglectedForcesLastInitial is added to it with Plus, leaving the stored field as
                // it was. Otherwise the stored value is returned as is. The setter replaces only
                // the stored value, so the addition still happens on the next read.
                if (NeglectedForcesLastInitial != null && otherForcesByExternal != null)
                {
                    var res = new InternalForcesVM(otherForcesByExternal);
                    res.Plus(NeglectedForcesLastInitial);
                    return res;
                }
                return otherForcesByExternal;
            }
            set
            {
                otherForcesByExternal = value;
            }            
        }
        
        public InternalForcesVM TotalResultantForcesFirstComponent { get; private set; }
        public InternalForcesVM NeglectedForcesTotal
        {
            get
            {
                // Adds NeglectedForcesLastInitial onto a fresh copy of NeglectedForces. If
                // NeglectedForces is null, the result is null even when a last initial part
                // exists. If that part is null, NeglectedForces comes back unchanged.
                if (NeglectedForcesLastInitial != null && NeglectedForces != null)
                {
                    var res = new InternalForcesVM(NeglectedForces);
                    res.Plus(NeglectedForcesLastInitial);
                    return res;
                }
                return NeglectedForces;
            }
        }
        /// <summary>
        /// Set only by the constructor. DesignRecalculated does not subtract it, while
        /// OtherForcesByExternal and NeglectedForcesTotal add it.
        /// </summary>
        public InternalForcesVM NeglectedForcesLastInitial { get; private set; }

    }
    /// <summary>
    /// Variant that exposes only the three sets the base stores.
    /// </summary>
    public class InputInternalForcesReinfCssVM : InputInternalForcesVM
    {
        public InputInternalForcesReinfCssVM(InternalForcesVM inputFEMBase, InternalForcesVM designRecalculated, InternalForcesVM neglectedForces, CombinationRulesDataVM combiRulesData, string combiAndExtremeNamesSeparator)
                            : base(inputFEMBase, designRecalculated, neglectedForces,  combiRulesData, combiAndExtremeNamesSeparator)
        {
        }
        public override List<EInputIntenalForcesType> AllInternalForcesTypes =>
            new List<EInputIntenalForcesType>
                { 
                    EInputIntenalForcesType.InputFEMBase,
                    EInputIntenalForcesType.NeglectedForces, 
                    EInputIntenalForcesType.DesignRecalculated, 
                }; 
        public override InternalForcesVM GetInputInternalForces(EInputIntenalForcesType type)
        {
            // NeglectedForces here is the raw base value, and DesignRecalculated is net of it,
            // while the FEM input is returned untouched.
            switch (type)
            {
                case EInputIntenalForcesType.InputFEMBase:
                    return InputFEMBase;
                case EInputIntenalForcesType.DesignRecalculated:
                    return DesignRecalculated;                    
                case EInputIntenalForcesType.NeglectedForces:
                    return NeglectedForces;                                        
                default:
                    return base.GetInputInternalForces(type);
            }
        }
    }
    /// <summary>
    /// Adds long-term and permanent forces to the base mapping.
    /// </summary>
    public class InputSlsInternalForcesReinfCssVM : InputInternalForcesReinfCssVM
    {
        public InputSlsInternalForcesReinfCssVM(InternalForcesVM inputFEMBase, InternalForcesVM designRecalculated, 
                            InternalForcesVM inputLongTerm, InternalForcesVM designLongTerm, InternalForcesVM inputPermanent, 
                            InternalForcesVM neglectedForces,CombinationRulesDataVM combiRulesData, string combiAndExtremeNamesSeparator)
                            : base(inputFEMBase ,designRecalculated, neglectedForces, combiRulesData, combiAndExtremeNamesSeparator)
        {
            // inputPermanent is the only permanent argument, so both permanent types later return
            // this same object.
            InputLongTermEffect = inputLongTerm;
            DesignLongTermEffect = designLongTerm;            
            PermanentForces = inputPermanent;
        }        
        public override List<EInputIntenalForcesType> AllInternalForcesTypes =>
            new List<EInputIntenalForcesType>
                {
                    EInputIntenalForcesType.InputFEMBase, 
                    EInputIntenalForcesType.NeglectedForces, 
                    EInputIntenalForcesType.DesignRecalculated, 
                    EInputIntenalForcesType.InputLongTermEffect, 
                    EInputIntenalForcesType.DesignLongTermEffect,
                    EInputIntenalForcesType.InputPermanentForces, 
                    EInputIntenalForcesType.DesignPermanentForces
                }; 
        public override InternalForcesVM GetInputInternalForces(EInputIntenalForcesType type)
        {
            switch (type)
            {                
                case EInputIntenalForcesType.InputLongTermEffect:
                    return InputLongTermEffect;
                case EInputIntenalForcesType.DesignLongTermEffect:
                    return DesignLongTermEffect;                                     
                // InputPermanentForces and DesignPermanentForces share one case and return the
                // same PermanentForces object. Other types go to the reinforced mapping and then
                // to the throwing base.
                case EInputIntenalForcesType.InputPermanentForces:
                case EInputIntenalForcesType.DesignPermanentForces:
                    return PermanentForces;                                        
                default:
                    return base.GetInputInternalForces(type);
            }
        }

        public InternalForcesVM InputLongTermEffect { get; private set; }
        public InternalForcesVM DesignLongTermEffect { get; private set; }        
        public InternalForcesVM PermanentForces { get; private set; }        
    }
}
