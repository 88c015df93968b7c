/*
 * Copies an input-model description of a concrete check into the calculation-side objects: member
 * data, reinforced-section data, standard and staged check sections with their loads, and setup
 * values. Each entry method writes onto a target the caller already holds. The section converters
 * walk the input extremes by position. For each extreme they switch every combination flag off,
 * then switch on the flag for each combination that carries data. The FillAllInternalForces
 * overloads then route that data down to FillInternalForcesBase, which updates or appends one
 * InputLoad per load-type and combination pair. The many Get… helpers translate enums name for
 * name and return a fixed fallback for any value they do not list.
 */
using SyneLin.OpenModel.Concrete;
using SyneLin.OpenModel.Concrete.Load;
using SyneLin.OpenModel.Result;
using PrideZa.RcsController;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrideZa.RcsController
{
	/// <summary>
	/// Static class with no fields, so nothing carries over between calls; each method reads its
	/// arguments and writes into the target objects passed in.
	/// </summary>
	internal static class ConcreteConverter
	{
		/// <summary>
		/// Overwrites the target member data with the input values; fields the input does not cover
		/// keep whatever the target already held.
		/// </summary>
		internal static void ConvertMemberData(ConcreteMemberDataEc2 iomMemberData, GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2 memberData)
		{
			// A null on either side turns the whole conversion into a no-op rather than an
			// exception, so callers can pass optional input straight through.
			if (iomMemberData == null || memberData == null)
				return;
			// GetMemberType gives the default MemberType value for any input member type it does
			// not list, so an unknown type does not stop the conversion.
			memberData.MemberType = GetMemberType(iomMemberData.MemberType);
			memberData.TwoWaySlabType = GetTwoWaySlabType(iomMemberData.TwoWaySlabType);
            // ConvertTimeAxisData is declared on the non-Ec2 base member-data types and receives
            // these Ec2 objects through them.
            ConvertTimeAxisData(iomMemberData, memberData); //time axis should be first of specific data !!!
            // ConvertColumnData and the two calls after it each return quietly when their own
            // sub-object is null on either side, so one missing block does not skip the rest.
            ConvertColumnData(iomMemberData, memberData);
            ConvertExposureClassData(iomMemberData, memberData);
            ConvertBeamData(iomMemberData, memberData);
            ConvertCalculationSetupData(iomMemberData, memberData);
            // Plain values are copied after the sub-objects have been handled; these assignments
            // do not depend on that order.
            memberData.RelativeHumidity = iomMemberData.RelativeHumidity;
			// GetInputValueType maps an unlisted value to Calculated.
			memberData.CreepCoeffInfinityValue = GetInputValueType(iomMemberData.CreepCoeffInfinityValue);
            memberData.CreepCoeffInfinity = iomMemberData.CreepCoeffInfinity;
			// An unlisted importance value is mapped to Normal by GetMemberImportanceType.
			memberData.MemberImportance = GetMemberImportanceType(iomMemberData.MemberImportance);
            memberData.CoeffKxForWmax = iomMemberData.CoeffKxForWmax;
            // An unlisted deflection requirement is mapped to StandardRequirementCb.
            memberData.DeflectionRequirement = GetDeflectionRequirementType(iomMemberData.DeflectionRequirement);
        }

        /// <summary>
        /// Fills the shear and torsion data of a reinforced section. The stirrup material comes
        /// from the caller rather than from the input object, because the input holds no material
        /// object to copy.
        /// </summary>
        internal static void ConvertReinforcedSectionData(ReinforcedSectionDataEc2 iomReinforcedSectionData, GALVENO.Services.MemberData.Concrete.Ec2.ReinfSectionDataEc2 reinforcedSectionData, CI.StructModel.Libraries.Material.IMatReinforcement stirrupMaterial)
        {
            // Returns without changes if either side is null; the stirrup material may be null and
            // is handled further down.
            if (iomReinforcedSectionData == null || reinforcedSectionData == null)
                return;
            // The torsion method is mapped before the points are copied; an unlisted method
            // becomes None.
            reinforcedSectionData.TorsionCssMethod = GetTorsionMethod(iomReinforcedSectionData.TorsionCssMethod);
            // The torsion stirrup points are appended to the target list, which is not cleared
            // first. Converting twice into the same target therefore holds every point twice.
            if (iomReinforcedSectionData.EffTorsionStirrupPoints != null)
            {
                foreach (var point in iomReinforcedSectionData.EffTorsionStirrupPoints)
                {
                    // The stirrup-vertex type is tested before the plain point type, so a vertex
                    // point gets the stirrup-and-vertex-index form even if it also matches the
                    // general point type. Points of any other type are skipped.
                    if (point is ReinforcedSectionPointStirrupVertex)
                    {
                        var pointVertex = point as ReinforcedSectionPointStirrupVertex;
                        // A vertex point is stored by reference: the stirrup Id plus the index of
                        // a vertex on that stirrup, with no coordinates.
                        reinforcedSectionData.EffTorsionStirrupPoints.Add(new GALVENO.Services.MemberData.Concrete.ReinfSectPointStirrupVert(pointVertex.StirrupId, pointVertex.VertexInx));
                    }
                    else if (point is ReinforcedSectionPoint)
                    {
                        var pointPoint = point as ReinforcedSectionPoint;
                        // A plain point keeps its coordinates. Its X and Y are copied into a
                        // System.Windows.Point wrapped in the YZ point type of the target.
                        reinforcedSectionData.EffTorsionStirrupPoints.Add(new GALVENO.Services.MemberData.Concrete.ReinfSectPointYZ(new System.Windows.Point(pointPoint.Point.X, pointPoint.Point.Y)));
                    }
                }
            }

            // Shear and torsion data are copied onto the target's existing sub-objects, which must
            // already exist; a null input block leaves the target block untouched.
            if (iomReinforcedSectionData.ShearCssData != null)
            {
                // The five shear values, including the user overrides UserBw and UserD, are copied
                // one to one without checks or conversion.
                reinforcedSectionData.ShearCssData.Bw = iomReinforcedSectionData.ShearCssData.Bw;
                reinforcedSectionData.ShearCssData.D = iomReinforcedSectionData.ShearCssData.D;
                reinforcedSectionData.ShearCssData.UserBw = iomReinforcedSectionData.ShearCssData.UserBw;
                reinforcedSectionData.ShearCssData.UserD = iomReinforcedSectionData.ShearCssData.UserD;
                reinforcedSectionData.ShearCssData.Z = iomReinforcedSectionData.ShearCssData.Z;
            }
            // The torsion block copies its geometric values and attaches the stirrup material
            // passed in by the caller.
            if (iomReinforcedSectionData.TorsionCssData != null)
            {
                reinforcedSectionData.TorsionCssData.Ak = iomReinforcedSectionData.TorsionCssData.Ak;
                reinforcedSectionData.TorsionCssData.StirrupDiameter = iomReinforcedSectionData.TorsionCssData.StirrupDiameter;
                reinforcedSectionData.TorsionCssData.StirrupDistance = iomReinforcedSectionData.TorsionCssData.StirrupDistance;
                reinforcedSectionData.TorsionCssData.StirrupMaterial = stirrupMaterial;
                // The material Id is stored next to the object; with no material the Id is set to
                // -1. For example, a material with Id 7 stores 7, and a null material stores -1.
                reinforcedSectionData.TorsionCssData.StirrupMaterialId = stirrupMaterial != null ? stirrupMaterial.Id : -1;
                reinforcedSectionData.TorsionCssData.Teff = iomReinforcedSectionData.TorsionCssData.Teff;
                reinforcedSectionData.TorsionCssData.Uk = iomReinforcedSectionData.TorsionCssData.Uk;
            }
        }

        /// <summary>
        /// Translates the input torsion method name for name. Any value outside the four listed
        /// cases falls through to None.
        /// </summary>
        internal static GALVENO.Services.MemberData.Concrete.TorsionMethod GetTorsionMethod(TorsionMethod method)
        {
            switch (method)
            {
                case TorsionMethod.None:
                    return GALVENO.Services.MemberData.Concrete.TorsionMethod.None;

                case TorsionMethod.PrideZa:
                    return GALVENO.Services.MemberData.Concrete.TorsionMethod.PrideZa;

                case TorsionMethod.Ec2Approach1:
                    return GALVENO.Services.MemberData.Concrete.TorsionMethod.Ec2Approach1;

                case TorsionMethod.Ec2Approach2:
                    return GALVENO.Services.MemberData.Concrete.TorsionMethod.Ec2Approach2;
            }

            return GALVENO.Services.MemberData.Concrete.TorsionMethod.None;
        }

        /// <summary>
        /// Copies the description and the per-extreme loading of a standard section. Input extremes
        /// are matched to target extremes by position. An existing target extreme at the same index
        /// is reused, a new one is created when the target runs short, and target extremes beyond
        /// the input count are left as they are.
        /// </summary>
        internal static void ConvertStandardSectionData(StandardCheckSection iomStandardCheckSection, CI.Concrete.SingleCheckProject.StandardSection standardCheckSection)
        {
            if (iomStandardCheckSection == null || standardCheckSection == null)
                return;
            standardCheckSection.Description = iomStandardCheckSection.Description;
            // index tracks the position of the input extreme, so the n-th input extreme writes
            // into the n-th target extreme.
            int index = 0;
            foreach (var iomSectionExtreme in iomStandardCheckSection.Extremes)
            {
                CI.Concrete.SingleCheckProject.StandardSectionExtreme extreme = null;
                // With index 2 and two target extremes, Count (2) < 3 holds, so a new extreme is
                // created. With three target extremes the existing one at position 2 is reused.
                if (standardCheckSection.SectionExtremes.Count < index + 1)
                {
                    extreme = standardCheckSection.CreateSectionExtreme() as CI.Concrete.SingleCheckProject.StandardSectionExtreme;
                    // All combination flags are cleared first, so only combinations present in
                    // this input extreme end up enabled. This SetOffLoading overload also sets the
                    // permanent ULS and SLS flags to true.
                    SetOffLoading(extreme.LoadingInSection);
                }
                else
                {
                    extreme = standardCheckSection.SectionExtremes[index] as CI.Concrete.SingleCheckProject.StandardSectionExtreme;
                    // A reused extreme gets the same reset as a new one. Its loads list is not
                    // cleared, though: loads already in it stay, and FillInternalForcesBase
                    // overwrites only those whose load type and combination match.
                    SetOffLoading(extreme.LoadingInSection);
                }
                // Each combination follows the same two steps. A non-null input switches its flag
                // on, then its forces are written with staged=false. That adds end, second-order
                // and imperfection loads on top of the main forces.
                if (iomSectionExtreme.Fundamental != null)
                {
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Uls_Fundamental);
                    FillAllInternalForces(iomSectionExtreme.Fundamental, extreme.LoadingInSection.Loads, CI.Analysis.CombinationType.Uls_Fundamental, false);
                }
                if (iomSectionExtreme.Accidental != null)
                {
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Uls_Accidental);
                    FillAllInternalForces(iomSectionExtreme.Accidental, extreme.LoadingInSection.Loads, CI.Analysis.CombinationType.Uls_Accidental, false);
                }
                if (iomSectionExtreme.Characteristic != null)
                {
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Sls_Characteristic);
                    FillAllInternalForces(iomSectionExtreme.Characteristic, extreme.LoadingInSection.Loads, CI.Analysis.CombinationType.Sls_Characteristic, false);
                }
                if (iomSectionExtreme.QuasiPermanent != null)
                {
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Sls_QuasiPermanent);
                    FillAllInternalForces(iomSectionExtreme.QuasiPermanent, extreme.LoadingInSection.Loads, CI.Analysis.CombinationType.Sls_QuasiPermanent, false);
                }
                if (iomSectionExtreme.Frequent != null)
                {
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Sls_Frequent);
                    FillAllInternalForces(iomSectionExtreme.Frequent, extreme.LoadingInSection.Loads, CI.Analysis.CombinationType.Sls_Frequent, false);
                }
                if (iomSectionExtreme.Fatigue != null)
                {
                    // Fatigue is switched on for both Fsl_Max and Fsl_Min. Both map to the single
                    // UseFatigue flag, and the fatigue overload fills the max and min halves under
                    // their own combination types.
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Fsl_Max);
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Fsl_Min);
                    FillAllInternalForces(iomSectionExtreme.Fatigue, extreme.LoadingInSection.Loads, false);
                }
                // The index advances for every input extreme, including one whose combinations are
                // all null; such an extreme still gets its flags reset.
                index++;
            }
        }

        /// <summary>
        /// Rebuilds the loading of a staged section in four parts: tendon stress, loads on
        /// cross-section components, permanent loads and prestress loads. It then handles the
        /// extremes by position, as the standard converter does. StagesLoading and the load
        /// collections under it are dereferenced without checks, so the input must provide them.
        /// </summary>
        internal static void ConvertStagedSectionData(StagedCheckSection iomStagedCheckSection, CI.Concrete.SingleCheckProject.StagedSection stagedCheckSection)
        {
            if (iomStagedCheckSection == null || stagedCheckSection == null)
                return;
            stagedCheckSection.Description = iomStagedCheckSection.Description;
            // The cross-section effect type and the prestress input type are mapped from the
            // input; an unlisted value falls back to ImperfectCompatibility or
            // StressInputDoesNotProduceUnloading.
            stagedCheckSection.ActionStages.CssEffectType = GetCssEffectType(iomStagedCheckSection.StagesLoading.CssEffectType);
            stagedCheckSection.ActionStages.PrestressInputType = GetPrestressInputType(iomStagedCheckSection.StagesLoading.PrestressInputType);
            // The initial determination and the initial reinforcement type are fixed here and do
            // not depend on the input.
            stagedCheckSection.ActionStages.InitialDetermination = CI.Concrete.SingleCheckProject.InitialDetermination.ShortTermLosses;
            stagedCheckSection.ActionStages.ReinfInitialType = CI.Concrete.SingleCheckProject.ReinfInitialType.StressIsZero;

            // The reinforced section supplies the tendon bars and the cross-section components
            // that the input loads refer to by Id.
            var reinfSection = stagedCheckSection.ReinfSection;

            // Each tendon load in the input names its tendon by Id. The bars of every tendon layer
            // are searched in order, and the first bar with that Id is used.
            foreach (var iomTendonComponentLoading in iomStagedCheckSection.StagesLoading.TendonComponentLoad)
            {
                CI.DataModel.ElementBase tendon = null;
                foreach (var tendonLayer in reinfSection.TendonLayers)
                {
                    foreach (var bar in tendonLayer.Bars)
                    {
                        if (bar.Id == iomTendonComponentLoading.Id)
                        {
                            // The bar is kept as an ElementBase because InputLoadInComponent takes
                            // its components as an ElementBase array.
                            tendon = bar as CI.DataModel.ElementBase;
                            break;
                        }
                    }
                    // The inner break leaves only the bar loop; this second check stops the layer
                    // loop as soon as a match is found.
                    if (tendon != null)
                        break;
                }
                // A tendon load whose Id matches no bar is dropped without an error, and the loop
                // moves on to the next entry.
                if (tendon == null)
                    continue;
                // A losses loading produces one Init_Prestress load at the input time. Only that
                // time is read from the input; the ShortTermLosses it carries is the
                // shortTermLosses local declared just above.
                if (iomTendonComponentLoading.Loading is TendonLossesLoading)
                {
                    var losses = iomTendonComponentLoading.Loading as TendonLossesLoading;
                    GALVENO.Services.Prestress.IShortTermLosses shortTermLosses = null;
#pragma warning disable CS0612 // Type or member is obsolete
                    var inputLoad = new CI.Concrete.SingleCheckProject.InputLoadInComponent
                    {
                        LoadImpulse = new CI.Concrete.SingleCheckProject.InputLoadLosses
                        {
                            ShortTermLosses = shortTermLosses
                        },
                        CombiType = CI.Analysis.CombinationType.Sls_Undefined,
                        LoadType = CI.Analysis.LoadType.Init_Prestress,
                        LoadDistribution = CI.Analysis.LoadDistribution.Undefined,
                        Time = losses.Time,
                        Components = new CI.DataModel.ElementBase[] { tendon }
                    };
#pragma warning restore CS0612 // Type or member is obsolete
                    // Losses entries and stress entries end up in the same TendonStress list, in
                    // input order.
                    stagedCheckSection.ActionStages.TendonStress.Add(inputLoad);
                }
                else if (iomTendonComponentLoading.Loading is TendonStressLoading)
                {
                    var stress = iomTendonComponentLoading.Loading as TendonStressLoading;
                    foreach(var stressP in stress.Stresses)
                    {
#pragma warning disable CS0612 // Type or member is obsolete
                        var inputLoad = new CI.Concrete.SingleCheckProject.InputLoadInComponent
                        {
                            LoadImpulse = new CI.Common.InternalStress() { X = stressP.Stress },
                            CombiType = CI.Analysis.CombinationType.Sls_Undefined,
                            LoadType = CI.Analysis.LoadType.Init_Prestress_Stress,
                            LoadDistribution = CI.Analysis.LoadDistribution.Undefined,
                            Time = stressP.Time,
                            Components = new CI.DataModel.ElementBase[] { tendon }
                        };
#pragma warning restore CS0612 // Type or member is obsolete
                        stagedCheckSection.ActionStages.TendonStress.Add(inputLoad);
                    }
                }
            }

            // Loads on cross-section components are matched by Id against the components of the
            // section, and the first match is used. An Id with no match is skipped, as with
            // tendons.
            foreach (var iomCssComponentLoad in iomStagedCheckSection.StagesLoading.CssComponentLoad)
            {
                CI.DataModel.ElementBase css = null;
                foreach (var component in reinfSection.CrossSection.Components.Items)
                {
                    if (iomCssComponentLoad.Id == component.Id)
                    {
                        css = component as CI.DataModel.ElementBase;
                        break;
                    }
                }
                if (css == null)
                    continue;
                // A component can carry several time-stamped loadings. Each one becomes its own
                // Init_Css_Effect load, in the form of either internal forces or a plane
                // deformation.
                foreach (var timeLoading in iomCssComponentLoad.Loading)
                {
                    // An internal-force loading is copied into a new InternalForce with all six
                    // components.
                    if (timeLoading.Loading is ResultOfInternalForces)
                    {
                        var iF = new CI.Common.InternalForce();
                        ConvertInternalForces(timeLoading.Loading as ResultOfInternalForces, iF);
#pragma warning disable CS0612 // Type or member is obsolete
                        var inputLoad = new CI.Concrete.SingleCheckProject.InputLoadInComponent
                        {
                            LoadImpulse = iF,
                            CombiType = CI.Analysis.CombinationType.Sls_Undefined,
                            LoadType = CI.Analysis.LoadType.Init_Css_Effect,
                            LoadDistribution = CI.Analysis.LoadDistribution.Undefined,
                            Time = timeLoading.Time,
                            Components = new CI.DataModel.ElementBase[] { css }
                        };
#pragma warning restore CS0612 // Type or member is obsolete
                        stagedCheckSection.ActionStages.ConcreteForces.Add(inputLoad);
                    }
                    else if (timeLoading.Loading is ResultOfDeformation)
                    {
                        var deformation = timeLoading.Loading as ResultOfDeformation;
                        var iF = new CI.Common.PlaneDeformation();
                        iF.EpsX = deformation.Ux;
                        iF.EpsZ = deformation.Fiy;
                        iF.EpsY = deformation.Fiz;
#pragma warning disable CS0612 // Type or member is obsolete
                        var inputLoad = new CI.Concrete.SingleCheckProject.InputLoadInComponent
                        {
                            LoadImpulse = iF,
                            CombiType = CI.Analysis.CombinationType.Sls_Undefined,
                            LoadType = CI.Analysis.LoadType.Init_Css_Effect,
                            LoadDistribution = CI.Analysis.LoadDistribution.Undefined,
                            Time = timeLoading.Time,
                            Components = new CI.DataModel.ElementBase[] { css }
                        };
#pragma warning restore CS0612 // Type or member is obsolete
                        // Both kinds of component load go into ConcreteForces, in input order.
                        stagedCheckSection.ActionStages.ConcreteForces.Add(inputLoad);
                    }
                }
            }

            // Each permanent load becomes one Main_Permanent InputLoad at its time.
            // InputLoad.CreateInputLoad builds the object, and its impulse is then replaced with
            // the converted forces. PermanentForces must be non-null, because
            // ConvertInternalForces reads it directly.
            foreach (var iomPermanentLoad in iomStagedCheckSection.StagesLoading.PermanentLoad)
            {
                var iF = new CI.Common.InternalForce();
                ConvertInternalForces(iomPermanentLoad.PermanentForces, iF);
                CI.Concrete.SingleCheckProject.InputLoad inputLoad = CI.Concrete.SingleCheckProject.InputLoad.CreateInputLoad(CI.Analysis.LoadType.Main_Permanent, CI.Analysis.CombinationType.Sls_Undefined, iomPermanentLoad.Time);
                inputLoad.LoadImpulse = iF;
                stagedCheckSection.ActionStages.PermanentLoad.Add(inputLoad);
            }

            // Each prestress entry adds two loads at the same time: Prestress_Primary from
            // PrimaryForces, then Prestress_Secondary from SecondaryForces. Two entries therefore
            // give four loads, ordered primary, secondary, primary, secondary.
            foreach (var iomPrestressLoad in iomStagedCheckSection.StagesLoading.PrestressLoad)
            {
                var iF = new CI.Common.InternalForce();
                ConvertInternalForces(iomPrestressLoad.PrimaryForces, iF);
                CI.Concrete.SingleCheckProject.InputLoad inputLoad = CI.Concrete.SingleCheckProject.InputLoad.CreateInputLoad(CI.Analysis.LoadType.Prestress_Primary, CI.Analysis.CombinationType.Sls_Undefined, iomPrestressLoad.Time);
                inputLoad.LoadImpulse = iF;
                stagedCheckSection.ActionStages.PrestressLoad.Add(inputLoad);

                // A fresh InternalForce is created for the secondary load, so it does not share
                // the impulse object of the primary load added just before.
                iF = new CI.Common.InternalForce();
                ConvertInternalForces(iomPrestressLoad.SecondaryForces, iF);
                inputLoad = CI.Concrete.SingleCheckProject.InputLoad.CreateInputLoad(CI.Analysis.LoadType.Prestress_Secondary, CI.Analysis.CombinationType.Sls_Undefined, iomPrestressLoad.Time);
                inputLoad.LoadImpulse = iF;
                stagedCheckSection.ActionStages.PrestressLoad.Add(inputLoad);
            }


            // Extremes are then processed by position, as in ConvertStandardSectionData. Each time
            // the flags are cleared first and the staged flags and loads are filled.
            int index = 0;
            foreach (var iomSectionExtreme in iomStagedCheckSection.Extremes)
            {
                // Every extreme must actually be a StagedCheckSectionExtreme, because its Time is
                // read through this as-cast without a null check.
                var iomStagedExtreme = iomSectionExtreme as StagedCheckSectionExtreme;
                CI.Concrete.SingleCheckProject.StagedSectionExtreme extreme = null;
                if (stagedCheckSection.SectionExtremes.Count < index + 1)
                {
                    extreme = stagedCheckSection.CreateSectionExtreme() as CI.Concrete.SingleCheckProject.StagedSectionExtreme;
                    // For a staged extreme, C# picks the SetOffLoading overload from the static
                    // type of LoadingInSection. That overload clears the six combination flags
                    // only and does not touch any permanent flags.
                    SetOffLoading(extreme.LoadingInSection);
                }
                else
                {
                    extreme = stagedCheckSection.SectionExtremes[index] as CI.Concrete.SingleCheckProject.StagedSectionExtreme;
                    SetOffLoading(extreme.LoadingInSection);
                }
                // The extreme takes the time of its input extreme, so each staged extreme is
                // checked at its own point on the time axis.
                extreme.Time = iomStagedExtreme.Time;
                if (iomSectionExtreme.Fundamental != null)
                {
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Uls_Fundamental);
                    // With staged=true only the main forces, as Main_Permanent, and the variable
                    // forces, as Variable, are written. End, second-order and imperfection forces
                    // are not written for staged sections.
                    FillAllInternalForces(iomSectionExtreme.Fundamental, extreme.LoadingInSection.Loads, CI.Analysis.CombinationType.Uls_Fundamental, true);
                }
                if (iomSectionExtreme.Accidental != null)
                {
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Uls_Accidental);
                    FillAllInternalForces(iomSectionExtreme.Accidental, extreme.LoadingInSection.Loads, CI.Analysis.CombinationType.Uls_Accidental, true);
                }
                if (iomSectionExtreme.Characteristic != null)
                {
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Sls_Characteristic);
                    FillAllInternalForces(iomSectionExtreme.Characteristic, extreme.LoadingInSection.Loads, CI.Analysis.CombinationType.Sls_Characteristic, true);
                }
                if (iomSectionExtreme.QuasiPermanent != null)
                {
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Sls_QuasiPermanent);
                    FillAllInternalForces(iomSectionExtreme.QuasiPermanent, extreme.LoadingInSection.Loads, CI.Analysis.CombinationType.Sls_QuasiPermanent, true);
                }
                if (iomSectionExtreme.Frequent != null)
                {
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Sls_Frequent);
                    FillAllInternalForces(iomSectionExtreme.Frequent, extreme.LoadingInSection.Loads, CI.Analysis.CombinationType.Sls_Frequent, true);
                }
                if (iomSectionExtreme.Fatigue != null)
                {
                    // As in the standard case, both fatigue combination types map to the single
                    // UseFatigue flag.
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Fsl_Max);
                    SetOnLoading(extreme.LoadingInSection, CI.Analysis.CombinationType.Fsl_Min);
                    FillAllInternalForces(iomSectionExtreme.Fatigue, extreme.LoadingInSection.Loads, true);
                }
                index++;
            }
        }

        /// <summary>
        /// Resets the flags of a standard extreme. The six combination flags go to false, while
        /// permanent ULS and SLS stay enabled, because the SetOnLoading calls only ever turn
        /// combination flags on.
        /// </summary>
        private static void SetOffLoading(CI.Concrete.SingleCheckProject.InputLoads loadingInSection)
        {
            loadingInSection.UseFundamental = false;
            loadingInSection.UseAccidental = false;
            loadingInSection.UseFatigue = false;
            loadingInSection.UseCharacteristic = false;
            loadingInSection.UseFrequent = false;
            loadingInSection.UseQuasiPermanent = false;
            loadingInSection.UsePermanentULS = true;
            loadingInSection.UsePermanentSLS = true;
        }

        /// <summary>
        /// Resets the flags of a staged extreme. It has no permanent flags to set, so only the six
        /// combination flags are cleared.
        /// </summary>
        private static void SetOffLoading(CI.Concrete.SingleCheckProject.InputLoadsStagedSectionExtreme loadingInSection)
        {
            loadingInSection.UseFundamental = false;
            loadingInSection.UseAccidental = false;
            loadingInSection.UseFatigue = false;
            loadingInSection.UseCharacteristic = false;
            loadingInSection.UseFrequent = false;
            loadingInSection.UseQuasiPermanent = false;
        }

        /// <summary>
        /// Turns on the flag that matches a combination type. Fsl_Max and Fsl_Min share UseFatigue,
        /// so calling both leaves one flag set. Any other combination type throws
        /// NotSupportedException, which would stop the section conversion partway.
        /// </summary>
        private static void SetOnLoading(CI.Concrete.SingleCheckProject.InputLoads loadingInSection, CI.Analysis.CombinationType combiType)
        {
            switch (combiType)
            {
                case CI.Analysis.CombinationType.Uls_Fundamental:
                    loadingInSection.UseFundamental = true;
                    break;
                case CI.Analysis.CombinationType.Uls_Accidental:
                    loadingInSection.UseAccidental = true;
                    break;
                case CI.Analysis.CombinationType.Fsl_Max:
                    loadingInSection.UseFatigue = true;
                    break;
                case CI.Analysis.CombinationType.Fsl_Min:
                    loadingInSection.UseFatigue = true;
                    break;
                case CI.Analysis.CombinationType.Sls_Characteristic:
                    loadingInSection.UseCharacteristic = true;
                    break;
                case CI.Analysis.CombinationType.Sls_Frequent:
                    loadingInSection.UseFrequent = true;
                    break;
                case CI.Analysis.CombinationType.Sls_QuasiPermanent:
                    loadingInSection.UseQuasiPermanent = true;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }


        /// <summary>
        /// Same mapping as the standard overload, but for the staged flag holder; an unlisted
        /// combination type throws NotSupportedException here as well.
        /// </summary>
        private static void SetOnLoading(CI.Concrete.SingleCheckProject.InputLoadsStagedSectionExtreme loadingInSection, CI.Analysis.CombinationType combiType)
        {
            switch (combiType)
            {
                case CI.Analysis.CombinationType.Uls_Fundamental:
                    loadingInSection.UseFundamental = true;
                    break;
                case CI.Analysis.CombinationType.Uls_Accidental:
                    loadingInSection.UseAccidental = true;
                    break;
                case CI.Analysis.CombinationType.Fsl_Max:
                    loadingInSection.UseFatigue = true;
                    break;
                case CI.Analysis.CombinationType.Fsl_Min:
                    loadingInSection.UseFatigue = true;
                    break;
                case CI.Analysis.CombinationType.Sls_Characteristic:
                    loadingInSection.UseCharacteristic = true;
                    break;
                case CI.Analysis.CombinationType.Sls_Frequent:
                    loadingInSection.UseFrequent = true;
                    break;
                case CI.Analysis.CombinationType.Sls_QuasiPermanent:
                    loadingInSection.UseQuasiPermanent = true;
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Writes the main ULS forces. Staged sections split them into a Main_Permanent load from
        /// InternalForces and a Variable load from InternalForcesVariable. Non-staged sections
        /// write InternalForces alone under LoadType.Undefined.
        /// </summary>
        private static void FillInternalForces(LoadingULS loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType, bool staged)
        {
            if (staged)
            {
                FillInternalForcesBase(loading.InternalForces, loads, combiType, CI.Analysis.LoadType.Main_Permanent);
                FillInternalForcesBase(loading.InternalForcesVariable, loads, combiType, CI.Analysis.LoadType.Variable);
            }
            else
            {
                FillInternalForcesBase(loading.InternalForces, loads, combiType, CI.Analysis.LoadType.Undefined);
            }
        }
        /// <summary>
        /// Writes the forces at the beginning and at the end as two separate loads, keyed by their
        /// own curvilinear load types, under the given combination.
        /// </summary>
        private static void FillEndsInternalForce(LoadingULS loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType)
        {
            FillInternalForcesBase(loading.InternalForcesBegin, loads, combiType, CI.Analysis.LoadType.Init_Curvilinear_Beginning);
            FillInternalForcesBase(loading.InternalForcesEnd, loads, combiType, CI.Analysis.LoadType.Init_Curvilinear_Ending);
        }

        /// <summary>
        /// Second-order forces get their own SecondOrderEffect load, so they update separately from
        /// the main forces of the same combination.
        /// </summary>
        private static void FillInternalForcesSecondOrder(LoadingULS loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType)
        {
            FillInternalForcesBase(loading.InternalForces2ndOrder, loads, combiType, CI.Analysis.LoadType.SecondOrderEffect);
        }

        /// <summary>
        /// Imperfection forces are stored as an Imperfection load under the given combination; a
        /// null source adds nothing.
        /// </summary>
        private static void FillInternalForcesImperfection(LoadingULS loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType)
        {
            FillInternalForcesBase(loading.InternalForcesImperfection, loads, combiType, CI.Analysis.LoadType.Imperfection);
        }


        /// <summary>
        /// SLS version of the main-force split: with staged set, permanent and variable forces go
        /// into separate loads; otherwise a single Undefined load is written.
        /// </summary>
        private static void FillInternalForces(LoadingSLS loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType, bool staged)
        {
            if (staged)
            {
                FillInternalForcesBase(loading.InternalForces, loads, combiType, CI.Analysis.LoadType.Main_Permanent);
                FillInternalForcesBase(loading.InternalForcesVariable, loads, combiType, CI.Analysis.LoadType.Variable);
            }
            else
            {
                FillInternalForcesBase(loading.InternalForces, loads, combiType, CI.Analysis.LoadType.Undefined);
            }
        }

        /// <summary>
        /// SLS loadings contribute only imperfection forces beyond the main ones; they have no end
        /// or second-order parts here.
        /// </summary>
        private static void FillInternalForcesImperfection(LoadingSLS loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType)
        {
            FillInternalForcesBase(loading.InternalForcesImperfection, loads, combiType, CI.Analysis.LoadType.Imperfection);
        }

        /// <summary>
        /// Writes everything an ULS loading holds. For a non-staged section with every part set,
        /// Uls_Fundamental gets five loads: Undefined, Init_Curvilinear_Beginning,
        /// Init_Curvilinear_Ending, SecondOrderEffect and Imperfection. A staged section gets only
        /// Main_Permanent and Variable.
        /// </summary>
        private static void FillAllInternalForces(LoadingULS loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType, bool staged)
        {
            FillInternalForces(loading, loads, combiType, staged);
            if (!staged)
            {
                FillEndsInternalForce(loading, loads, combiType);
                FillInternalForcesSecondOrder(loading, loads, combiType);
                FillInternalForcesImperfection(loading, loads, combiType);
            }
        }

        /// <summary>
        /// Writes everything an SLS loading holds: the main forces, plus the imperfection forces
        /// when the section is not staged. A non-staged Sls_Characteristic with both parts set
        /// gives an Undefined load and an Imperfection load.
        /// </summary>
        private static void FillAllInternalForces(LoadingSLS loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType, bool staged)
        {
            FillInternalForces(loading, loads, combiType, staged);
            if (!staged)
            {
                FillInternalForcesImperfection(loading, loads, combiType);
            }
        }

        /// <summary>
        /// Fatigue data has a max half and a min half. Each helper below forwards MaxLoading under
        /// Fsl_Max and MinLoading under Fsl_Min to the single-loading overloads, so the two halves
        /// never overwrite each other.
        /// </summary>
        private static void FillAllInternalForces(FatigueLoading loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, bool staged)
        {
            // The main forces are written for both staged and non-staged sections; the three extra
            // parts follow only for non-staged sections, as in the ULS overload.
            FillInternalForces(loading, loads, staged);
            if (!staged)
            {
                FillEndsInternalForce(loading, loads);
                FillInternalForcesSecondOrder(loading, loads);
                FillInternalForcesImperfection(loading, loads);
            }
        }

        /// <summary>
        /// End forces for both fatigue halves: up to four loads, a beginning and an ending load for
        /// each of Fsl_Max and Fsl_Min.
        /// </summary>
        private static void FillEndsInternalForce(FatigueLoading loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads)
        {
            FillEndsInternalForce(loading.MaxLoading, loads, CI.Analysis.CombinationType.Fsl_Max);
            FillEndsInternalForce(loading.MinLoading, loads, CI.Analysis.CombinationType.Fsl_Min);
        }

        /// <summary>
        /// Second-order forces of both fatigue halves, each under its own combination type.
        /// </summary>
        private static void FillInternalForcesSecondOrder(FatigueLoading loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads)
        {
            FillInternalForcesSecondOrder(loading.MaxLoading, loads, CI.Analysis.CombinationType.Fsl_Max);
            FillInternalForcesSecondOrder(loading.MinLoading, loads, CI.Analysis.CombinationType.Fsl_Min);
        }

        /// <summary>
        /// Imperfection forces of both fatigue halves, each under its own combination type.
        /// </summary>
        private static void FillInternalForcesImperfection(FatigueLoading loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads)
        {
            FillInternalForcesImperfection(loading.MaxLoading, loads, CI.Analysis.CombinationType.Fsl_Max);
            FillInternalForcesImperfection(loading.MinLoading, loads, CI.Analysis.CombinationType.Fsl_Min);
        }

        /// <summary>
        /// Main forces of both fatigue halves. The staged flag is passed on, so a staged section
        /// gets Main_Permanent and Variable loads under Fsl_Max and under Fsl_Min.
        /// </summary>
        private static void FillInternalForces(FatigueLoading loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, bool staged)
        {
            FillInternalForces(loading.MaxLoading, loads, CI.Analysis.CombinationType.Fsl_Max, staged);
            FillInternalForces(loading.MinLoading, loads, CI.Analysis.CombinationType.Fsl_Min, staged);
        }
        private static void FillEndsInternalForce(FatigueLoading loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType)
        {
            FillEndsInternalForce(loading.MaxLoading, loads, CI.Analysis.CombinationType.Fsl_Max);
            FillEndsInternalForce(loading.MinLoading, loads, CI.Analysis.CombinationType.Fsl_Min);
        }

        private static void FillInternalForcesSecondOrder(FatigueLoading loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType)
        {
            FillInternalForcesSecondOrder(loading.MaxLoading, loads, CI.Analysis.CombinationType.Fsl_Max);
            FillInternalForcesSecondOrder(loading.MinLoading, loads, CI.Analysis.CombinationType.Fsl_Min);
        }

        private static void FillInternalForcesImperfection(FatigueLoading loading, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType)
        {
            FillInternalForcesImperfection(loading.MaxLoading, loads, CI.Analysis.CombinationType.Fsl_Max);
            FillInternalForcesImperfection(loading.MinLoading, loads, CI.Analysis.CombinationType.Fsl_Min);
        }


        /// <summary>
        /// Stores one force set in the loads list, keyed by load type and combination type
        /// together. A null source adds nothing. The first matching load is updated in place, so
        /// converting the same extreme twice updates its loads instead of duplicating them. Only
        /// when no load matches is a new one created and appended.
        /// </summary>
        private static void FillInternalForcesBase(ResultOfInternalForces internalForce, IList<CI.Concrete.SingleCheckProject.InputLoad> loads, CI.Analysis.CombinationType combiType, CI.Analysis.LoadType loadType)
        {
            if (internalForce == null)
                return;
            // Only the first match counts. If the list already held two loads with the same key,
            // only the first is updated.
            var load = loads.Where(ill => ill.LoadType == loadType && ill.CombiType == combiType).FirstOrDefault();
            if (load == null)
            {
                // A new load is created with a fixed time of 2419200.0, whatever times the input
                // uses elsewhere.
                load = CI.Concrete.SingleCheckProject.InputLoad.CreateInputLoad(loadType, combiType, 2419200.0);
                // LoadImpulse is replaced whenever it is not an InternalForce, so
                // ConvertInternalForces always gets a non-null target.
                var iF = load.LoadImpulse as CI.Common.InternalForce;
                if (iF == null)
                {
                    load.LoadImpulse = new CI.Common.InternalForce();
                    iF = load.LoadImpulse as CI.Common.InternalForce;
                }
                ConvertInternalForces(internalForce, iF);
                loads.Add(load);
            }
            else
            {
                // An existing load whose impulse has another type, for example a PlaneDeformation,
                // loses that impulse and gets a new InternalForce.
                var iF = load.LoadImpulse as CI.Common.InternalForce;
                if (iF == null)
                {
                    load.LoadImpulse = new CI.Common.InternalForce();
                    iF = load.LoadImpulse as CI.Common.InternalForce;
                }
                ConvertInternalForces(internalForce, iF);
            }
        }

        /// <summary>
        /// Copies the six components N, Qy, Qz, Mx, My and Mz one to one. Both arguments must be
        /// non-null; FillInternalForcesBase checks the source before it gets here.
        /// </summary>
        private static void ConvertInternalForces(ResultOfInternalForces iomIF, CI.Common.InternalForce iF)
        {
            iF.N = iomIF.N;
            iF.Qy = iomIF.Qy;
            iF.Qz = iomIF.Qz;
            iF.Mx = iomIF.Mx;
            iF.My = iomIF.My;
            iF.Mz = iomIF.Mz;
        }

        /// <summary>
        /// Replaces the times of the first time axis with the input times. GetTimeAxis(0) runs
        /// before the null check, so it is called even when the input has no time axis.
        /// </summary>
        private static void ConvertTimeAxisData(ConcreteMemberData iomMemberData, GALVENO.Services.MemberData.Concrete.ConcreteMemberData memberData)
        {
            var iomTimeAxis = iomMemberData.TimeAxis;
            var timeAxis = memberData.GetTimeAxis(0) as GALVENO.Services.MemberData.Concrete.TimeAxis;//create time axis for default case
            // If either axis is missing, the target's existing times are kept as they are.
            if (iomTimeAxis == null || timeAxis == null)
                return;
            timeAxis.CreepTime = iomTimeAxis.CreepTime;
            // The list is cleared before refilling, so the result holds exactly the input times,
            // in input order, rather than a merge with earlier ones.
            timeAxis.Times.Clear();
            foreach (var time in iomTimeAxis.Times)
            {
                // Each input time is added with its name, time, description, stage, age,
                // prestressing flag, last-construction-stage flag, the age-below-three-days flag
                // and Fix2DRotation, in that order.
                timeAxis.AddTime(time.Name, time.Time, time.Description, time.Stage,
                    time.Age, time.Prestressing, time.LastConstructionStage, time.AllowCheckInAgeLess3Days, time.Fix2DRotation);
            }
        }

        /// <summary>
        /// Copies the column data onto the first column-data object of the member, fetched with
        /// GetColumnData(0). If that object is not ColumnDataEc2, or the input has no column data,
        /// nothing is copied.
        /// </summary>
        private static void ConvertColumnData(ConcreteMemberDataEc2 iomMemberData, GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2 memberData)
        {
            var icolumnDataEC2 = iomMemberData.ColumnData;
            var memberDataColumnDataEc2 = memberData.GetColumnData(0) as GALVENO.Services.MemberData.Concrete.Ec2.ColumnDataEc2;
            if (icolumnDataEC2 == null || memberDataColumnDataEc2 == null)
                return;

            // The input modes of imperfections and of the second-order effect map through
            // GetInputValueType; an unlisted mode becomes Calculated.
            memberDataColumnDataEc2.ImperfectionsInput = GetInputValueType(icolumnDataEC2.ImperfectionsInput);
            memberDataColumnDataEc2.SecondOrderEffectInput = GetInputValueType(icolumnDataEC2.SecondOrderEffectInput);
            memberDataColumnDataEc2.CalculateY = icolumnDataEC2.CalculateY;
            memberDataColumnDataEc2.CalculateZ = icolumnDataEC2.CalculateZ;
            // Member length, the effective-length mode and the buckling lengths L0Y and L0Z are
            // copied for both axes.
            memberDataColumnDataEc2.L = icolumnDataEC2.L;
            memberDataColumnDataEc2.EffectiveLength = GetInputValueType(icolumnDataEC2.EffectiveLength);
            memberDataColumnDataEc2.L0Y = icolumnDataEC2.L0Y;
            memberDataColumnDataEc2.L0Z = icolumnDataEC2.L0Z;
            // The input's FemLenghtFromFlexibleSupport and FemL0Y and FemL0Z go to the target's
            // FEM-prefixed members of the same meaning.
            memberDataColumnDataEc2.FEMLenghtFromFlexibleSupport = icolumnDataEC2.FemLenghtFromFlexibleSupport;
            memberDataColumnDataEc2.FEML0Y = icolumnDataEC2.FemL0Y;
            memberDataColumnDataEc2.FEML0Z = icolumnDataEC2.FemL0Z;
            // Support conditions at the top and bottom are mapped separately for the Y and Z axes;
            // an unlisted type becomes Free.
            memberDataColumnDataEc2.SupportTopY = GetSupportType(icolumnDataEC2.SupportTopY);
            memberDataColumnDataEc2.SupportTopZ = GetSupportType(icolumnDataEC2.SupportTopZ);
            memberDataColumnDataEc2.SupportBottomY = GetSupportType(icolumnDataEC2.SupportBottomY);
            memberDataColumnDataEc2.SupportBottomZ = GetSupportType(icolumnDataEC2.SupportBottomZ);
            // An unlisted imperfection direction maps to YZ.
            memberDataColumnDataEc2.ImperfectionDirection = GetImperfectionDirectionType(icolumnDataEC2.ImperfectionDirection);
            memberDataColumnDataEc2.BracedY = icolumnDataEC2.BracedY;
            memberDataColumnDataEc2.BracedZ = icolumnDataEC2.BracedZ;
            memberDataColumnDataEc2.GeometricImperfectionsULS = icolumnDataEC2.GeometricImperfectionsULS;
            memberDataColumnDataEc2.GeometricImperfectionsSLS = icolumnDataEC2.GeometricImperfectionsSLS;
            // An unlisted effect type maps to AllEffects, and an unlisted second-order method two
            // lines below maps to CurvatureBasedMethod.
            memberDataColumnDataEc2.EffectConsidered = GetEffectConsideredType(icolumnDataEC2.EffectConsidered);
            memberDataColumnDataEc2.TotalL = icolumnDataEC2.TotalL;
            memberDataColumnDataEc2.NumberOfVerticalMembersY = icolumnDataEC2.NumberOfVerticalMembersY;
            memberDataColumnDataEc2.NumberOfVerticalMembersZ = icolumnDataEC2.NumberOfVerticalMembersZ;
            memberDataColumnDataEc2.Calculation2ndOrderEffect = icolumnDataEC2.Calculation2ndOrderEffect;
            memberDataColumnDataEc2.SecondOrderEffectMethod = GetSecondOrderEffectMethodEc2Type(icolumnDataEC2.SecondOrderEffectMethod);
            // The c0 and c coefficients are given per axis as a value type plus a user value. The
            // user value is copied even when the type does not select User. Unlisted types fall
            // back to ExpressionH or Expression2x2.
            memberDataColumnDataEc2.ValueTypeOfc0Y = GetValueTypec0Type(icolumnDataEC2.ValueTypeOfc0Y);
            memberDataColumnDataEc2.UserValuec0Y = icolumnDataEC2.UserValuec0Y;
            memberDataColumnDataEc2.ValueTypeOfc0Z = GetValueTypec0Type(icolumnDataEC2.ValueTypeOfc0Z);
            memberDataColumnDataEc2.UserValuec0Z = icolumnDataEC2.UserValuec0Z;
            memberDataColumnDataEc2.ValueTypeOfcY = GetValueTypecType(icolumnDataEC2.ValueTypeOfcY);
            memberDataColumnDataEc2.UserValuecY = icolumnDataEC2.UserValuecY;
            memberDataColumnDataEc2.ValueTypeOfcZ = GetValueTypecType(icolumnDataEC2.ValueTypeOfcZ);
            memberDataColumnDataEc2.UserValuecZ = icolumnDataEC2.UserValuecZ;
        }

        /// <summary>
        /// Copies each exposure category as a pair: an on/off check flag and the chosen class. An
        /// unlisted class maps to XO.
        /// </summary>
        private static void ConvertExposureClassData(ConcreteMemberDataEc2 iomMemberData, GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2 memberData)
        {
            var iomData = iomMemberData.ExposureClassesData;
            var data = memberData.ExposureClassesData;
            if (iomData == null || data == null)
                return;
            // NoCorrosionCheck is copied on its own, next to the per-category pairs, with no check
            // here against the other flags.
            data.NoCorrosionCheck = iomData.NoCorrosionCheck;
            data.CarbonationCheck = iomData.CarbonationCheck;
            data.Carbonation = GetExposureClassEc2Type(iomData.Carbonation);
            data.ChloridesCheck = iomData.ChloridesCheck;
            data.Chlorides = GetExposureClassEc2Type(iomData.Chlorides);
            data.ChloridesFromSeaCheck = iomData.ChloridesFromSeaCheck;
            data.ChloridesFromSea = GetExposureClassEc2Type(iomData.ChloridesFromSea);
            data.FreezeAttackCheck = iomData.FreezeAttackCheck;
            data.FreezeAttack = GetExposureClassEc2Type(iomData.FreezeAttack);
            data.ChemicalAttackCheck = iomData.ChemicalAttackCheck;
            data.ChemicalAttack = GetExposureClassEc2Type(iomData.ChemicalAttack);
        }

        /// <summary>
        /// Copies the deflection and support data of a beam onto the beam-data object returned by
        /// GetBeamData(0, false). The copy is skipped when that object is not BeamDataEc2 or the
        /// input has no beam data.
        /// </summary>
        private static void ConvertBeamData(ConcreteMemberDataEc2 iomMemberData, GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2 concreteMemberData)
        {
            var iomData = iomMemberData.BeamData;
            var memberData = concreteMemberData.GetBeamData(0, false) as GALVENO.Services.MemberData.Concrete.Ec2.BeamDataEc2;
            if (iomData == null || memberData == null)
                return;
            // An unlisted calculation type yields the default enum value of the target.
            memberData.TypeOfCalculation = GetTypeOfCalculationDeflection(iomData.TypeOfCalculation);
            memberData.Ln = iomData.Ln;
            memberData.BeamSpanLength = iomData.BeamSpanLength;
            // Left and right supports are mapped on their own, so a beam may be, for example, a
            // cantilever on one side and continuous on the other.
            memberData.TypeOfSupportLeft = GetTypeOfSupportConditions(iomData.TypeOfSupportLeft);
            memberData.TypeOfSupportRight = GetTypeOfSupportConditions(iomData.TypeOfSupportRight);
            memberData.WidthOfSupportLeft = iomData.WidthOfSupportLeft;
            memberData.WidthOfSupportRight = iomData.WidthOfSupportRight;
            // The deflection scheme maps through GetTypeDeflectionShemeType, where an unlisted
            // value becomes L.
            memberData.DeflectionSheme = GetTypeDeflectionShemeType(iomData.DeflectionSheme);
            memberData.CheckLimitDeflection = iomData.CheckLimitDeflection;
            // The user limit value and its flag are copied as given, so the target keeps the value
            // even when the flag is off.
            memberData.IsUserLimitDeflection = iomData.IsUserLimitDeflection;
            memberData.UserLimitDeflection = iomData.UserLimitDeflection;
            memberData.CheckLimitDeflRheoEffects = iomData.CheckLimitDeflRheoEffects;
            memberData.UserLimitDeflRheoEffects = iomData.UserLimitDeflRheoEffects;
            memberData.IsAbsValueLimitDeflection = iomData.IsAbsValueLimitDeflection;
            memberData.RequiredCamber = iomData.RequiredCamber;
            memberData.IsYDirectionData = iomData.IsYDirectionData;
        }

        /// <summary>
        /// Copies the switches that choose which checks run. The property names differ only in
        /// letter case (UlsResponse on the input, ULSresponse on the target), so each line pairs
        /// them explicitly.
        /// </summary>
        private static void ConvertCalculationSetupData(ConcreteMemberDataEc2 iomMemberData, GALVENO.Services.MemberData.Concrete.Ec2.ConcreteMemberDataEc2 memberData)
        {
            var iomData = iomMemberData.CalculationSetup;
            var data = memberData.CalculationSetup;
            if (iomData == null || data == null)
                return;
            data.ULSresponse = iomData.UlsResponse;
            data.ULSdiagram = iomData.UlsDiagram;
            data.ULSShear = iomData.UlsShear;
            data.ULSTorsion = iomData.UlsTorsion;
            data.ULSInteraction = iomData.UlsInteraction;
            data.SLScrack = iomData.SlsCrack;
            data.SLSstressLimitation = iomData.SlsStressLimitation;
            data.Detailing = iomData.Detailing;
            data.MNKappaDiagram = iomData.MNKappaDiagram;
            data.Fatigue = iomData.Fatigue;
            data.CrossSectionCharacteristics = iomData.CrossSectionCharacteristics;
            data.SLSdeflections = iomData.SlsDeflections;
            data.SLSstiffnesses = iomData.SlsStiffnesses;
            data.SLSBrittleFailure = iomData.SlsBrittleFailure;
        }

        #region Enums Convert
        /// <summary>
        /// Maps input member types to the target's generic member types. Any unlisted value returns
        /// default(MemberType), the enum's zero value, instead of throwing.
        /// </summary>
        private static CI.StructModel.Structure.MemberType GetMemberType(ConcreteMemberType iomType)
		{
			switch (iomType)
			{
				case ConcreteMemberType.Column:
					return CI.StructModel.Structure.MemberType.cGenColumn;
				case ConcreteMemberType.Beam:
					return CI.StructModel.Structure.MemberType.cGenBeam;
				case ConcreteMemberType.TwoWaySlabs:
					return CI.StructModel.Structure.MemberType.cGenSlab;
				case ConcreteMemberType.Circle:
					return CI.StructModel.Structure.MemberType.cGenCircle;
				case ConcreteMemberType.Wall:
					return CI.StructModel.Structure.MemberType.cGenWall;
				case ConcreteMemberType.LBeam:
					return CI.StructModel.Structure.MemberType.cGenLBeam;
				case ConcreteMemberType.ThinWall:
					return CI.StructModel.Structure.MemberType.cGenThinWall;
				case ConcreteMemberType.OpenSection:
					return CI.StructModel.Structure.MemberType.cGenOpenSection;
			}
			return default(CI.StructModel.Structure.MemberType);
		}

		/// <summary>
		/// Maps the two-way slab model or span direction. Unlisted values return the target enum's
		/// zero value.
		/// </summary>
		private static CI.StructModel.Structure.TwoWaySlabType GetTwoWaySlabType(TwoWaySlabType iomType)
		{
			switch(iomType)
			{
				case TwoWaySlabType.BothDirectionBendingModelCom:
					return CI.StructModel.Structure.TwoWaySlabType.BothDirectionBendingModelCom;
				case TwoWaySlabType.BothDirectionBendingModelCod:
					return CI.StructModel.Structure.TwoWaySlabType.BothDirectionBendingModelCod;
				case TwoWaySlabType.BothDirectionBendingModelBox:
					return CI.StructModel.Structure.TwoWaySlabType.BothDirectionBendingModelBox;
				case TwoWaySlabType.SimpleSpanX:
					return CI.StructModel.Structure.TwoWaySlabType.SimpleSpanX;
				case TwoWaySlabType.SimpleSpanY:
					return CI.StructModel.Structure.TwoWaySlabType.SimpleSpanY;
			}
			return default(CI.StructModel.Structure.TwoWaySlabType);
		}

		/// <summary>
		/// Calculated, User and Auto map by name; anything else becomes Calculated.
		/// </summary>
		private static GALVENO.Services.MemberData.Concrete.InputValue GetInputValueType(InputValue iomType)
		{
			switch (iomType)
			{
				case InputValue.Calculated:
					return GALVENO.Services.MemberData.Concrete.InputValue.Calculated;
				case InputValue.User:
					return GALVENO.Services.MemberData.Concrete.InputValue.User;
				case InputValue.Auto:
					return GALVENO.Services.MemberData.Concrete.InputValue.Auto;
			}
			return GALVENO.Services.MemberData.Concrete.InputValue.Calculated;
		}
		/// <summary>
		/// Normal and High map by name; any other importance becomes Normal.
		/// </summary>
		private static CI.StructModel.Structure.MemberImportance GetMemberImportanceType(MemberImportance iomType)
		{
			switch (iomType)
			{
				case MemberImportance.Normal:
					return CI.StructModel.Structure.MemberImportance.Normal;
				case MemberImportance.High:
					return CI.StructModel.Structure.MemberImportance.High;
			}
			return CI.StructModel.Structure.MemberImportance.Normal;
		}

		/// <summary>
		/// Standard and high deflection requirements map by name; anything else becomes
		/// StandardRequirementCb.
		/// </summary>
		private static GALVENO.Services.MemberData.Concrete.Ec2.DeflectionRequirementEc2 GetDeflectionRequirementType(DeflectionRequirementEc2 iomType)
		{
			switch (iomType)
			{
				case DeflectionRequirementEc2.StandardRequirementCb:
					return GALVENO.Services.MemberData.Concrete.Ec2.DeflectionRequirementEc2.StandardRequirementCb;
				case DeflectionRequirementEc2.HighRequirementCb:
					return GALVENO.Services.MemberData.Concrete.Ec2.DeflectionRequirementEc2.HighRequirementCb;
			}
			return GALVENO.Services.MemberData.Concrete.Ec2.DeflectionRequirementEc2.StandardRequirementCb;
		}

		/// <summary>
		/// Unlisted values become AllEffects.
		/// </summary>
		private static GALVENO.Services.Concrete.Ec2.EffectConsideredType GetEffectConsideredType(EffectConsideredType iomType)
		{
			switch (iomType)
			{
				case EffectConsideredType.AllEffects:
					return GALVENO.Services.Concrete.Ec2.EffectConsideredType.AllEffects;
				case EffectConsideredType.OnlySingleMemberEffect:
					return GALVENO.Services.Concrete.Ec2.EffectConsideredType.OnlySingleMemberEffect;
			}
			return GALVENO.Services.Concrete.Ec2.EffectConsideredType.AllEffects;
		}

		/// <summary>
		/// Only the curvature-based method and nominal-stiffness method A are listed; anything else
		/// becomes CurvatureBasedMethod.
		/// </summary>
		private static GALVENO.Services.Concrete.Ec2.SecondOrderEffectMethodEc2 GetSecondOrderEffectMethodEc2Type(SecondOrderEffectMethodEc2 iomType)
		{
			switch (iomType)
			{
				case SecondOrderEffectMethodEc2.CurvatureBasedMethod:
					return GALVENO.Services.Concrete.Ec2.SecondOrderEffectMethodEc2.CurvatureBasedMethod;
				case SecondOrderEffectMethodEc2.NominalStiffnessMethodA:
					return GALVENO.Services.Concrete.Ec2.SecondOrderEffectMethodEc2.NominalStiffnessMethodA;
			}
			return GALVENO.Services.Concrete.Ec2.SecondOrderEffectMethodEc2.CurvatureBasedMethod;
		}

		/// <summary>
		/// Four c0 value types map by name; any other value becomes ExpressionH.
		/// </summary>
		private static GALVENO.Services.Concrete.Ec2.ValueTypec0 GetValueTypec0Type(ValueTypec0 iomType)
		{
			switch (iomType)
			{
				case ValueTypec0.ExpressionH:
					return GALVENO.Services.Concrete.Ec2.ValueTypec0.ExpressionH;
				case ValueTypec0.ExpressionH2:
					return GALVENO.Services.Concrete.Ec2.ValueTypec0.ExpressionH2;
				case ValueTypec0.User:
					return GALVENO.Services.Concrete.Ec2.ValueTypec0.User;
				case ValueTypec0.Zero:
					return GALVENO.Services.Concrete.Ec2.ValueTypec0.Zero;
			}
			return GALVENO.Services.Concrete.Ec2.ValueTypec0.ExpressionH;
		}

		/// <summary>
		/// Three c value types map by name; any other value becomes Expression2x2.
		/// </summary>
		private static GALVENO.Services.Concrete.Ec2.ValueTypec GetValueTypecType(ValueTypec iomType)
		{
			switch (iomType)
			{
				case ValueTypec.Expression2x2:
					return GALVENO.Services.Concrete.Ec2.ValueTypec.Expression2x2;
				case ValueTypec.User:
					return GALVENO.Services.Concrete.Ec2.ValueTypec.User;
				case ValueTypec.Zero:
					return GALVENO.Services.Concrete.Ec2.ValueTypec.Zero;
			}
			return GALVENO.Services.Concrete.Ec2.ValueTypec.Expression2x2;
		}

		/// <summary>
		/// Free, Hinge and Fixed map by name; any other support type becomes Free.
		/// </summary>
		private static GALVENO.Services.MemberData.Concrete.SupportType GetSupportType(SupportType iomType)
		{
			switch (iomType)
			{
				case SupportType.Free:
					return GALVENO.Services.MemberData.Concrete.SupportType.Free;
				case SupportType.Hinge:
					return GALVENO.Services.MemberData.Concrete.SupportType.Hinge;
				case SupportType.Fixed:
					return GALVENO.Services.MemberData.Concrete.SupportType.Fixed;
			}
			return GALVENO.Services.MemberData.Concrete.SupportType.Free;
		}

		/// <summary>
		/// Five imperfection directions map by name; any other value becomes YZ.
		/// </summary>
		private static GALVENO.Services.Setup.Concrete.ImperfectionDirection GetImperfectionDirectionType(ImperfectionDirection iomType)
		{
			switch (iomType)
			{
				case ImperfectionDirection.YZ:
					return GALVENO.Services.Setup.Concrete.ImperfectionDirection.YZ;
				case ImperfectionDirection.ZY:
					return GALVENO.Services.Setup.Concrete.ImperfectionDirection.ZY;
				case ImperfectionDirection.YpZ:
					return GALVENO.Services.Setup.Concrete.ImperfectionDirection.YpZ;
				case ImperfectionDirection.YmZ:
					return GALVENO.Services.Setup.Concrete.ImperfectionDirection.YmZ;
				case ImperfectionDirection.ZpY:
					return GALVENO.Services.Setup.Concrete.ImperfectionDirection.ZpY;
			}
			return GALVENO.Services.Setup.Concrete.ImperfectionDirection.YZ;
		}

		/// <summary>
		/// Maps the exposure classes by name, covering the XO, XC, XD, XF, XA and XS groups. Any
		/// other value becomes XO, so an unknown class reads as the first listed class rather than
		/// raising an error.
		/// </summary>
		private static GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2 GetExposureClassEc2Type(ExposureClassEc2 iomType)
		{
			switch (iomType)
			{
				case ExposureClassEc2.XO:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XO;
				case ExposureClassEc2.XC1:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XC1;
				case ExposureClassEc2.XC2:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XC2;
				case ExposureClassEc2.XC3:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XC3;
				case ExposureClassEc2.XC4:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XC4;
				case ExposureClassEc2.XD1:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XD1;
				case ExposureClassEc2.XD2:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XD2;
				case ExposureClassEc2.XD3:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XD3;
				case ExposureClassEc2.XF1:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XF1;
				case ExposureClassEc2.XF2:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XF2;
				case ExposureClassEc2.XF3:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XF3;
				case ExposureClassEc2.XF4:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XF4;
				case ExposureClassEc2.XA1:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XA1;
				case ExposureClassEc2.XA2:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XA2;
				case ExposureClassEc2.XA3:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XA3;
				case ExposureClassEc2.XS1:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XS1;
				case ExposureClassEc2.XS2:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XS2;
				case ExposureClassEc2.XS3:
					return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XS3;
				}
			return GALVENO.Services.Setup.Concrete.Ec2.ExposureClassEc2.XO;
		}

		/// <summary>
		/// User limits and the three span ratios map by name. An unlisted value returns the target
		/// enum's zero value, which may differ from UserLimits.
		/// </summary>
		private static GALVENO.Services.Concrete.Ec2.TypeOfCalculationDeflection GetTypeOfCalculationDeflection(TypeOfCalculationDeflection iomType)
		{
			switch (iomType)
			{
				case TypeOfCalculationDeflection.UserLimits:
					return GALVENO.Services.Concrete.Ec2.TypeOfCalculationDeflection.UserLimits;
				case TypeOfCalculationDeflection.SpanL600:
					return GALVENO.Services.Concrete.Ec2.TypeOfCalculationDeflection.SpanL600;
				case TypeOfCalculationDeflection.SpanL400:
					return GALVENO.Services.Concrete.Ec2.TypeOfCalculationDeflection.SpanL400;
				case TypeOfCalculationDeflection.SpanL250:
					return GALVENO.Services.Concrete.Ec2.TypeOfCalculationDeflection.SpanL250;
			}
			return default(GALVENO.Services.Concrete.Ec2.TypeOfCalculationDeflection);
		}

		/// <summary>
		/// The four support conditions map by name; an unlisted value returns the target enum's
		/// zero value.
		/// </summary>
		private static GALVENO.Services.MemberData.Concrete.TypeOfSupportConditions GetTypeOfSupportConditions(TypeOfSupportConditions iomType)
		{
			switch (iomType)
			{
				case TypeOfSupportConditions.Cantilever:
					return GALVENO.Services.MemberData.Concrete.TypeOfSupportConditions.Cantilever;
				case TypeOfSupportConditions.IntermediateSupport:
					return GALVENO.Services.MemberData.Concrete.TypeOfSupportConditions.IntermediateSupport;
				case TypeOfSupportConditions.AlwaysHinged:
					return GALVENO.Services.MemberData.Concrete.TypeOfSupportConditions.AlwaysHinged;
				case TypeOfSupportConditions.Continuous:
					return GALVENO.Services.MemberData.Concrete.TypeOfSupportConditions.Continuous;
			}
			return default(GALVENO.Services.MemberData.Concrete.TypeOfSupportConditions);
		}

		/// <summary>
		/// None has its own case, so it maps to None. Only values outside the listed set fall back
		/// to L.
		/// </summary>
		private static GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme GetTypeDeflectionShemeType(TypeDeflectionSheme iomType)
		{
			switch (iomType)
			{
				case TypeDeflectionSheme.L:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.L;
				case TypeDeflectionSheme.Le:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.Le;
				case TypeDeflectionSheme.Leff:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.Leff;
				case TypeDeflectionSheme.Ls:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.Ls;
				case TypeDeflectionSheme.LCE2x4:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.LCE2x4;
				case TypeDeflectionSheme.LCEs:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.LCEs;
				case TypeDeflectionSheme.R:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.R;
				case TypeDeflectionSheme.Rs:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.Rs;
				case TypeDeflectionSheme.AVR2x3:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.AVR2x3;
				case TypeDeflectionSheme.AVRs:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.AVRs;
				case TypeDeflectionSheme.None:
					return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.None;
			}
			return GALVENO.Services.Concrete.Ec2.TypeDeflectionSheme.L;
		}

		/// <summary>
		/// Copies the open model setup values into the project's setup, each under the key its Id
		/// maps to. Values whose Id maps to no key are skipped. With reset the project's values
		/// are cleared first.
		/// </summary>
		internal static void ConvertSetup(ConcreteSetupEc2 iomSetup, GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2 setup, bool reset)
		{
			// Without a target nothing happens, including no reset.
			if (setup == null)
				return;
			// The reset runs before the input is checked, so ConvertSetup(null, setup, true) still
			// clears the setup.
			if (reset)
				setup.Reset();
			if (iomSetup == null)
				return;
			foreach (var value in iomSetup.SetupValues)
			{
				// value.Id is cast straight to the enum. Any integer casts without error, and one
				// that names no listed member maps to null and is skipped. The whole value object
				// is passed to SetValue together with the key.
				var key = GetSetupValueEc2((SetupValueEc2)value.Id);
				if (key.HasValue)
					setup.SetValue(key.Value, value);
			}
		}

		/// <summary>
		/// Translates the input setup key to the target key, name for name. Any SetupValueEc2 value
		/// without a case here, including one produced by casting an arbitrary Id, returns null,
		/// and ConvertSetup then skips that setup value.
		/// </summary>
		private static GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue? GetSetupValueEc2(SetupValueEc2 setupValue)
		{
			switch (setupValue)
			{
				case SetupValueEc2.E0Undefined:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E0Undefined;
				case SetupValueEc2.E1Purpose:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E1Purpose;
				case SetupValueEc2.E2ExposureClass:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E2ExposureClass;
				case SetupValueEc2.E3PositiveMomentM1:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E3PositiveMomentM1;
				case SetupValueEc2.E4PositiveMomentM2:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E4PositiveMomentM2;
				case SetupValueEc2.E5PositiveMomentM3:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E5PositiveMomentM3;
				case SetupValueEc2.E6PositiveMomentM4:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E6PositiveMomentM4;
				case SetupValueEc2.E7NegativeMomentNeg1:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E7NegativeMomentNeg1;
				case SetupValueEc2.E8NegativeMomentNeg2:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E8NegativeMomentNeg2;
				case SetupValueEc2.E9NegativeMomentNeg3:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E9NegativeMomentNeg3;
				case SetupValueEc2.E10NegativeMomentNeg4:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E10NegativeMomentNeg4;
				case SetupValueEc2.E11ShearShear:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E11ShearShear;
				case SetupValueEc2.E12ULSULS:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E12ULSULS;
				case SetupValueEc2.E13WebSpacingWebSpacing:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E13WebSpacingWebSpacing;
				case SetupValueEc2.E14WebSpacingWx:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E14WebSpacingWx;
				case SetupValueEc2.E15WebSpacingWy:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E15WebSpacingWy;
				case SetupValueEc2.E16BreakingStrainsBreakingStrains:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E16BreakingStrainsBreakingStrains;
				case SetupValueEc2.E17BreakingStrainsEpsUk:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E17BreakingStrainsEpsUk;
				case SetupValueEc2.E18BreakingStrainsEpsOt:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E18BreakingStrainsEpsOt;
				case SetupValueEc2.E19FatigueFatigue:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E19FatigueFatigue;
				case SetupValueEc2.E20FatigueMinusSignPlus:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E20FatigueMinusSignPlus;
				case SetupValueEc2.E21FatigueMinusSignMinus:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E21FatigueMinusSignMinus;
				case SetupValueEc2.E22FatigueMinusSign:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E22FatigueMinusSign;
				case SetupValueEc2.E23MomentCurvMomentCurv:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E23MomentCurvMomentCurv;
				case SetupValueEc2.E24DxSectionZ:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E24DxSectionZ;
				case SetupValueEc2.E25DxSectionY:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E25DxSectionY;
				case SetupValueEc2.E26SectionCharSectionChar:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E26SectionCharSectionChar;
				case SetupValueEc2.E27SCharSStressLim:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E27SCharSStressLim;
				case SetupValueEc2.E28SCharSCrack:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E28SCharSCrack;
				case SetupValueEc2.E29SCharSCrackWmax:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E29SCharSCrackWmax;
				case SetupValueEc2.E30SCharSDeformation:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E30SCharSDeformation;
				case SetupValueEc2.E31SCharSRheolDef:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E31SCharSRheolDef;
				case SetupValueEc2.E32BendingMinusLimit:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E32BendingMinusLimit;
				case SetupValueEc2.E33MaximumM:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E33MaximumM;
				case SetupValueEc2.E34MinimumM:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E34MinimumM;
				case SetupValueEc2.E35LocNLocN:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E35LocNLocN;
				case SetupValueEc2.E36LocNEpsTot:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E36LocNEpsTot;
				case SetupValueEc2.E37LocNEpsElast:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E37LocNEpsElast;
				case SetupValueEc2.E38LocNEpsCr:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E38LocNEpsCr;
				case SetupValueEc2.E39LocNFi:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E39LocNFi;
				case SetupValueEc2.E40LocNFinf:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E40LocNFinf;
				case SetupValueEc2.E41LocNPsi:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E41LocNPsi;
				case SetupValueEc2.E42LocNWp:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E42LocNWp;
				case SetupValueEc2.E43LocNWk:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E43LocNWk;
				case SetupValueEc2.E44LocNWg:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E44LocNWg;
				case SetupValueEc2.E45LocNWt:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E45LocNWt;
				case SetupValueEc2.E46LocNT:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E46LocNT;
				case SetupValueEc2.E47LocNTt:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E47LocNTt;
				case SetupValueEc2.E48LocNSs:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E48LocNSs;
				case SetupValueEc2.E49LocNTavs:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E49LocNTavs;
				case SetupValueEc2.E50TowardsDown:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E50TowardsDown;
				case SetupValueEc2.E51TowardsUp:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E51TowardsUp;
				case SetupValueEc2.E52TowardsRight:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E52TowardsRight;
				case SetupValueEc2.E53TowardsLeft:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E53TowardsLeft;
				case SetupValueEc2.E54SuppliedValue:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E54SuppliedValue;
				case SetupValueEc2.E55Calculated:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E55Calculated;
				case SetupValueEc2.E56Auto:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E56Auto;
				case SetupValueEc2.E57NominalStructuresLifetime:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E57NominalStructuresLifetime;
				case SetupValueEc2.E58MinimumStructuresLifetime:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E58MinimumStructuresLifetime;
				case SetupValueEc2.E59DesignServiceLife:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E59DesignServiceLife;
				case SetupValueEc2.E60HighestClassOfPouring:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E60HighestClassOfPouring;
				case SetupValueEc2.E61ManufactoryExecutionNoQualityControl:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E61ManufactoryExecutionNoQualityControl;
				case SetupValueEc2.E62ManufactoryExecutionWithQualityControl:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E62ManufactoryExecutionWithQualityControl;
				case SetupValueEc2.E63SchradSCharSCrack:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E63SchradSCharSCrack;
				case SetupValueEc2.E64Adj1OverlyingItems:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E64Adj1OverlyingItems;
				case SetupValueEc2.E65AdjItemsOverlying:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E65AdjItemsOverlying;
				case SetupValueEc2.E66Adj2AdjItemsTails:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E66Adj2AdjItemsTails;
				case SetupValueEc2.E67Adj2AdjTail:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E67Adj2AdjTail;
				case SetupValueEc2.E68TransformShear:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E68TransformShear;
				case SetupValueEc2.E69ULSCrCrack:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E69ULSCrCrack;
				case SetupValueEc2.E70ReductionEps:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E70ReductionEps;
				case SetupValueEc2.E71ReductionSigma:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E71ReductionSigma;
				case SetupValueEc2.E72Circular:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E72Circular;
				case SetupValueEc2.E73Rectangle:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E73Rectangle;
				case SetupValueEc2.E74Rebar:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E74Rebar;
				case SetupValueEc2.E75Tendon:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E75Tendon;
				case SetupValueEc2.E77User:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E77User;
				case SetupValueEc2.E78Elastic:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E78Elastic;
				case SetupValueEc2.E79ElastoPlastic:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E79ElastoPlastic;
				case SetupValueEc2.E80DbGosslForm:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E80DbGosslForm;
				case SetupValueEc2.E81DbGosslPstrF:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E81DbGosslPstrF;
				case SetupValueEc2.E82Rectangular:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E82Rectangular;
				case SetupValueEc2.E83ParabolaRec:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E83ParabolaRec;
				case SetupValueEc2.E84Triangle:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E84Triangle;
				case SetupValueEc2.E85MirroredTriangle:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E85MirroredTriangle;
				case SetupValueEc2.E86BezierCurveSec:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E86BezierCurveSec;
				case SetupValueEc2.E87BilinearLaw:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E87BilinearLaw;
				case SetupValueEc2.E88TrilinearLaw:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E88TrilinearLaw;
				case SetupValueEc2.E89GeneralBezier:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E89GeneralBezier;
				case SetupValueEc2.E90StressStrain:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E90StressStrain;
				case SetupValueEc2.E91Data:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E91Data;
				case SetupValueEc2.E92EpsCBellow:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E92EpsCBellow;
				case SetupValueEc2.E93EpsCAbove:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E93EpsCAbove;
				case SetupValueEc2.E94SigmaCBellow:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E94SigmaCBellow;
				case SetupValueEc2.E95SigmaCAbove:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E95SigmaCAbove;
				case SetupValueEc2.E96BreakingStrainEpsCu:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E96BreakingStrainEpsCu;
				case SetupValueEc2.E97UltimStResEpsUc:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E97UltimStResEpsUc;
				case SetupValueEc2.E98RectangularBlockD:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E98RectangularBlockD;
				case SetupValueEc2.E99RecBllockDefBexB:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E99RecBllockDefBexB;
				case SetupValueEc2.E100ParabolaRecDefault:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E100ParabolaRecDefault;
				case SetupValueEc2.E101ParabolaRecDefBExB:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E101ParabolaRecDefBExB;
				case SetupValueEc2.E102TriangleRecDefault:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E102TriangleRecDefault;
				case SetupValueEc2.E103TriangleRecDefbExb:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E103TriangleRecDefbExb;
				case SetupValueEc2.E104BezierCurveCheck:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E104BezierCurveCheck;
				case SetupValueEc2.E105BezierCurveCorrection:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E105BezierCurveCorrection;
				case SetupValueEc2.E106TrilinearCapablility:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E106TrilinearCapablility;
				case SetupValueEc2.E107TrilinearDeformationDiagram:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E107TrilinearDeformationDiagram;
				case SetupValueEc2.E108WithoutPlateau:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E108WithoutPlateau;
				case SetupValueEc2.E109WithPlateau:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E109WithPlateau;
				case SetupValueEc2.E110GeneralBezierCheck:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E110GeneralBezierCheck;
				case SetupValueEc2.E111GeneralBezierCorrection:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E111GeneralBezierCorrection;
				case SetupValueEc2.E112GeneralBezierScExist:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E112GeneralBezierScExist;
				case SetupValueEc2.E121StressStrain:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E121StressStrain;
				case SetupValueEc2.E122Data:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E122Data;
				case SetupValueEc2.E123Elastic:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E123Elastic;
				case SetupValueEc2.E124ForceF:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E124ForceF;
				case SetupValueEc2.E125LinearLawForceF:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E125LinearLawForceF;
				case SetupValueEc2.E126BilinearmLaw:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E126BilinearmLaw;
				case SetupValueEc2.E127TrilinearLawForceF:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E127TrilinearLawForceF;
				case SetupValueEc2.E128GeneralForceF:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E128GeneralForceF;
				case SetupValueEc2.E129ForceFData:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E129ForceFData;
				case SetupValueEc2.E130UltimateStrainEpsUs:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E130UltimateStrainEpsUs;
				case SetupValueEc2.E131StrainAtMaximumForceTenEpsUt:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E131StrainAtMaximumForceTenEpsUt;
				case SetupValueEc2.E132StrainAtMaximumForceCompEpsUt:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E132StrainAtMaximumForceCompEpsUt;
				case SetupValueEc2.E133LoadCarryingCapacityEpsUmGoal:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E133LoadCarryingCapacityEpsUmGoal;
				case SetupValueEc2.E134LoadCarryingCapacityEpsUtGoal:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E134LoadCarryingCapacityEpsUtGoal;
				case SetupValueEc2.E135ReductionFactorRedFactor:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E135ReductionFactorRedFactor;
				case SetupValueEc2.E136TensionReductionFactorRedFacT:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E136TensionReductionFactorRedFacT;
				case SetupValueEc2.E137CompRedFactorRedFacC:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E137CompRedFactorRedFacC;
				case SetupValueEc2.E138ForcesReductionFactor:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E138ForcesReductionFactor;
				case SetupValueEc2.E139StressReductionFactor:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E139StressReductionFactor;
				case SetupValueEc2.E140CompDesignLoad:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E140CompDesignLoad;
				case SetupValueEc2.E141TensDesignLoad:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E141TensDesignLoad;
				case SetupValueEc2.E142ConcBoundDepth:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E142ConcBoundDepth;
				case SetupValueEc2.E143BondInAccordanceEC2:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E143BondInAccordanceEC2;
				case SetupValueEc2.E144UserSpacing:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E144UserSpacing;
				case SetupValueEc2.E145UserBondLength:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E145UserBondLength;
				case SetupValueEc2.E146BaseFactorBoundingCondition:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E146BaseFactorBoundingCondition;
				case SetupValueEc2.E147VerticalBarsSpacing:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E147VerticalBarsSpacing;
				case SetupValueEc2.E148UserConcBoundDepth:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E148UserConcBoundDepth;
				case SetupValueEc2.E149StandbyIn45CrossSection:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E149StandbyIn45CrossSection;
				case SetupValueEc2.E151UserSpacing:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E151UserSpacing;
				case SetupValueEc2.E152UserBondLength:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E152UserBondLength;
				case SetupValueEc2.E153BaseFactorBondingCondition:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E153BaseFactorBondingCondition;
				case SetupValueEc2.E154VerticalBarsSpacing:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E154VerticalBarsSpacing;
				case SetupValueEc2.E155UserConcBondDepth:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E155UserConcBondDepth;
				case SetupValueEc2.E156StandbyIn45CrossSection:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E156StandbyIn45CrossSection;
				case SetupValueEc2.E157NoBondAsFloor:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E157NoBondAsFloor;
				case SetupValueEc2.E158NoReduceByLoad:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E158NoReduceByLoad;
				case SetupValueEc2.E159TransitionRegionGetBond:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E159TransitionRegionGetBond;
				case SetupValueEc2.E160determinedFroAlignment:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E160determinedFroAlignment;
				case SetupValueEc2.E161determinedByUser:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E161determinedByUser;
				case SetupValueEc2.E162determinToCrossSection:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E162determinToCrossSection;
				case SetupValueEc2.E163nDMinBarDiameter:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E163nDMinBarDiameter;
				case SetupValueEc2.E164xiValue:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E164xiValue;
				case SetupValueEc2.E165TransferLength:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E165TransferLength;
				case SetupValueEc2.E166PIn2Leff:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E166PIn2Leff;
				case SetupValueEc2.E167PIn4LBd:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E167PIn4LBd;
				case SetupValueEc2.E168NoTorsion:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E168NoTorsion;
				case SetupValueEc2.E169InBoldWeb:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E169InBoldWeb;
				case SetupValueEc2.E170InSide:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E170InSide;
				case SetupValueEc2.E171TorPandTPlusV:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E171TorPandTPlusV;
				case SetupValueEc2.E172Ultimate:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E172Ultimate;
				case SetupValueEc2.E173NotDefined:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E173NotDefined;
				case SetupValueEc2.E174Angle:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E174Angle;
				case SetupValueEc2.E175ExtremeStress:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E175ExtremeStress;
				case SetupValueEc2.E176BondLength:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E176BondLength;
				case SetupValueEc2.E177TransitionLength:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E177TransitionLength;
				case SetupValueEc2.E178Truss:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E178Truss;
				case SetupValueEc2.E179ReducedTruss:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E179ReducedTruss;
				case SetupValueEc2.E180WithoutCrackedCrossSection:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E180WithoutCrackedCrossSection;
				case SetupValueEc2.E181Wfc2002:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E181Wfc2002;
				case SetupValueEc2.E182Auto:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E182Auto;
				case SetupValueEc2.E183Line:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E183Line;
				case SetupValueEc2.E184PointTriang0Linear:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E184PointTriang0Linear;
				case SetupValueEc2.E185PointTriang0Both:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E185PointTriang0Both;
				case SetupValueEc2.E186PointTriang0r:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E186PointTriang0r;
				case SetupValueEc2.E187PointRectang0Linear:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E187PointRectang0Linear;
				case SetupValueEc2.E188PointRectang0Both:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E188PointRectang0Both;
				case SetupValueEc2.E189PointRectang0r:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E189PointRectang0r;
				case SetupValueEc2.E190PointSpaceInterVind0Is0:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E190PointSpaceInterVind0Is0;
				case SetupValueEc2.E191PointSpaceMainReb0Is0:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E191PointSpaceMainReb0Is0;
				case SetupValueEc2.E192PointSpaceInterVind0Is1394:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E192PointSpaceInterVind0Is1394;
				case SetupValueEc2.E193PointSpaceMainReb0Is1394:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E193PointSpaceMainReb0Is1394;
				case SetupValueEc2.E194PointSpaceCrackWidth0Is0:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E194PointSpaceCrackWidth0Is0;
				case SetupValueEc2.E195PointSpaceDeflect0Is0:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E195PointSpaceDeflect0Is0;
				case SetupValueEc2.E197IndepenPartial:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E197IndepenPartial;
				case SetupValueEc2.E198Within2Dg:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E198Within2Dg;
				case SetupValueEc2.E199OverpartAsRebar:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E199OverpartAsRebar;
				case SetupValueEc2.E200NoReducteAct:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E200NoReducteAct;
				case SetupValueEc2.E201YesReduceBarLow:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E201YesReduceBarLow;
				case SetupValueEc2.E202NoBar:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E202NoBar;
				case SetupValueEc2.E203BarWillInterruptFramework:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E203BarWillInterruptFramework;
				case SetupValueEc2.E204RadiusChoice:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E204RadiusChoice;
				case SetupValueEc2.E205Auto:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E205Auto;
				case SetupValueEc2.E206FlanderUser:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E206FlanderUser;
				case SetupValueEc2.E207YouKnowWhy:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E207YouKnowWhy;
				case SetupValueEc2.E208UserUserWeb:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E208UserUserWeb;
				case SetupValueEc2.E209Preview:
					return GALVENO.Services.Setup.Concrete.Ec2.ConcSetupEc2.SetupValue.E209Preview;
			}
			return null;
		}

		/// <summary>
		/// The two prestress input types map by name; any other value becomes
		/// StressInputDoesNotProduceUnloading.
		/// </summary>
		private static CI.Concrete.SingleCheckProject.PrestressInputType GetPrestressInputType(SyneLin.OpenModel.Concrete.Load.PrestressInputType iomType)
		{
			switch (iomType)
			{
				case SyneLin.OpenModel.Concrete.Load.PrestressInputType.StressInputDoesNotProduceUnloading:
					return CI.Concrete.SingleCheckProject.PrestressInputType.StressInputDoesNotProduceUnloading;
				case SyneLin.OpenModel.Concrete.Load.PrestressInputType.ShortTermPrestressLosses:
					return CI.Concrete.SingleCheckProject.PrestressInputType.ShortTermPrestressLosses;
			}
			return CI.Concrete.SingleCheckProject.PrestressInputType.StressInputDoesNotProduceUnloading;
		}
		/// <summary>
		/// Imperfect and perfect compatibility map by name; any other value becomes
		/// ImperfectCompatibility.
		/// </summary>
		private static CI.Concrete.SingleCheckProject.CssEffectType GetCssEffectType(SyneLin.OpenModel.Concrete.Load.CssEffectType iomType)
		{
			switch (iomType)
			{
				case SyneLin.OpenModel.Concrete.Load.CssEffectType.ImperfectCompatibility:
					return CI.Concrete.SingleCheckProject.CssEffectType.ImperfectCompatibility;
				case SyneLin.OpenModel.Concrete.Load.CssEffectType.PerfectCompatibility:
					return CI.Concrete.SingleCheckProject.CssEffectType.PerfectCompatibility;
			}
			return CI.Concrete.SingleCheckProject.CssEffectType.ImperfectCompatibility;
		}


        #endregion
    }
}
