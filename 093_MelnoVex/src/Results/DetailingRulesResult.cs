/*
 * Defines the view models for detailing-rule result lines. Each line holds a computed value, a
 * limit value and a check value, plus a check type and a DetailingItemVM naming the checked item.
 * OneDetailingRulesLineVM is the shared base: its item properties forward to ItemVM and fall back
 * to 0, None or null when no item is attached. Derived lines fix the check type in their base call
 * and add the inputs of one rule, such as bar spacing or minimum tension reinforcement area.
 * MinLongReinfSpacingVM receives its bar geometry only through a separate SetBarsData call, and
 * the minimum-area lines build their force list on demand in AllForces.
 */
using System;
using System.Collections.Generic;
using MelnoVex.Document;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace MelnoVex.Results
{
    /// <summary>
    /// Identifies one checked item by id, owner, name and type. The properties have private setters
    /// and are assigned only in the constructors, so their values come from construction or from
    /// JSON deserialization.
    /// </summary>
    public class DetailingItemVM  {
        /// <summary>
        /// Raw name exactly as passed in, possibly null; the public ItemName getter may return a
        /// generated name in its place.
        /// </summary>
        private VALTETIAString itemName;


        /// <summary>
        /// System.Text.Json uses this constructor when deserializing and binds its parameters to
        /// the properties of the same names.
        /// </summary>
        [JsonConstructor]
        public DetailingItemVM(int itemId, int ownerId, VALTETIAString itemName, EReinfModelItemType itemType)
        {
            ItemId = itemId;
            OwnerId = ownerId;


            ItemName = itemName;
            ItemType = itemType;
        } // ctor

        /// <summary>
        /// Leaves OwnerId at 0 and ItemType at the enum's default value.
        /// </summary>
        public DetailingItemVM(int itemId, VALTETIAString itemName) {
            ItemId = itemId;
            ItemName = itemName;
        } // ctor

        /// <summary>
        /// Also leaves ItemName null, so a name is generated only if ItemType, still at its
        /// default, equals ReinforcementBar.
        /// </summary>
        public DetailingItemVM(int itemId) {
            ItemId = itemId;
        } // ctor

        public int ItemId { get; private set; }
        public int OwnerId { get; private set; }
        public VALTETIAString ItemName
        {
            // The name is resolved on every read, so a generated bar name always uses the current
            // ItemId.
            get { return GetItemName(itemName, ItemType); }
            private set { itemName = value; }
        }
        public EReinfModelItemType ItemType { get; private set; }

        /// <summary>
        /// For an unnamed reinforcement bar with ItemId 12, this returns a composite of the
        /// translated bar label, an untranslated ": " and the untranslated text "12". Any other
        /// item gets its stored name back, even when that name is null.
        /// </summary>
        private VALTETIAString GetItemName(VALTETIAString itemName, EReinfModelItemType reinfType) {
            if (itemName == null && reinfType == EReinfModelItemType.ReinforcementBar) {
                return new VALTETIAStringItConsistsOf(new List<VALTETIAString>() { new VALTETIAStringTranslate("GUI_ReinforcementBar"), new VALTETIAStringDoesNotTranslate(": "), new VALTETIAStringDoesNotTranslate(ItemId.ToString()) });
            }
            return itemName;
        } // GetItemName
    } // DetailingItemVM



  /// <summary>
  /// Base for every result line here: holds the three numbers of a check, its rule type, the
  /// checked item and optional input forces. Derived classes add the inputs specific to one rule.
  /// </summary>
  public class OneDetailingRulesLineVM {

    /// <summary>
    /// itemVM may be null; the forwarding properties below then return neutral values.
    /// inputInternalForces defaults to null for rules that have no force input.
    /// </summary>
    public OneDetailingRulesLineVM(double value, double limitValue, double checkValue,  EDetailingRuleCheckType checkType, DetailingItemVM itemVM, InputInternalForcesVM inputInternalForces = null) {
      Value = value;
      LimitValue = limitValue;
      CheckValue = checkValue;
     
      ItemVM = itemVM;
      InputInternalForces = inputInternalForces;
      CheckType = checkType;
    } // OneDetailingRulesLineVM

    public double Value { get; set; }
    public double LimitValue { get; set; }
    public double CheckValue { get; set; }

    public EDetailingRuleCheckType CheckType { get; set; }

    /// <summary>
    /// These four forwarders read through ItemVM on each access. When no item is attached they
    /// return 0, 0, EReinfModelItemType.None and null respectively.
    /// </summary>
    public int IdCompoment  { get { if (ItemVM == null) return 0; return ItemVM.ItemId; } }

    public int OwnerId { get { if (ItemVM == null) return 0; return ItemVM.OwnerId; } }

    public EReinfModelItemType ItemType{ get { if (ItemVM == null) return EReinfModelItemType.None; return ItemVM.ItemType; } }

    public VALTETIAString ItemName {  get { if (ItemVM == null) return null; return ItemVM.ItemName; } }


    public InputInternalForcesVM InputInternalForces { get; set; }

    /// <summary>
    /// Builds a plain-text fallback name, the label followed by ": " and IdCompoment, for an
    /// unnamed bar. A non-empty layerName, or any other item type, is passed through unchanged.
    /// </summary>
    protected string GetReinforcementName(string layerName, EReinfModelItemType reinfType) {
      if (String.IsNullOrEmpty(layerName) && reinfType == EReinfModelItemType.ReinforcementBar) {
        return String.Format("{0}: {1}", new VALTETIAStringTranslate("GUI_ReinforcementBar"), IdCompoment);
      }
      return layerName;
    } // GetReinforcementName

    public DetailingItemVM ItemVM { get; private set; }

  } // OneDetailingRulesLineVM



  /// <summary>
  /// Minimum clear spacing between longitudinal bars. The constructor takes the rule's factors and
  /// diameters, while the bar positions and the second item arrive later through SetBarsData.
  /// </summary>
  public class MinLongReinfSpacingVM : OneDetailingRulesLineVM {
    public MinLongReinfSpacingVM(double value, double limitValue, double checkValue,
     DetailingItemVM itemVM, double barDiameter, double secondBarDiameter, 
     double k1, double k2, double dg, double minDistance)
     : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMinLongReinfSpacing, itemVM) {
      K1 = k1;
      BarDiameter = barDiameter;
      SecondBarDiameter = secondBarDiameter;
      K2 = k2;
      Dg = dg;
      MinDistance = minDistance;
    } // MinLongReinfSpacingVM


    public double K1 { get; set; }
    public double BarDiameter { get; set; }
    public double SecondBarDiameter { get; set; }
    public double K2 { get; set; }
    public double Dg { get; set; }
    public double MinDistance { get; set; }


    /// <summary>
    /// Bars, SecondItemBars, DimPoints and SecondItemVM stay null until SetBarsData is called, so
    /// readers must allow for null.
    /// </summary>
    public IList<Point2D> Bars { get; private set; }

    public IList<Point2D> SecondItemBars { get; private set; }

    public IList<Point2D> DimPoints { get; private set; }
   
    public DetailingItemVM SecondItemVM { get; private set; }

    /// <summary>
    /// Not for AASHTO
    /// </summary>
    public void SetBarsData(DetailingItemVM secondItemVM, IList<Point2D> bars, IList<Point2D> secondItemBars, IList<Point2D> dimPoints) {
      // The lists are stored as references, not copied, so later changes to the caller's lists
      // appear here.
      SecondItemVM = secondItemVM;
      Bars = bars;
      SecondItemBars = secondItemBars;
      DimPoints = dimPoints;
    } // SetBarsData

  } // MinLongReinfSpacingVM

  /// <summary>
  /// Common base of the Eurocode minimum tension reinforcement lines. The item is created from the
  /// component id alone, so it has no name, owner or type, and the check type is fixed to
  /// eMinTensionLongReinfAs.
  /// </summary>
  public abstract class MinReinfAreaECVM : OneDetailingRulesLineVM {
    protected MinReinfAreaECVM(double value, double limitValue, double checkValue,
                               int idComponent, 
                               ResponseResultVM responseResult, InternalForcesVM internalForces,InternalForcesVM originalInternalForces, InputInternalForcesVM inputInternalForces)
      : base(value, limitValue, checkValue, EDetailingRuleCheckType.eMinTensionLongReinfAs, new DetailingItemVM(idComponent), inputInternalForces) {
      ResponseResult = responseResult;
      InternalForces = internalForces;
      OriginalInternalForces = originalInternalForces;
    } // MinReinfAreaECVM

    public ResponseResultVM ResponseResult { get; set; }
    public InternalForcesVM InternalForces { get; set; }
    public InternalForcesVM OriginalInternalForces { get; set; }

    /// <summary>
    /// Builds a new list on each read and also rewrites the labels and display settings of the
    /// stored force objects, so those objects are modified every time this property is accessed.
    /// </summary>
    public List<InternalForcesVM> AllForces {
      get {
        List<InternalForcesVM> toRet = new List<InternalForcesVM>();
        // When original forces are present, two entries are returned, original first. They are
        // labelled as calculated and at ULS, and both show N, My, Mz and the extreme, combination
        // and added-force names.
        if (!(OriginalInternalForces is null)) {
          OriginalInternalForces.AddForceString = new VALTETIAStringTranslate("GUI_Calculated");
          OriginalInternalForces.Settings = InternalForcesSettings.eN | InternalForcesSettings.eMy | InternalForcesSettings.eMz | InternalForcesSettings.eExtremeName | InternalForcesSettings.eCombiName | InternalForcesSettings.eAddForceName;
          toRet.Add(OriginalInternalForces);

          InternalForces.AddForceString = new VALTETIAStringTranslate("GUI_AtULS");
          InternalForces.Settings = InternalForcesSettings.eN | InternalForcesSettings.eMy | InternalForcesSettings.eMz | InternalForcesSettings.eExtremeName | InternalForcesSettings.eCombiName | InternalForcesSettings.eAddForceName;
        }
        else {
          // Without original forces, only InternalForces is returned, switched to the flexure
          // display setting.
          InternalForces.Settings = InternalForcesSettings.eFlexure;
        }
        // InternalForces is dereferenced in both branches, so it must be set before AllForces is
        // read.
        toRet.Add(InternalForces);
        return toRet;
      }
    } // AllForces
  } // MinReinfAreaECVM

  /// <summary>
  /// Standard variant: keeps Fctm, Fyk, Bt and D next to the shared force data.
  /// </summary>
  public class MinReinfAreaEC_Standard_VM : MinReinfAreaECVM {
    public MinReinfAreaEC_Standard_VM(double value, double limitValue, double checkValue,
                                      int idComponent,
                                      double fctm, double fyk, double bt, double d,
                                      ResponseResultVM responseResult, InternalForcesVM internalForces, InternalForcesVM originalInternalForces, InputInternalForcesVM inputInternalForces)
      : base(value, limitValue, checkValue, idComponent, responseResult, internalForces, originalInternalForces, inputInternalForces) {
      Fctm = fctm;
      Fyk = fyk;
      Bt = bt;
      D = d;
    } // MinReinfAreaEC_Standard_VM

    public double Fctm { get; set; }
    public double Fyk { get; set; }
    public double Bt { get; set; }
    public double D { get; set; }
  } // MinReinfAreaEC_Standard_VM

  /// <summary>
  /// UNE variant, storing its own inputs Fctm_fl, Fyd, W and H.
  /// </summary>
  public class MinReinfAreaEC_UNE_VM : MinReinfAreaECVM {
    public MinReinfAreaEC_UNE_VM(double value, double limitValue, double checkValue,
                                 int idComponent,
                                 double fctm_fl, double fyd, double W, double h,
                                 ResponseResultVM responseResult, InternalForcesVM internalForces, InternalForcesVM originalInternalForces, InputInternalForcesVM inputInternalForces)
      : base(value, limitValue, checkValue, idComponent, responseResult, internalForces, originalInternalForces, inputInternalForces) {
      Fctm_fl = fctm_fl;
      Fyd = fyd;
      // The parameter W hides the property W inside this constructor, so this. is needed for the
      // assignment to reach the property.
      this.W = W;
      H = h;
    } // MinReinfAreaEC_UNE_VM

    public double Fctm_fl { get; set; }

    public double Fyd { get; set; }

    public double W { get; set; }
    public double H { get; set; }
  } // MinReinfAreaEC_UNE_VM


  /// <summary>
  /// NEN variant storing three design area values. Unlike the other variants, its properties have
  /// private setters, so only the constructor fills them.
  /// </summary>
  public class MinReinfAreaEC_NEN_VM : MinReinfAreaECVM {
    public MinReinfAreaEC_NEN_VM(double value, double limitValue, double checkValue,
                                 int idComponent,
                                 double asDesignCM_M, double asDesignCM_N, double asDesign,
                                 ResponseResultVM responseResult, InternalForcesVM internalForces, InternalForcesVM originalInternalForces, InputInternalForcesVM inputInternalForces)
      : base(value, limitValue, checkValue, idComponent, responseResult, internalForces, originalInternalForces, inputInternalForces) {
      AsDesignCM_M = asDesignCM_M;
      AsDesignCM_N = asDesignCM_N;
      AsDesign = asDesign;
    } // MinReinfAreaEC_NEN_VM

    public double AsDesignCM_M { get; private set; }
    public double AsDesignCM_N { get; private set; }
    public double AsDesign { get; private set; }
  } // MinReinfAreaEC_NEN_VM
}
