/*
 * Builds one prestressed concrete section and runs Eurocode 2 section checks on it, among them ULS
 * response, crack width, interaction diagram, shear, linear stress, brittle failure and long-term
 * losses. The section is a mirror-symmetric concrete polygon with hand-set concrete properties,
 * loaded in stages and given a time axis and tendons. Each public Test method creates its own
 * setup, factories and section, fills them through an AllInputsInOne helper, then hands the
 * section and loads to a check class or to a calculation object and returns that result. Inputs
 * travel one of two ways: into a LoadsInSection list wrapped in a CalculationInputParam, or into a
 * calculation object's action stages, internal forces and time axis, and the helpers write to
 * whichever of the two is not null. The setup steps run in a fixed order: time axis, loads,
 * cross-section, then tendons. Every method builds fresh objects instead of keeping state in
 * fields.
 */
using System.Collections.Generic;
using System.Linq;
using GALVENO.Analysis;
using GALVENO.Common;
using GALVENO.Concrete.Calculations;
using GALVENO.Geometry2D;
using GALVENO.InteropSupport;
using GALVENO.Mathematics;
using GALVENO.Results.Checks;
using GALVENO.Services.Concrete;
using GALVENO.Services.Concrete.Ec2;
using GALVENO.Services.Concrete.ReinforcedSection;
using GALVENO.Services.Concrete.SectionModel;
using GALVENO.Services.Concrete.SectionModel.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Calculations;
using GALVENO.Services.Concrete.ServicePoint.Calculations.Ec2;
using GALVENO.Services.Concrete.ServicePoint.Results;
using GALVENO.Services.Concrete.ServicePoint.Results.Ec2;
using GALVENO.Services.MemberData.Concrete.Ec2;
using GALVENO.Services.Prestress;
using GALVENO.Services.Setup;
using GALVENO.Services.Setup.Concrete.Ec2;
using GALVENO.StructModel.Libraries.CrossSection;
using GALVENO.StructModel.Libraries.Material;
using GALVENO.StructModel.Libraries.Material.ECEN;

namespace GALVENO.Services.Concrete.ServicePoint.Tests
{
  public partial class PSGTests
  {
    public PSGTests() { }


    /// <summary>
    /// Fills reinfSection.CrossSection with one concrete polygon whose material values are written
    /// by hand. internalForces and calculationsECEN are accepted but not read here, so callers may
    /// pass null for either. matFactory must return an object that also implements
    /// IMatConcreteECEN; otherwise the as cast yields null and the first property write throws
    /// NullReferenceException.
    /// </summary>
    static void BuildCrossSection_PSG_Nosnik(LoadsInSection internalForces,
      IReinforcedSection reinfSection, IMaterialFactory matFactory, ICssFactory cssFactory, CalculationsBase calculationsECEN = null)
    {
      #region polygons

      // Thirteen vertices in order, with the first repeated at the end to close the outline. The
      // shape is mirror-symmetric about x = 0. A bottom flange 0.35 wide runs from y = -0.38532343
      // to -0.20532343, sloped edges lead into a web 0.19 wide, and a top flange 0.8 wide ends at
      // y = 0.25467657, for a total depth of 0.64.
      List<LorvaVelPoint2D> points1 = new List<LorvaVelPoint2D>();

      points1.Add(new LorvaVelPoint2D(-0.175, -0.20532343));
      points1.Add(new LorvaVelPoint2D(-0.175, -0.38532343));
      points1.Add(new LorvaVelPoint2D(0.175, -0.38532343));
      points1.Add(new LorvaVelPoint2D(0.175, -0.20532343));
      points1.Add(new LorvaVelPoint2D(0.095, -0.17712343));
      points1.Add(new LorvaVelPoint2D(0.095, 0.08987657));
      points1.Add(new LorvaVelPoint2D(0.4, 0.10467657));
      points1.Add(new LorvaVelPoint2D(0.4, 0.25467657));
      points1.Add(new LorvaVelPoint2D(-0.4, 0.25467657));
      points1.Add(new LorvaVelPoint2D(-0.4, 0.10467657));
      points1.Add(new LorvaVelPoint2D(-0.095, 0.08987657));
      points1.Add(new LorvaVelPoint2D(-0.095, -0.17712343));
      points1.Add(new LorvaVelPoint2D(-0.175, -0.20532343));

      #endregion

      // Both variables refer to the same object, so the values written through matConcreteEc2
      // belong to the material later passed to the shape factory as matConcrete.
      IMatConcrete matConcrete = matFactory.CreateMatConcrete(4) as IMatConcrete;
      IMatConcreteECEN matConcreteEc2 = matConcrete as IMatConcreteECEN;
      // The dependent-values flag is cleared before the strengths and moduli are assigned
      // explicitly. In the values below, Fcm is Fck plus 8e6 (40e6 + 8e6 = 48e6), and E is copied
      // from Ecm so both hold 35e9.
      matConcreteEc2.CalculateDependentValues = false;
      matConcreteEc2.DiagramType = ConcDiagramType.Standardni;
      matConcreteEc2.Fck = 40e6; // in N/m2
      matConcreteEc2.Fcm = 48e6; // in N/m2
      matConcreteEc2.Fctm = 3.5e6; // in N/m2
      matConcreteEc2.Ecm = 35e9; // in N/m2
      matConcreteEc2.E = matConcreteEc2.Ecm; // in N/m2
      matConcreteEc2.CementClass = ConcCementClass.CementClass_R;

      // create CsComponent
      reinfSection.CrossSection = cssFactory.CreateGeneralShape(matConcrete, points1, 0, 0, 0);

      ICssComponent cssComponentConcrete = cssFactory.GetLastAddedCssComponent(reinfSection.CrossSection);
    }

    /// <summary>
    /// Returns a prestressing steel material with E, Fpk, Fp01k, Epsuk and the diagram type
    /// overwritten. With a null factory the material is constructed directly and given its order in
    /// code by hand. Otherwise the factory creates it; if that object is not an
    /// IMatPrestressSteelECEN, the as cast yields null and the first property assignment throws.
    /// </summary>
    public static IMatPrestressSteelECEN GetTendonMaterial(IMaterialFactory matFactory)
    {
      IMatPrestressSteelECEN material;
      if (matFactory == null)
      {
        material = new MatPrestressSteelECEN();
        material.SetOrderInCode(44);
      }
      else
      {
        material = matFactory.CreateMatPrestressSteel(44) as IMatPrestressSteelECEN;
      }
      material.E = 1.95e11; // in N/m2
      material.Fpk = 1.86e9; // in N/m2
      material.Fp01k = 1.64e9; // in N/m2
      material.Epsuk = 0.035;
      material.DiagramType = ReinfDiagramType.RidgeFull;
      return material;

    }

    /// <summary>
    /// Rebuilds the time axis at index 0 of the calculation's member data as four named points: t0
    /// at zero, ta at 3.1 days, tg at 28 days and tinf at 36500 days, each converted by
    /// DaysToSystem. These are the same day values the load helpers use for their stages, forces
    /// and prestress effect. With a null argument nothing happens.
    /// </summary>
    static void SetTimeAxis_PSG_Nosnik_Losses(CalculationsBase calculationsECEN = null)
    {
      if (calculationsECEN != null)
      {
        ITimeAxis timeAxis = calculationsECEN.MemberData.GetTimeAxis(0);
        // Times is cleared first, so afterwards the axis holds only the entries added below.
        timeAxis.Times.Clear();
        // t0 is added with its fourth argument true and ta with its sixth argument true; tg and
        // tinf have both flags false.
        timeAxis.AddTime("t0", 0, "", true, 0, false, false);
        timeAxis.AddTime("ta", 3.1.DaysToSystem(), "", false, 0, true, false);
        timeAxis.AddTime("tg", 28d.DaysToSystem(), "", false, 0, false, false);
        timeAxis.AddTime("tinf", 36500d.DaysToSystem(), "", false, 0, false, false);
      }
    }



    /// <summary>
    /// Registers loads only with the calculation object, for the single-tendon loss test. It shares
    /// with SetInternalForces_PSG_Nosnik the two action stages and the summed LiveLoad entries. It
    /// also adds a prestress effect at 36500 days and a single Finish force for FundamentalI. The
    /// InternalForce objects are built even when calculationsECEN is null, but then nothing is
    /// registered.
    /// </summary>
    static void SetInternalForces_PSG_Nosnik_Losses(CalculationsBase calculationsECEN = null)
    {
      InternalForce internalForce1 = new InternalForce();
      {
        internalForce1.N = 0;
        internalForce1.My = 100711;
        internalForce1.Mz = 0;
      }
      if (calculationsECEN != null)
      {
        // The stage times of 3.1 and 28 days coincide with ta and tg on the time axis set by
        // SetTimeAxis_PSG_Nosnik_Losses.
        calculationsECEN.AddActionStage(internalForce1, 3.1.DaysToSystem());
      }
      InternalForce internalForce2 = new InternalForce();
      {
        internalForce2.N = 0;
        internalForce2.My = 136080;
        internalForce2.Mz = 0;
      }
      if (calculationsECEN != null)
      {
        calculationsECEN.AddActionStage(internalForce2, 28d.DaysToSystem());
      }
      InternalForce internalForce3 = new InternalForce();
      // Both stage forces are passed to AddAssign on a fresh object rather than on a stage object,
      // so the stage forces already registered are not the target.
      InternalForceExtension.AddAssign(internalForce3, internalForce1);
      InternalForceExtension.AddAssign(internalForce3, internalForce2);
      if (calculationsECEN != null)
      {
        calculationsECEN.AddInternalForce(internalForce3, CombinationType.FundamentalI, LoadType.LiveLoad, 28d.DaysToSystem());
        calculationsECEN.AddInternalForce(internalForce3, CombinationType.CharI, LoadType.LiveLoad, 28d.DaysToSystem());
        // QPerm receives two entries with the same time and load type: first an empty
        // InternalForce, then the summed stage force.
        calculationsECEN.AddInternalForce(new InternalForce(), CombinationType.QPerm, LoadType.LiveLoad, 28d.DaysToSystem());
        calculationsECEN.AddInternalForce(internalForce3, CombinationType.QPerm, LoadType.LiveLoad, 28d.DaysToSystem());
        calculationsECEN.AddInternalForce(internalForce3, CombinationType.Frequent, LoadType.LiveLoad, 28d.DaysToSystem());
      }

      InternalForce internalForce5 = new InternalForce();
      {
        // These N and My values are the same as maximumPrestress in SetInternalForces_PSG_Nosnik.
        internalForce5.N = -1200499;
        internalForce5.My = 341387.03032271576;
        internalForce5.Mz = 0;
      }
      if (calculationsECEN != null)
      {
        // The prestress effect is registered at the tinf time of 36500 days, while the live-load
        // entries above use 28 days.
        calculationsECEN.AddPrestressEffect(internalForce5, LoadType.Prestress, 36500d.DaysToSystem());
      }

      InternalForce internalForce6 = new InternalForce();
      // The FundamentalI Finish force comes from Subtract applied to the prestress effect and the
      // stage sum, and is registered at 36500 days.
      internalForce6 = InternalForceExtension.Subtract(internalForce5, internalForce3);
      if (calculationsECEN != null)
      {
        calculationsECEN.AddInternalForce(internalForce6, CombinationType.FundamentalI, LoadType.Finish, 36500d.DaysToSystem());
      }

    }
    /// <summary>
    /// Vstupní parametry pro první měření pro začátek
    /// </summary>
    static void SetInternalForces_PSG_Nosnik(LoadsInSection internalForces, double? pm, CalculationsBase calculationsECEN = null)
    {
      // Own-weight stage at 3.1 days with My = 100711 and N = Mz = 0. It goes into all four
      // combinations of the load list and, when a calculation object is given, becomes that
      // object's first action stage.
      InternalForce actionInternalForceStage3 = new InternalForce();
      {
        actionInternalForceStage3.N = 0;
        actionInternalForceStage3.My = 100711;
        actionInternalForceStage3.Mz = 0;
      }
      if (internalForces != null)
      {
        internalForces.AddLoad(actionInternalForceStage3, CombinationType.FundamentalI, LoadType.Ownweight, 3.1.DaysToSystem());
        internalForces.AddLoad(actionInternalForceStage3, CombinationType.CharI, LoadType.Ownweight, 3.1.DaysToSystem());
        internalForces.AddLoad(actionInternalForceStage3, CombinationType.QPerm, LoadType.Ownweight, 3.1.DaysToSystem());
        internalForces.AddLoad(actionInternalForceStage3, CombinationType.Frequent, LoadType.Ownweight, 3.1.DaysToSystem());
      }
      if (calculationsECEN != null)
      {
        calculationsECEN.AddActionStage(actionInternalForceStage3, 3.1.DaysToSystem());
      }

      // Second own-weight stage at 28 days with My = 136080, registered in the same four
      // combinations and as the second action stage.
      InternalForce actionInternalForceStage28 = new InternalForce();
      {
        actionInternalForceStage28.N = 0;
        actionInternalForceStage28.My = 136080;
        actionInternalForceStage28.Mz = 0;
      }
      if (internalForces != null)
      {
        internalForces.AddLoad(actionInternalForceStage28, CombinationType.FundamentalI, LoadType.Ownweight, 28d.DaysToSystem());
        internalForces.AddLoad(actionInternalForceStage28, CombinationType.CharI, LoadType.Ownweight, 28d.DaysToSystem());
        internalForces.AddLoad(actionInternalForceStage28, CombinationType.QPerm, LoadType.Ownweight, 28d.DaysToSystem());
        internalForces.AddLoad(actionInternalForceStage28, CombinationType.Frequent, LoadType.Ownweight, 28d.DaysToSystem());
      }
      if (calculationsECEN != null)
      {
        calculationsECEN.AddActionStage(actionInternalForceStage28, 28d.DaysToSystem());
      }

      // The two stages are combined with AddAssign into a fresh object, which is registered as
      // LiveLoad at 28 days. Component by component the stage values give N = 0 and My = 100711 +
      // 136080 = 236791.
      InternalForce sumActionInternalForceStage328 = new InternalForce();
      InternalForceExtension.AddAssign(sumActionInternalForceStage328, actionInternalForceStage3);
      InternalForceExtension.AddAssign(sumActionInternalForceStage328, actionInternalForceStage28);
      if (internalForces != null)
      {
        internalForces.AddLoad(sumActionInternalForceStage328, CombinationType.FundamentalI, LoadType.LiveLoad, 28d.DaysToSystem());
        internalForces.AddLoad(sumActionInternalForceStage328, CombinationType.CharI, LoadType.LiveLoad, 28d.DaysToSystem());
        // As in the calculation branch below, QPerm gets an empty force before the summed one for
        // the same time and load type.
        internalForces.AddLoad(new InternalForce(), CombinationType.QPerm, LoadType.LiveLoad, 28d.DaysToSystem());
        internalForces.AddLoad(sumActionInternalForceStage328, CombinationType.QPerm, LoadType.LiveLoad, 28d.DaysToSystem());
        internalForces.AddLoad(sumActionInternalForceStage328, CombinationType.Frequent, LoadType.LiveLoad, 28d.DaysToSystem());
      }
      if (calculationsECEN != null)
      {
        calculationsECEN.AddInternalForce(sumActionInternalForceStage328, CombinationType.FundamentalI, LoadType.LiveLoad, 28d.DaysToSystem());
        calculationsECEN.AddInternalForce(sumActionInternalForceStage328, CombinationType.CharI, LoadType.LiveLoad, 28d.DaysToSystem());
        calculationsECEN.AddInternalForce(new InternalForce(), CombinationType.QPerm, LoadType.LiveLoad, 28d.DaysToSystem());
        calculationsECEN.AddInternalForce(sumActionInternalForceStage328, CombinationType.QPerm, LoadType.LiveLoad, 28d.DaysToSystem());
        calculationsECEN.AddInternalForce(sumActionInternalForceStage328, CombinationType.Frequent, LoadType.LiveLoad, 28d.DaysToSystem());
      }

      // Tendon force at 3.1 days derived from pm as N = -pm and My = N * 0.3080373. With pm =
      // 1000000 this gives N = -1000000 and My = -308037.3. With pm null both stay 0, which is how
      // AllInputsInOne_PSG_Nosnik_Losses calls it.
      InternalForce prehobInternalForceStage3 = new InternalForce();

      {
        prehobInternalForceStage3.N = 0;
        if (pm.HasValue)
        {
          prehobInternalForceStage3.N = -pm.Value;
        }
        prehobInternalForceStage3.My = prehobInternalForceStage3.N * 0.3080373;
        prehobInternalForceStage3.Mz = 0;
      }
      // The tendon-side forces (Tendons, RelaxationLosses, Mechanical) go only into the load list,
      // never into calculationsECEN.
      if (internalForces != null)
      {
        internalForces.AddLoad(prehobInternalForceStage3, CombinationType.FundamentalI, LoadType.Tendons, 3.1.DaysToSystem());
        internalForces.AddLoad(prehobInternalForceStage3, CombinationType.CharI, LoadType.Tendons, 3.1.DaysToSystem());
        internalForces.AddLoad(prehobInternalForceStage3, CombinationType.QPerm, LoadType.Tendons, 3.1.DaysToSystem());
        internalForces.AddLoad(prehobInternalForceStage3, CombinationType.Frequent, LoadType.Tendons, 3.1.DaysToSystem());
      }

      // A force whose components are all zero is registered under RelaxationLosses at 3.1 days in
      // all four combinations.
      InternalForce prehobInternalForceStage28 = new InternalForce();
      {
        prehobInternalForceStage28.N = 0;
        prehobInternalForceStage28.My = 0;
        prehobInternalForceStage28.Mz = 0;
      }
      if (internalForces != null)
      {
        internalForces.AddLoad(prehobInternalForceStage28, CombinationType.FundamentalI, LoadType.RelaxationLosses, 3.1.DaysToSystem());
        internalForces.AddLoad(prehobInternalForceStage28, CombinationType.CharI, LoadType.RelaxationLosses, 3.1.DaysToSystem());
        internalForces.AddLoad(prehobInternalForceStage28, CombinationType.QPerm, LoadType.RelaxationLosses, 3.1.DaysToSystem());
        internalForces.AddLoad(prehobInternalForceStage28, CombinationType.Frequent, LoadType.RelaxationLosses, 3.1.DaysToSystem());
      }

      // Mechanical entry at 3.1 days built from the Tendons force and the zero relaxation force.
      // By component it carries the same values as the Tendons entry, for example -1000000 and
      // -308037.3 for pm = 1000000.
      InternalForce prehobSumInternalForceStage328 = new InternalForce();
      InternalForceExtension.AddAssign(prehobSumInternalForceStage328, prehobInternalForceStage3);
      InternalForceExtension.AddAssign(prehobSumInternalForceStage328, prehobInternalForceStage28);
      if (internalForces != null)
      {
        internalForces.AddLoad(prehobSumInternalForceStage328, CombinationType.FundamentalI, LoadType.Mechanical, 3.1.DaysToSystem());
        internalForces.AddLoad(prehobSumInternalForceStage328, CombinationType.CharI, LoadType.Mechanical, 3.1.DaysToSystem());
        internalForces.AddLoad(prehobSumInternalForceStage328, CombinationType.QPerm, LoadType.Mechanical, 3.1.DaysToSystem());
        internalForces.AddLoad(prehobSumInternalForceStage328, CombinationType.Frequent, LoadType.Mechanical, 3.1.DaysToSystem());
      }

      // Reference force for the CharI Finish entry below; it is not registered on its own.
      InternalForce internalForceLinear28 = new InternalForce();
      internalForceLinear28.N = 0;
      internalForceLinear28.My = 562434;
      internalForceLinear28.Mz = 0;

      // Finish load of My = 243000 at 28 days, registered for QPerm only.
      InternalForce internalForce7 = new InternalForce();
      internalForce7.N = 0;
      internalForce7.My = 243000;
      internalForce7.Mz = 0;
      if (internalForces != null)
      {
        internalForces.AddLoad(internalForce7, CombinationType.QPerm, LoadType.Finish, 28d.DaysToSystem());
      }
      if (calculationsECEN != null)
      {
        calculationsECEN.AddInternalForce(internalForce7, CombinationType.QPerm, LoadType.Finish, 28d.DaysToSystem());
      }

      InternalForce internalForce8 = new InternalForce();

      internalForce8.N = sumActionInternalForceStage328.N
        + internalForce7.N + prehobSumInternalForceStage328.N;

      internalForce8.My = sumActionInternalForceStage328.My
        + internalForce7.My + prehobSumInternalForceStage328.My;

      internalForce8.Mz = sumActionInternalForceStage328.Mz
        + internalForce7.Mz + prehobSumInternalForceStage328.Mz;

      // minimumPrestress has no axial force and My = 237534, while maximumPrestress has N =
      // -1200499 and My = 341387.03032271576. Neither is registered directly.
      InternalForce minimumPrestress = new InternalForce();
      minimumPrestress.N = 0;
      minimumPrestress.My = 237534;
      minimumPrestress.Mz = 0;

      InternalForce maximumPrestress = new InternalForce();
      maximumPrestress.N = -1200499;
      maximumPrestress.My = 341387.03032271576;
      maximumPrestress.Mz = 0;

      InternalForce internalForceImpose_1_28 = new InternalForce();
      // Each Finish entry at 28 days is Subtract of one reference and the stage sum, in its own
      // combination: maximumPrestress for FundamentalI, internalForceLinear28 for CharI and
      // minimumPrestress for Frequent.
      internalForceImpose_1_28 = InternalForceExtension.Subtract(maximumPrestress, sumActionInternalForceStage328);
      if (internalForces != null)
      {
        internalForces.AddLoad(internalForceImpose_1_28, CombinationType.FundamentalI, LoadType.Finish, 28d.DaysToSystem());
      }
      if (calculationsECEN != null)
      {
        calculationsECEN.AddInternalForce(internalForceImpose_1_28, CombinationType.FundamentalI, LoadType.Finish, 28d.DaysToSystem());
      }
      InternalForce internalForceImpose_4_28 = new InternalForce();
      internalForceImpose_4_28 = InternalForceExtension.Subtract(internalForceLinear28, sumActionInternalForceStage328);
      if (internalForces != null)
      {
        internalForces.AddLoad(internalForceImpose_4_28, CombinationType.CharI, LoadType.Finish, 28d.DaysToSystem());
      }
      if (calculationsECEN != null)
      {
        calculationsECEN.AddInternalForce(internalForceImpose_4_28, CombinationType.CharI, LoadType.Finish, 28d.DaysToSystem());
      }
      InternalForce internalForceImpose_6_28 = new InternalForce();
      internalForceImpose_6_28 = InternalForceExtension.Subtract(minimumPrestress, sumActionInternalForceStage328);
      if (internalForces != null)
      {
        internalForces.AddLoad(internalForceImpose_6_28, CombinationType.Frequent, LoadType.Finish, 28d.DaysToSystem());
      }
      if (calculationsECEN != null)
      {
        calculationsECEN.AddInternalForce(internalForceImpose_6_28, CombinationType.Frequent, LoadType.Finish, 28d.DaysToSystem());
      }
    }

    /// <summary>
    /// Creates the load list, runs the four setup steps in fixed order and returns the list. The
    /// cross-section is assigned before the tendon step, which receives the same reinfSection. With
    /// a null calculationsECEN the time-axis step does nothing and loads land only in the returned
    /// list.
    /// </summary>
    static ILoadsInSection AllInputsInOne_PSG_Nosnik(IReinforcedSection reinfSection,
      IMaterialFactory matFactory, ICssFactory cssFactory, TendonsCssCreator tendonsCssCreator, double pm, double time, CalculationsBase calculationsECEN = null)
    {

      LoadsInSection internalForces = new LoadsInSection();
      SetTimeAxis_PSG_Nosnik_Losses(calculationsECEN);
      SetInternalForces_PSG_Nosnik(internalForces, pm, calculationsECEN);
      BuildCrossSection_PSG_Nosnik(internalForces, reinfSection, matFactory, cssFactory, calculationsECEN);
      SetTendonsToCSS_PSG_Nosnik(internalForces, reinfSection, matFactory, tendonsCssCreator, pm, time, calculationsECEN);
      return internalForces;
    }

    /// <summary>
    /// Loss setup that routes everything through the calculation object. The load list argument is
    /// null, so SetInternalForces_PSG_Nosnik registers only calculation-side stages and forces. pm
    /// is null, so the tendon-side forces it computes are zero. calculationsECEN must not be null,
    /// because its factories and tendon creator are read here.
    /// </summary>
    public static void AllInputsInOne_PSG_Nosnik_Losses(IShortTermLosses shortThermLosses,
      IReinforcedSection reinfSection, CalculationsBase calculationsECEN)
    {
      SetTimeAxis_PSG_Nosnik_Losses(calculationsECEN);
      SetInternalForces_PSG_Nosnik(null, null, calculationsECEN);
      BuildCrossSection_PSG_Nosnik(null, reinfSection,
        calculationsECEN.MaterialFactory, calculationsECEN.CssFactory, calculationsECEN);
      SetTendonsToCSS_PSG_Nosnik_ShortermLosses(reinfSection, calculationsECEN.MaterialFactory, calculationsECEN.TendonCreator,
        shortThermLosses, calculationsECEN);
    }

    /// <summary>
    /// Same sequence for the single-tendon case. Loads come from
    /// SetInternalForces_PSG_Nosnik_Losses, which adds the 36500-day prestress effect, and the
    /// one-tendon variant sets the tendons.
    /// </summary>
    public static void AllInputsInOne_PSG_Nosnik_OneTendonLosses(IShortTermLosses shortThermLosses,
      IReinforcedSection reinfSection, CalculationsBase calculationsECEN)
    {
      SetTimeAxis_PSG_Nosnik_Losses(calculationsECEN);
      SetInternalForces_PSG_Nosnik_Losses(calculationsECEN);
      BuildCrossSection_PSG_Nosnik(null, reinfSection,
        calculationsECEN.MaterialFactory, calculationsECEN.CssFactory, calculationsECEN);
      SetOneTendonsToCSS_PSG_Nosnik_Losses(reinfSection, calculationsECEN.MaterialFactory, calculationsECEN.TendonCreator,
        shortThermLosses, calculationsECEN);
    }

    /// <summary>
    /// Fixed load list for the brittle-failure check that does not depend on pm. It holds
    /// Mechanical forces at 3.0 days for FundamentalI and QPerm, and Prestress forces at 28 days
    /// that differ between QPerm (My = 110114.1339) and FundamentalI (My = 339441). It also holds
    /// the 243000 Finish load in QPerm.
    /// </summary>
    static LoadsInSection SetInternalForces_PSG_NosnikBrittleFailure()
    {
      LoadsInSection internalForces = new LoadsInSection();

      var internalForce1 = new InternalForce();
      {
        internalForce1.N = -1200105.42;
        internalForce1.My = -369677.2161;
        internalForce1.Mz = 0;
      }
      internalForces.AddLoad(internalForce1, CombinationType.FundamentalI, LoadType.Mechanical, 3.0.DaysToSystem());
      internalForces.AddLoad(internalForce1, CombinationType.QPerm, LoadType.Mechanical, 3.0.DaysToSystem());

      var internalForce3 = new InternalForce();
      {
        internalForce3.N = -1200105.42;
        internalForce3.My = 110114.1339;
        internalForce3.Mz = 0;
      }

      internalForces.AddLoad(internalForce3, CombinationType.QPerm, LoadType.Prestress, 28d.DaysToSystem());

      var internalForce5 = new InternalForce();
      {
        internalForce5.N = -1200100;
        internalForce5.My = 339441;
        internalForce5.Mz = 0;
      }
      internalForces.AddLoad(internalForce5, CombinationType.FundamentalI, LoadType.Prestress, 28d.DaysToSystem());

      var internalForce6 = new InternalForce();
      {
        internalForce6.N = 0;
        internalForce6.My = 243000;
        internalForce6.Mz = 0;
      }
      internalForces.AddLoad(internalForce6, CombinationType.QPerm, LoadType.Finish, 28d.DaysToSystem());

      return internalForces;
    }

    /// <summary>
    /// Adds 28-day CharI and Frequent entries to an existing list. Each combination gets a
    /// Prestress and a Mechanical force, all with N = -1174091.55. The Mechanical moments are equal
    /// (-361284.74), while the Prestress moments differ (499110.56 and 341446.51). A null list
    /// throws on the first AddLoad.
    /// </summary>
    static void SetInternalForces_PSG_Nosnik_StressLimitation(LoadsInSection internalForces)
    {
      var internalForce1 = new InternalForce();
      {
        internalForce1.N = -1174091.55;
        internalForce1.My = 499110.56;
        internalForce1.Mz = 0;
      }
      internalForces.AddLoad(internalForce1, CombinationType.CharI, LoadType.Prestress, 28d.DaysToSystem());

      var internalForce3 = new InternalForce();
      {
        internalForce3.N = -1174091.55;
        internalForce3.My = -361284.74;
        internalForce3.Mz = 0;
      }
      internalForces.AddLoad(internalForce3, CombinationType.CharI, LoadType.Mechanical, 28d.DaysToSystem());

      var internalForce5 = new InternalForce();
      {
        internalForce5.N = -1174091.55;
        internalForce5.My = 341446.51;
        internalForce5.Mz = 0;
      }
      internalForces.AddLoad(internalForce5, CombinationType.Frequent, LoadType.Prestress, 28d.DaysToSystem());

      var internalForce7 = new InternalForce();
      {
        internalForce7.N = -1174091.55;
        internalForce7.My = -361284.74;
        internalForce7.Mz = 0;
      }
      internalForces.AddLoad(internalForce7, CombinationType.Frequent, LoadType.Mechanical, 28d.DaysToSystem());
    }

    /// <summary>
    /// ULS response at the given time through a standard calculation object. The section is created
    /// by that object and all inputs are registered with it, so CheckResponse works from the object
    /// and the section rather than from the returned load list. The result is null if the response
    /// is not an IResULSResponseEC2.
    /// </summary>
    public IResULSResponseEC2 Test_PSG_Nosnik_Time(double pm, double time, string filePath)
    {
      StandardSectionCalculationECEN calculationsECEN = new StandardSectionCalculationECEN();

      IReinforcedSection standardShape = calculationsECEN.CreateReinforcedSection();

      AllInputsInOne_PSG_Nosnik(standardShape, calculationsECEN.MaterialFactory,
        calculationsECEN.CssFactory, calculationsECEN.TendonCreator, pm, time, calculationsECEN);

      IResULSResponseEC2 res = calculationsECEN.CheckResponse(calculationsECEN.ConcreteSetup, standardShape, time)
        as IResULSResponseEC2;


      // An empty filePath skips serialization; a null filePath throws when Length is read.
      if (filePath.Length > 0)
      {
        calculationsECEN.SerializeProjectData(standardShape, time, filePath);
      }

      return res;
    }

    /// <summary>
    /// Crack-width check run outside a calculation object. The section is a plain ReinfSection
    /// built with the object's factories, and no calculation object or tendon creator is passed to
    /// AllInputsInOne. The object's time axis therefore stays untouched and the loads exist only in
    /// the returned list.
    /// </summary>
    public IResSLSCrackWidthEC2 Test_PSG_Nosnik_CrackWidth_Time_ta(double pm, double time, string filePath)
    {
      ConcSetupEc2 concSetupEc2 = new ConcSetupEc2();
      StandardSectionCalculationECEN calculationsECEN = new StandardSectionCalculationECEN();

      IMaterialFactory matFactory = calculationsECEN.MaterialFactory;
      ICssFactory cssFactory = calculationsECEN.CssFactory;
      ITendonCreatorCom tendonsCssCreator = calculationsECEN.TendonCreator;
      ILongReinfLayerCreatorCom longReinfCreator = calculationsECEN.LongReinfCreator;


      IReinforcedSection reinfSection = new ReinfSection();

      ILoadsInSection internalForces = AllInputsInOne_PSG_Nosnik(reinfSection,
        matFactory, cssFactory, null, pm, time);

      var modelTendonCreator = new ModelCreatorFactoryECEN(concSetupEc2);
      ReinforcedSectModelFactory modelFactory = new ReinforcedSectModelFactory(modelTendonCreator);

      // The load list, a fresh member data, stage 0 and the given time form the check input; the
      // model factory comes from a separate default setup created above.
      ICalculationInputParam input = new CalculationInputParam(
        reinfSection, //IReinforcedSection reinfSection,
        internalForces, //object internalForces,
        new ConcreteMemberDataEc2(),
        0,
        0,
        time,
        TypeOfSLSCalculation.StressLimitation_Characteristic);


      // The result is cast with as, so a different result type returns null. The calculation
      // object is used afterwards only to serialize the section.
      IResSLSCrackWidthEC2 res2 = new CheckCrackWidthEC2(concSetupEc2, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), modelFactory).Calculate(input) as IResSLSCrackWidthEC2;
      if (filePath.Length > 0)
      {
        calculationsECEN.SerializeProjectData(reinfSection, time, filePath);
      }
      return res2;
    }

    /// <summary>
    /// Runs the same steps as the ta variant, so only the time passed in distinguishes the two.
    /// </summary>
    public IResSLSCrackWidthEC2 Test_PSG_Nosnik_CrackWidth_Time_tg1(double pm, double time, string filePath)
    {
      ConcSetupEc2 concSetupEc2 = new ConcSetupEc2();
      StandardSectionCalculationECEN calculationsECEN = new StandardSectionCalculationECEN();

      IMaterialFactory matFactory = calculationsECEN.MaterialFactory;
      ICssFactory cssFactory = calculationsECEN.CssFactory;
      ITendonCreatorCom tendonsCssCreator = calculationsECEN.TendonCreator;
      ILongReinfLayerCreatorCom longReinfCreator = calculationsECEN.LongReinfCreator;


      IReinforcedSection reinfSection = new ReinfSection();

      ILoadsInSection internalForces = AllInputsInOne_PSG_Nosnik(reinfSection,
        matFactory, cssFactory, null, pm, time);

      var modelTendonCreator = new ModelCreatorFactoryECEN(concSetupEc2);
      ReinforcedSectModelFactory modelFactory = new ReinforcedSectModelFactory(modelTendonCreator);

      ICalculationInputParam input = new CalculationInputParam(
        reinfSection, //IReinforcedSection reinfSection,
        internalForces, //object internalForces,
        new ConcreteMemberDataEc2(),
        0,  //stage 
        0,
        time,
        TypeOfSLSCalculation.StressLimitation_Characteristic);


      IResSLSCrackWidthEC2 res2 = new CheckCrackWidthEC2(concSetupEc2, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), modelFactory).Calculate(input) as IResSLSCrackWidthEC2;

      if (filePath.Length > 0)
      {
        calculationsECEN.SerializeProjectData(reinfSection, time, filePath);
      }
      return res2;
    }

    /// <summary>
    /// Crack width through a staged calculation object with an adjusted setup. NA_GammaC is set to
    /// 1.5, two setup entries receive coeff and one receives 0.1, and the w_max table's
    /// XD_XS_XF_PCB_DV limit is lowered to 0.1. All of this happens before the section is created,
    /// so CheckCrack, which receives the same ConcreteSetup, sees these values. Only the
    /// extreme-combination part of the result is returned.
    /// </summary>
    public IResSLSCrackWidthOneCombiEC2 Test_PSG_Nosnik_CrackWidth_Time_tinf(
      double coeff, double pm, double time, string filePath,
      NationalAnnexCode nationalAnnexCode = NationalAnnexCode.Default)
    {
      StagedSectionCalculationECEN calculationsECEN = new StagedSectionCalculationECEN(nationalAnnexCode);
      (calculationsECEN.ConcreteSetup as IConcSetupECEN).NA_GammaC.Value1 = 1.5;



      (calculationsECEN.ConcreteSetup as ConcSetupEc2).ValuesArray[65].ValueObject = coeff;
      (calculationsECEN.ConcreteSetup as ConcSetupEc2).ValuesArray[64].ValueObject = coeff;
      (calculationsECEN.ConcreteSetup as ConcSetupEc2).ValuesArray[77].ValueObject = 0.1; //Sc_max

      ConcSetupEc2 concreteSetupEc2 = calculationsECEN.ConcreteSetup as ConcSetupEc2;
      SetupValueBaseEc[] array = (SetupValueBaseEc[])concreteSetupEc2.Values;
      // Values is cast to the setup array, and entry 10 must hold the w_max table; otherwise the
      // as cast gives null and the next assignment throws.
      SetupTable_W_max_1992_1_1 w_max_1992_1_1 = array[10].GeneralValueObject as SetupTable_W_max_1992_1_1;
      w_max_1992_1_1.XD_XS_XF_PCB_DV = 0.1;



      IExposureClassesDataEc2 exposureClassesData;
      // The exposure data is attached to the calculation's member data before the section is
      // created.
      SetExposureClassesDataEc2(out exposureClassesData);
      (calculationsECEN.MemberData as IConcreteMemberDataEc2).ExposureClassesData = exposureClassesData;

      IReinforcedSection reinfSection = calculationsECEN.CreateReinforcedSection();

      AllInputsInOne_PSG_Nosnik(reinfSection, calculationsECEN.MaterialFactory,
          calculationsECEN.CssFactory, calculationsECEN.TendonCreator, pm, time, calculationsECEN);


      // CheckCrack takes the adjusted setup and the section created by the same object, at the
      // given time. A null result makes the final property read throw.
      IResSLSCrackWidthEC2 res2 = calculationsECEN.CheckCrack(calculationsECEN.ConcreteSetup, reinfSection, time) as IResSLSCrackWidthEC2;



      if (filePath.Length > 0)
      {
        calculationsECEN.SerializeProjectData(reinfSection, time, filePath);
      }
      return res2.CrackWidthExtremeCombi;
    }

    /// <summary>
    /// Builds exposure data in which only ChloridesCheck is true, with class XD1. The other
    /// categories still get a class (XC3, XS1, XF1, XA1), but their check flags stay false.
    /// </summary>
    private void SetExposureClassesDataEc2(out IExposureClassesDataEc2 exposureClassesData)
    {
      exposureClassesData = new GALVENO.Services.Concrete.Ec2.ExposureClassesDataEc2();
      exposureClassesData.NoCorrosionCheck = false;
      exposureClassesData.CarbonationCheck = false;
      exposureClassesData.Carbonation = GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XC3;
      exposureClassesData.ChloridesCheck = true;
      exposureClassesData.Chlorides = GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XD1;
      exposureClassesData.ChloridesFromSeaCheck = false;
      exposureClassesData.ChloridesFromSea = GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XS1;
      exposureClassesData.FreezeAttackCheck = false;
      exposureClassesData.FreezeAttack = GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XF1;
      exposureClassesData.ChemicalAttackCheck = false;
      exposureClassesData.ChemicalAttack = GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XA1;
    }

    /// <summary>
    /// Interaction-diagram capacity using new factories and a default setup. The given time reaches
    /// only the setup helpers, while the check input is fixed at 28 days. The result comes back
    /// through an as cast, so a different type is null and reading Result then throws.
    /// </summary>
    public ResULSDiagramCapacityEC2 Test_PSG_Nosnik_Diagram(double pm, double time)
    {
      IMaterialFactory matFactory = new MaterialFactoryECEN();
      ICssFactory cssFactory = new CssFactory(matFactory);

      IReinforcedSection reinfSection = new ReinfSection();

      ILoadsInSection internalForces = AllInputsInOne_PSG_Nosnik(reinfSection, matFactory, cssFactory, null, pm, time);

      ICalculationInputParam input = new CalculationInputParam(
          reinfSection, //IReinforcedSection reinfSection,
          internalForces, //object internalForces,
          new ConcreteMemberDataEc2(),
          0,  //stage 
          0,
          28d.DaysToSystem(),
          TypeOfSLSCalculation.StressLimitation_Characteristic);

      ConcSetupEc2 concSetupEc2 = new ConcSetupEc2();

      var modelTendonCreator = new ModelCreatorFactoryECEN(concSetupEc2);
      ReinforcedSectModelFactory modelFactory = new ReinforcedSectModelFactory(modelTendonCreator);

      ResULSDiagramCapacityEC2 ResultCap = new CheckDiagramEC2(concSetupEc2, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), modelFactory).Calculate(input) as ResULSDiagramCapacityEC2;
      CheckResult IsEnough = ResultCap.Result;
      return ResultCap;
    }




    /// <summary>
    /// Prepares a section with loads and tendons, then evaluates creep and shrinkage coefficients
    /// and cross-section characteristics step by step; it returns nothing.
    /// SetTendonsToCSS_PSG_Nosnik receives null for both the material factory and the tendon
    /// creator here.
    /// </summary>
    public void Calculate_PSG_Nosnik_LTL(double pm, double time)
    {
      ConcSetupEc2 concSetupEc2 = new ConcSetupEc2();
      // NA_GammaC and NA_GammaSP are set to 1.5 and 1.15 on the setup that feeds the model factory
      // below.
      concSetupEc2.NA_GammaC.Value1 = 1.5;
      concSetupEc2.NA_GammaSP.Value1 = 1.15;

      IMaterialFactory matFactory = new MaterialFactoryECEN();
      ICssFactory cssFactory = new CssFactory(matFactory);
      LoadsInSection internalForces = new LoadsInSection();

      IReinforcedSection reinfSection = new ReinfSection();

      SetInternalForces_PSG_Nosnik(internalForces, pm);

      BuildCrossSection_PSG_Nosnik(internalForces, reinfSection, matFactory, cssFactory);

      SetTendonsToCSS_PSG_Nosnik(internalForces, reinfSection, null, null, pm, time);

      double time1, time2, time3;

      // The three times are 36500, 28 and 3.1 days; time3 and time4 both hold 3.1 days.
      time2 = 36500d.DaysToSystem();
      time1 = 28d.DaysToSystem();
      time3 = 3.1.DaysToSystem();
      double time4 = 3.1.DaysToSystem();
      double rh = 0.7;

      var calculatorC = CreepAndShrinkageCoeffCalculatorEc2.GetCalculatorObject(EC2CodeType.EN1992_1_1, NationalAnnexCode.Default);

      // A) Get calculation model
      var modelTendonCreator = new ModelCreatorFactoryECEN(concSetupEc2);
      ReinforcedSectModelFactory modelFactory = new ReinforcedSectModelFactory(modelTendonCreator);

      MatDiagramConcreteParam matDiagramIn = new MatDiagramConcreteParam(
        new ConcreteMemberDataEc2(),
        0,
        2419200,
        null,
        null,
        null,
        0, 0);

      // A LongTermLoss model of the section is built from the diagram parameters. Its polygon
      // items are passed to the calculator with SetItems, and the coefficient calls follow only
      // after that.
      IReinforcedSectModel model = modelFactory.GetModel(
        ReinfSectModelType.LongTermLoss,
        reinfSection, matDiagramIn, false);


      var polygons = model.Items.OfType<ICssPolygonCompModel>();
      calculatorC.SetItems(polygons, 0);

      // Two shrinkage values and three creep values are computed for different pairs of the times
      // above, all with relative humidity 0.7 and time4 as the common third argument.
      double sh1 = calculatorC.CalculateShrinkageCoefficient(time2, time4, rh, false);
      double sh2 = calculatorC.CalculateShrinkageCoefficient(time1, time4, rh, false);
      double ce1 = calculatorC.CalculateCreepCoefficient(time1, time3, time4, rh, false);
      double ce2 = calculatorC.CalculateCreepCoefficient(time2, time1, time4, rh, false);
      double ce3 = calculatorC.CalculateCreepCoefficient(time2, time3, time4, rh, false);

      IMatConcrete mat = reinfSection.CrossSection.Components.Items[0].Material as IMatConcrete;


      // Separate tendon material with area 0.00105 and the same E, Fpk, Fp01k, Epsuk and diagram
      // as GetTendonMaterial, but with order 0 instead of 44.
      IMatPrestressSteelECEN tendonMaterial = new MatPrestressSteelECEN();
      tendonMaterial.SetOrderInCode(0);
      tendonMaterial.Area = 0.00105; // in m2
      tendonMaterial.E = 1.95e11; // in N/m2
      tendonMaterial.Fpk = 1.86e9; // in N/m2
      tendonMaterial.Fp01k = 1.64e9; // in N/m2
      tendonMaterial.Epsuk = 0.035;
      tendonMaterial.DiagramType = ReinfDiagramType.RidgeFull;

      LorvaVelPoint2D position = new LorvaVelPoint2D(-0.10, -0.32239);

      // Cross-section characteristics are computed for the section with a default member data and
      // settings constructed with 1.
      ICSSCharsSettings charsSettings = new CSSCharsSettings(1);
      ISectModelCalcChar first =
      new CssCharacteristicsCalculatorEC2(concSetupEc2, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), modelFactory).CalcCSSCH(
        reinfSection, new ConcreteMemberDataEc2(),
      charsSettings);

      //SLS stiffness

      ConcreteMemberDataEc2 memberData = new ConcreteMemberDataEc2();

      // A stiffness calculator and a one-entry load list holding a Prestress force at 28 days are
      // created here.
      SLSStiffnessBaseEC2 slsStiffness = new SLSStiffnessBaseEC2(concSetupEc2, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), modelFactory);
      InternalForce fis = new InternalForce(-637000, -70000, 0);

      LoadsInSection loads = new LoadsInSection();
      loads.AddLoad(fis, CombinationType.FundamentalI, LoadType.Prestress, 28d.DaysToSystem());
    }










    /// <summary>
    /// Shear check on a section built without a calculation object. The check input is fixed at 28
    /// days, so the time argument reaches only the setup helpers.
    /// </summary>
    public IResULSShearEC2 Test_PSG_Nosnik_Shear(double pm, double time)
    {
      ConcSetupEc2 concSetupEc2 = new ConcSetupEc2();

      IMaterialFactory matFactory = new MaterialFactoryECEN();

      ICssFactory cssFactory = new CssFactory(matFactory);

      IReinforcedSection reinfSection = new ReinfSection();

      ILoadsInSection internalForces = AllInputsInOne_PSG_Nosnik(reinfSection, matFactory, cssFactory, null, pm, time);

      var modelFactoryECEN = new ModelCreatorFactoryECEN(concSetupEc2);
      ReinforcedSectModelFactory modelFactory = new ReinforcedSectModelFactory(modelFactoryECEN);

      CheckShearEC2 checkShear = new CheckShearEC2(concSetupEc2, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), modelFactory);
      ICalculationInputParam input = new CalculationInputParam(
          reinfSection, //IReinforcedSection reinfSection,
          internalForces, //object internalForces,
          new ConcreteMemberDataEc2(),
          0,
          0,
          28d.DaysToSystem(),
          TypeOfSLSCalculation.StressLimitation_Characteristic);

      var shear = checkShear.Calculate(input) as IResULSShearEC2;

      return shear;
    }

    /// <summary>
    /// Linear stress check at the given time on the same setup path. The check gets its own default
    /// setup and model factory.
    /// </summary>
    public ResLinearStress Test_PSG_Nosnik_Time_Linear(double pm, double time)
    {
      IMaterialFactory matFactory = new MaterialFactoryECEN();

      ICssFactory cssFactory = new CssFactory(matFactory);

      IReinforcedSection reinfSection = new ReinfSection();

      ILoadsInSection internalForces = AllInputsInOne_PSG_Nosnik(reinfSection, matFactory, cssFactory, null, pm, time);


      ICalculationInputParam input = new CalculationInputParam(
          reinfSection, //IReinforcedSection reinfSection,
          internalForces, //object internalForces,
          new ConcreteMemberDataEc2(),
          0,
          0,
          time,
          TypeOfSLSCalculation.StressLimitation_Characteristic);


      ConcSetupEc2 concSetupEc2 = new ConcSetupEc2();

      var modelFactoryECEN = new ModelCreatorFactoryECEN(concSetupEc2);
      ReinforcedSectModelFactory modelFactory = new ReinforcedSectModelFactory(modelFactoryECEN);

      ResLinearStress res = new CheckLinearStress(concSetupEc2, new ProjectDataConcreteEc2(), new ProjectData.ProjectData(), modelFactory).Calculate(input) as ResLinearStress;

      return res;
    }

    /// <summary>
    /// Builds the section through AllInputsInOne but discards the loads it returns, replacing them
    /// with the fixed brittle-failure list. Project data is flagged for EN 1992-2 before the check
    /// object is created with it.
    /// </summary>
    public IResultCheckBase Test_PSG_Nosnik_BrittleFailure(double pm, double time)
    {
      ConcSetupEc2 concSetupEc2 = new ConcSetupEc2();
      IMaterialFactory matFactory = new MaterialFactoryECEN();

      ICssFactory cssFactory = new CssFactory(matFactory);

      IReinforcedSection reinfSection = new ReinfSection();

      AllInputsInOne_PSG_Nosnik(reinfSection, matFactory, cssFactory, null, pm, time);


      LoadsInSection internalForces = SetInternalForces_PSG_NosnikBrittleFailure();


      ProjectDataConcreteEc2 projDataConcreteEc2 = new ProjectDataConcreteEc2();
      projDataConcreteEc2.CodeEN1992_2 = true;
      ProjectData.ProjectData projectData = new ProjectData.ProjectData();

      var modelTendonCreator = new ModelCreatorFactoryECEN(concSetupEc2);
      ReinforcedSectModelFactory modelFactory = new ReinforcedSectModelFactory(modelTendonCreator);

      SLSBrittleFailureEc2_2 slsBrittleFailureEC2 = new SLSBrittleFailureEc2_2(concSetupEc2, projDataConcreteEc2, projectData, modelFactory);
      CalculationInputParam input = new CalculationInputParam(
          reinfSection, //IReinforcedSection reinfSection,
          internalForces, //object internalForces,
          new ConcreteMemberDataEc2(),
          0,
          0,
          time,
          TypeOfSLSCalculation.StressLimitation_Characteristic);

      IResultCheckBase check = slsBrittleFailureEC2.Calculate(input);
      return check;
    }

    /// <summary>
    /// Long-term losses on a standard calculation object. The section and all inputs go through
    /// AllInputsInOne_PSG_Nosnik_Losses, then CalculateLongtermLosses runs at checkTime.
    /// </summary>
    public IResultCheckBase Test_PSG_Nosnik_Losses(IShortTermLosses shortThermLosses, double checkTime, string filePath)
    {
      StandardSectionCalculationECEN calculationsECEN = new StandardSectionCalculationECEN();
      IReinforcedSection reinfSection = calculationsECEN.CreateReinforcedSection();
      AllInputsInOne_PSG_Nosnik_Losses(shortThermLosses, reinfSection, calculationsECEN);
      IResultCheckBase result = calculationsECEN.CalculateLongtermLosses(calculationsECEN.ConcreteSetup,
        reinfSection, checkTime);
      return result;
    }

    /// <summary>
    /// Single-tendon variant on a staged calculation object. End of curing is set to 3.1 days,
    /// matching the first action stage, and relative humidity to 0.7, both before the section is
    /// created. When filePath is non-empty, serialization happens before the losses are calculated,
    /// so the written data holds the inputs only.
    /// </summary>
    public IResultCheckBase Test_PSG_Nosnik_Losses_OneTendon(IShortTermLosses shortThermLosses, double checkTime, string filePath)
    {
      StagedSectionCalculationECEN calculationsECEN = new StagedSectionCalculationECEN();

      (calculationsECEN.ConcreteSetup as IConcSetupECEN).EndOfCuring = 3.1.DaysToSystem();
      (calculationsECEN.MemberData as IConcreteMemberDataEc2).RelativeHumidity = 0.7;

      IReinforcedSection reinfSection = calculationsECEN.CreateReinforcedSection();
      AllInputsInOne_PSG_Nosnik_OneTendonLosses(shortThermLosses, reinfSection, calculationsECEN);

      if (filePath.Length > 0)
      {
        calculationsECEN.SerializeProjectData(reinfSection, checkTime, filePath);
      }

      IResultCheckBase result = calculationsECEN.CalculateLongtermLosses(calculationsECEN.ConcreteSetup,
        reinfSection, checkTime);
      return result;
    }
  }
}
