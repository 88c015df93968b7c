/*
 * Copies reinforcement data recognized from an EMD directory into the reinforcement layouts of the
 * section properties model. FillActualLayoutData works on one active layout: with no recognition
 * key, or an e1of2 cross-section, it only assigns material names; otherwise it copies stirrup and
 * layer properties from the key and rebuilds bar and stirrup positions from the reinforcement
 * file. FillAllLayoutsData resolves the properties manager and applies materials, and stirrup
 * properties when the key has any, to every longitudinal and shear layout of its layout manager.
 * Material names come from the setup file's member data, falling back to the base material for
 * "eRsteel".
 */
namespace ZalraVanProperties.Model.Concrete.Layouts
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    using PrideLor.Exceptions;
    using PrideLor.Utility;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;
    using ZalraVanProperties.Model.Abstract.Layouts;
    using ZalraVanProperties.Model.Abstract.Recognizer;
    using ZalraVanProperties.Model.Abstract.Shared;
    using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
    using JalteRex.EmdDirectory.Interface;
    using JalteRex.EmdData.Inputs;
    using XEP_Prism.Interfaces;
    using XEP_SectionCheckInterfaces.Infrastructure;

    /// <summary>
    /// Holds no data of its own besides the injected collaborators; the layers matcher keeps the
    /// pairs from its last CreateMatches call, and they are read straight after in
    /// FillLongReinfProperties.
    /// </summary>
    internal class XEP_LayoutDataSetter : IXEP_LayoutDataSetter
    {
        /// <summary>
        /// Pairs layout layers with recognized layers; its Keys and indexer expose the pairs made
        /// by the most recent CreateMatches call.
        /// </summary>
        private readonly IXEP_LayersDataMatcher m_layersMatcher;

        private readonly IXEP_LayerMaterialGetter m_layerMatGetter;

        /// <summary>
        /// Resolved on every FillPositions call, so each call gives the active layout a new
        /// positions object.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_LayoutReinfPositions> m_resLayoutReinfPositions;

        /// <summary>
        /// Resolved on each FillAllLayoutsData call to reach the layout manager that holds all
        /// layouts.
        /// </summary>
        private readonly IXEP_Resolver<IZalraVanPropertiesManager> m_resConSectionProperties;

        public XEP_LayoutDataSetter(
            IXEP_LayerMaterialGetter layerMatGetter,
            IXEP_LayersDataMatcher layersMatcher,
            IXEP_Resolver<IXEP_LayoutReinfPositions> resLayoutReinfPositions,
            IXEP_Resolver<IZalraVanPropertiesManager> resConSectionProperties)
        {
            this.m_layersMatcher = layersMatcher;
            this.m_layerMatGetter = layerMatGetter;
            this.m_resLayoutReinfPositions = resLayoutReinfPositions;
            this.m_resConSectionProperties = resConSectionProperties;
        }

        /// <summary>
        /// Throws ArgumentException when activeLayout is null, before anything is written.
        /// </summary>
        public void FillActualLayoutData(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayout activeLayout, IXEP_RecognizeKey recKeyEmd)
        {
            XEP_Exceptions.CheckNull<ArgumentException>($"{ResTrans.Language.ACTIVE_LAYOUT}{ResTrans.Language.IS_NULL}", activeLayout);

            // A null key or an e1of2 cross-section takes the material-only path, which does not
            // rebuild positions.
            if (recKeyEmd == null || activeLayout.Key.CrossSectionType == XEP_eCrossSectionType.e1of2)
            {
                this.FillOnlyMaterial(emdDir, activeLayout);
                // Positions are not rebuilt on this path, so the layout must already carry them or
                // an ArgumentException is thrown.
                XEP_Exceptions.CheckNull<ArgumentException>(
                    $"{ResTrans.Language.REINF_POSITION_IN_ACTIVE_LAYOUT_ARE_NOT_SET}",
                    activeLayout.ReinfPositions);
            }
            else
            {
                if (activeLayout.ShearData4Layout != null)
                {
                    // The cover is taken from the key only when the reinforcement file has at
                    // least one stirrup shape or bar; the stirrup properties below are copied
                    // either way.
                    if (this.AnyReinforcementInCss(emdDir))
                    {
                        activeLayout.ShearData4Layout.Cover = recKeyEmd.ShearDataEmd.Cover;
                    }

                    this.FillShearReinfProperties(emdDir, activeLayout, recKeyEmd.ShearDataEmd.Stirrups);
                }

                if (activeLayout.LongData4Layout != null)
                {
                    this.FillLongReinfProperties(emdDir, activeLayout, recKeyEmd.LongDataEmd);
                }

                // Positions are rebuilt from the reinforcement file even when both the
                // longitudinal and the shear data are null.
                this.FillPositions(emdDir, activeLayout);
            }
        }

        /// <summary>
        /// Works on every layout of the manager, but materials are always looked up with the member
        /// type of the active layout.
        /// </summary>
        public void FillAllLayoutsData(IXEP_EmdDirectory emdDir, IXEP_RecognizeKey recKeyEmd)
        {
            IZalraVanPropertiesManager conSecPropManager = this.m_resConSectionProperties.Resolve();
            IXEP_ReinforcementLayoutManger layoutManager = conSecPropManager.LayoutManager;

            if (recKeyEmd == null)
            {
                this.FillOnlyMaterialAllLayouts(emdDir, layoutManager);
            }
            else
            {
                // Both branches set every layer of every longitudinal layout to the member-data
                // bar material; neither copies layer properties from the key.
                if (recKeyEmd.LongDataEmd.Layers.Items.Count == 0)
                {
                    this.FillBarsMaterialEmptyLayout(emdDir, layoutManager);
                }
                else
                {
                    this.FillBarsMaterial(emdDir, layoutManager);
                }

                // With no recognized stirrups the shear layouts are left untouched, material
                // included.
                if (recKeyEmd.ShearDataEmd.Stirrups.Items.Count != 0)
                {
                    this.FillStirrupsPropertiesAllLayouts(emdDir, recKeyEmd, layoutManager);
                }
            }
        }

        /// <summary>
        /// One material name, taken from the active layout's member type, is applied to every
        /// longitudinal layout.
        /// </summary>
        private void FillBarsMaterialEmptyLayout(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayoutManger layoutManager)
        {
            string matName = this.GetBarMaterialNameFromMemberData(emdDir, layoutManager.ActiveLayout.Key.MemberType);
            this.FillBarsMaterialAllLayouts(layoutManager, matName);
        }

        private void FillBarsMaterialAllLayouts(IXEP_ReinforcementLayoutManger layoutManager, string materialName)
        {
            var longLayouts = layoutManager.LongLayoutData.Layouts;

            foreach (var longLayout in longLayouts.Items.Values)
            {
                foreach (var layer in longLayout.Layers.Items.Values)
                {
                    layer.Material = materialName;
                }
            }
        }

        /// <summary>
        /// Same result as FillBarsMaterialEmptyLayout: every layer of every longitudinal layout
        /// receives the member-data bar material.
        /// </summary>
        private void FillBarsMaterial(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayoutManger layoutManager)
        {
            string matName = this.GetBarMaterialNameFromMemberData(emdDir, layoutManager.ActiveLayout.Key.MemberType);

            foreach (var layout in layoutManager.LongLayoutData.Layouts.Items.Values)
            {
                this.FillLayers(matName, layout.Layers.Items.Values);
            }
        }

        private void FillStirrupsPropertiesAllLayouts(IXEP_EmdDirectory emdDir, IXEP_RecognizeKey recKeyEmd, IXEP_ReinforcementLayoutManger layoutManager)
        {
            // Keeps First() below from throwing on an empty collection when this is called without
            // the caller's check.
            if (recKeyEmd.ShearDataEmd.Stirrups.Items.Count == 0)
            {
                return;
            }

            // Only the first entry of the recognized stirrups is used, and it is copied onto every
            // stirrup of every shear layout; BranchDistance and IsUniformSpacing keep their values
            // here.
            var stirrupEmd = recKeyEmd.ShearDataEmd.Stirrups.Items.First().Value;
            // The material comes from member data, not from the recognized stirrup's own material.
            string matName = this.GetStirrupsMaterialNameFromMemberData(emdDir, layoutManager.ActiveLayout.Key.MemberType);
            var shearLayouts = layoutManager.ShearLayoutData.Layouts;

            foreach (var layout in shearLayouts.Items.Values)
            {
                foreach (var preparedStirrup in layout.Stirrups.Items.Values)
                {
                    preparedStirrup.Angle = stirrupEmd.Angle;
                    preparedStirrup.Spacing = stirrupEmd.Spacing;
                    preparedStirrup.Mandrel = stirrupEmd.Mandrel;
                    preparedStirrup.StirrupsDiameter = stirrupEmd.StirrupsDiameter;
                    preparedStirrup.Detailing = stirrupEmd.Detailing;
                    preparedStirrup.Material = matName;
                }
            }
        }

        /// <summary>
        /// Used when there is no recognition key: only material names are assigned, first to bars,
        /// then to stirrups.
        /// </summary>
        private void FillOnlyMaterialAllLayouts(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayoutManger layoutManager)
        {
            this.FillOnlyMaterialAllLayoutsLongReinf(emdDir, layoutManager);
            this.FillOnlyMaterialAllLayoutStirrups(emdDir, layoutManager);
        }

        private void FillOnlyMaterialAllLayoutsLongReinf(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayoutManger layoutManager)
        {
            // Returns before any material lookup when there is no longitudinal data or no layouts;
            // the null check must come first because the second test dereferences LongLayoutData.
            if (layoutManager.LongLayoutData == null || layoutManager.LongLayoutData.Layouts.Items.Count == 0)
            {
                return;
            }

            var longLayouts = layoutManager.LongLayoutData.Layouts;
            string matName = this.GetBarMaterialNameFromMemberData(emdDir, layoutManager.ActiveLayout.Key.MemberType);

            foreach (var layout in longLayouts.Items.Values)
            {
                // Layouts with no layers are skipped; the rest get the same material name.
                if (layout.Layers == null || layout.Layers.Items.Count == 0)
                {
                    continue;
                }

                this.FillLayers(matName, layout.Layers.Items.Values);
            }
        }

        /// <summary>
        /// Unlike FillOnlyMaterialStirrups, this path does not check the member type, so eMemberBar
        /// layouts also get a stirrup material.
        /// </summary>
        private void FillOnlyMaterialAllLayoutStirrups(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayoutManger layoutManager)
        {
            if (layoutManager.ShearLayoutData == null || layoutManager.ShearLayoutData.Layouts.Items.Count == 0)
            {
                return;
            }

            string matName = this.GetStirrupsMaterialNameFromMemberData(emdDir, layoutManager.ActiveLayout.Key.MemberType);
            this.FillStirrupsMaterialAllLayouts(layoutManager, matName);
        }

        private void FillStirrupsMaterialAllLayouts(IXEP_ReinforcementLayoutManger layoutManager, string materialName)
        {
            var shearLayouts = layoutManager.ShearLayoutData.Layouts;

            foreach (var layout in shearLayouts.Items.Values)
            {
                if (layout.Stirrups == null || layout.Stirrups.Items.Count == 0)
                {
                    continue;
                }

                this.FillStirrups(materialName, layout.Stirrups.Items.Values);
            }
        }

        /// <summary>
        /// After CreateMatches, each matched pair copies diameter, bar count, layer distance,
        /// detailing and material from the recognized layer (Item2) onto the layout layer (Item1);
        /// layout layers without a match keep their values.
        /// </summary>
        private void FillLongReinfProperties(
            IXEP_EmdDirectory emdDir,
            IXEP_ReinforcementLayout activelayout,
            IXEP_LongitudinalLayoutData longReinfEmd)
        {
            this.m_layersMatcher.CreateMatches(activelayout.LongData4Layout.Layers, longReinfEmd.Layers);

            foreach (XEP_SMatchedKey key in this.m_layersMatcher.Keys)
            {
                var layers = this.m_layersMatcher[key];
                layers.Item1.BarDiameter = layers.Item2.BarDiameter;
                layers.Item1.NumberOfBars = layers.Item2.NumberOfBars;
                layers.Item1.LayerDistance = layers.Item2.LayerDistance;
                layers.Item1.Detailing = layers.Item2.Detailing;
                // The recognized material may be an ID or a name; the material file turns it into
                // a material name.
                layers.Item1.Material = emdDir.MaterialEmdFile.GetMaterialName4MaterialIDOrName(layers.Item2.Material);
            }
        }

        /// <summary>
        /// The first recognized stirrup is copied onto every stirrup of the active layout, branch
        /// distance and uniform spacing included; an empty collection changes nothing.
        /// </summary>
        private void FillShearReinfProperties(
            IXEP_EmdDirectory emdDir,
            IXEP_ReinforcementLayout activelayout,
            IXEP_StirrupsData shearEmd)
        {
            if (shearEmd.Items.Count == 0)
            {
                return;
            }

            var stiEmd = shearEmd.Items.First().Value;
            var prepStirrups = activelayout.ShearData4Layout.Stirrups.Items.Values;

            foreach (var sti in prepStirrups)
            {
                sti.BranchDistance = stiEmd.BranchDistance;
                sti.StirrupsDiameter = stiEmd.StirrupsDiameter;
                sti.Mandrel = stiEmd.Mandrel;
                sti.Spacing = stiEmd.Spacing;
                sti.Angle = stiEmd.Angle;
                sti.Detailing = stiEmd.Detailing;
                sti.IsUniformSpacing = stiEmd.IsUniformSpacing;
                // As with layers, the stirrup material is resolved from an ID or name to a
                // material name.
                sti.Material = emdDir.MaterialEmdFile.GetMaterialName4MaterialIDOrName(stiEmd.Material);
            }
        }

        /// <summary>
        /// Bars are filled before stirrups, and both write into the newly resolved positions
        /// object, which replaces any earlier one.
        /// </summary>
        private void FillPositions(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayout activeLayout)
        {
            activeLayout.ReinfPositions = this.m_resLayoutReinfPositions.Resolve();
            this.FillBarsPositions(emdDir, activeLayout);
            this.FillStirrupsPositions(emdDir, activeLayout);
            XEP_Exceptions.CheckNull<ArgumentException>(
                $"{ResTrans.Language.REINF_POSITION_IN_ACTIVE_LAYOUT_ARE_NOT_SET}",
                activeLayout.ReinfPositions);
        }

        /// <summary>
        /// All bars (GetBars with -1) go into one group; for example bars at (0,0), (1,0) and (1,1)
        /// give a single list of three points, and no bars give one empty list.
        /// </summary>
        private void FillBarsPositions(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayout activelayout)
        {
            var barpos = new List<List<Point>>();
            var subpos = new List<Point>();

            List<IXEP_BarIO> barsEmd = emdDir.ReinforcementFile.GetBars(-1);
            foreach (var bar in barsEmd)
            {
                subpos.Add(new Point(bar.X, bar.Y));
            }

            barpos.Add(subpos);
            activelayout.ReinfPositions.BarsPositions.CreateFrom(barpos);
        }

        /// <summary>
        /// Each stirrup shape becomes its own point list, copied point by point, so later changes
        /// to these lists do not touch the shapes of the stirrup zone.
        /// </summary>
        private void FillStirrupsPositions(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayout activelayout)
        {
            var stirrupsPositions = new List<List<Point>>();
            IXEP_StirrupZoneIO stirrupZone = emdDir.ReinforcementFile.GetStirrupZoneIO();

            foreach (List<Point> shape in stirrupZone.Shapes)
            {
                var stirrup = new List<Point>();
                foreach (Point point in shape)
                {
                    stirrup.Add(point);
                }

                stirrupsPositions.Add(stirrup);
            }

            // Existing stirrup items are cleared first so branches from an earlier fill are not
            // kept next to the new ones.
            activelayout.ReinfPositions.StirrupsPositions.Items.Clear();
            activelayout.ReinfPositions.StirrupsPositions.PrepareBranchesFromPoints(0, stirrupsPositions);
        }

        /// <summary>
        /// The member type is turned into its EMD string to look up the longitudinal material
        /// reference; a null or empty reference falls back to the base "eRsteel" material, and the
        /// result is resolved to a material name.
        /// </summary>
        private string GetBarMaterialNameFromMemberData(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType)
        {
            string emdMemberType = XEP_RecognizeHelper.GetMemberTypeEmdString(memberType);
            string materialID = emdDir.MemberDataFromSetupFile.GetLongitudinalMaterialRef(emdMemberType);

            if (string.IsNullOrEmpty(materialID))
            {
                materialID = emdDir.MaterialEmdFile.GetBaseMaterial("eRsteel");
            }

            return emdDir.MaterialEmdFile.GetMaterialName4MaterialIDOrName(materialID);
        }

        /// <summary>
        /// Same lookup as for bars, but with the stirrup material reference of the member data.
        /// </summary>
        private string GetStirrupsMaterialNameFromMemberData(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType)
        {
            string emdMemberType = XEP_RecognizeHelper.GetMemberTypeEmdString(memberType);
            string materialID = emdDir.MemberDataFromSetupFile.GetStirrupsMaterialRef(emdMemberType);

            if (string.IsNullOrEmpty(materialID))
            {
                materialID = emdDir.MaterialEmdFile.GetBaseMaterial("eRsteel");
            }

            return emdDir.MaterialEmdFile.GetMaterialName4MaterialIDOrName(materialID);
        }

        /// <summary>
        /// True when the reinforcement file has at least one stirrup shape or at least one bar;
        /// stirrups are checked first.
        /// </summary>
        private bool AnyReinforcementInCss(IXEP_EmdDirectory emdDir)
        {
            return this.ExistStirrups(emdDir) || this.ExistBars(emdDir);
        }

        private bool ExistStirrups(IXEP_EmdDirectory emdDir)
        {
            IXEP_StirrupZoneIO stirZoneData = emdDir.ReinforcementFile.GetStirrupZoneIO();
            return stirZoneData.Shapes.Count != 0;
        }

        private bool ExistBars(IXEP_EmdDirectory emdDir)
        {
            List<IXEP_BarIO> barsData = emdDir.ReinforcementFile.GetBars(-1);
            return barsData.Count != 0;
        }

        /// <summary>
        /// Assigns member-data material names to the active layout only, bars first and stirrups
        /// second, without touching other properties.
        /// </summary>
        private void FillOnlyMaterial(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayout activeLayout)
        {
            this.FillOnlyMaterialLongReinf(emdDir, activeLayout);
            this.FillOnlyMaterialStirrups(emdDir, activeLayout);
        }

        private void FillOnlyMaterialLongReinf(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayout activeLayout)
        {
            // A missing longitudinal data object or one with no layers leaves the layout unchanged
            // and skips the material lookup.
            if (activeLayout.LongData4Layout == null || activeLayout.LongData4Layout.Layers.Items.Count() == 0)
            {
                return;
            }

            string matName = this.GetBarMaterialNameFromMemberData(emdDir, activeLayout.Key.MemberType);
            this.FillLayers(matName, activeLayout.LongData4Layout.Layers.Items.Values);
        }

        private void FillLayers(string matName, ICollection<ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf.IXEP_LayerData> layers)
        {
            foreach (var long4Layout in layers)
            {
                long4Layout.Material = matName;
            }
        }

        private void FillOnlyMaterialStirrups(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayout activeLayout)
        {
            // Returns when there is no shear data or no stirrups, before the member type is
            // checked.
            if (activeLayout.ShearData4Layout == null || activeLayout.ShearData4Layout.Stirrups.Items.Count == 0)
            {
                return;
            }

            // For eMemberBar no stirrup material is assigned to the active layout.
            if (!this.IsStirrupMaterialAvailableInCmd(activeLayout.Key.MemberType))
            {
                return;
            }

            string matName = this.GetStirrupsMaterialNameFromMemberData(emdDir, activeLayout.Key.MemberType);
            this.FillStirrups(matName, activeLayout.ShearData4Layout.Stirrups.Items.Values);
        }

        private void FillStirrups(string matName, ICollection<ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf.IXEP_StirrupData> stirrups)
        {
            foreach (var shear4Layout in stirrups)
            {
                shear4Layout.Material = matName;
            }
        }

        /// <summary>
        /// Only eMemberBar returns false; every other member type returns true.
        /// </summary>
        private bool IsStirrupMaterialAvailableInCmd(XEP_eMemberType memberType)
        {
            switch (memberType)
            {
                case XEP_eMemberType.eMemberBar:
                    return false;
                default:
                    return true;
            }
        }
    }
}
