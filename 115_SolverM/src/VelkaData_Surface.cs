/*
 * Models the kinds of surface read from the structure XML and gives callers one entry point for
 * their subsoil, section, eccentricity and weight data. The base Surface methods test the runtime
 * type and forward to the matching subclass, give a fixed answer for section and discontinuity
 * surfaces, and throw for types they do not list. Constructors resolve section and subsoil ids
 * through the shared VelkaData and record the surface id in that subsoil's registry entry, and
 * DeactivateSubsoil later removes the id before it drops the reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    /// <summary>
    /// Class representing the structure data, loaded from a file *.xml.
    /// </summary>
    public partial class VelkaData
    {
        public partial class Surface
        {
            /// <summary>
            /// Face orientation read from the XML face_alignment attribute; standard and duplicated
            /// surfaces keep it null when the attribute is absent.
            /// </summary>
            public enum e_alignment
            {
                plus_z,
                minus_z
            }

            /// <summary>
            /// Deactivates any subsoil (actualy removes any subsoil) and removes its link as well (surfaces/soil_surface_links.xml)
            /// </summary>
            /// <exception cref="Exception"> </exception>
            public virtual void DeactivateSubsoil()
            {
                // A virtual call on a type that overrides this method lands in the override, so
                // this body runs only for types without one: section and discontinuity surfaces do
                // nothing and unlisted types throw. The casts still dispatch virtually, so they
                // reach the subclass override.
                if (this is VelkaData.Surface_standard) { ((Surface_standard)this).DeactivateSubsoil(); }
                else if (this is VelkaData.Surface_modelling) { ((Surface_modelling)this).DeactivateSubsoil(); }
                else if ((this is VelkaData.SectionSurface) || (this is VelkaData.DiscontinuitySurface)) { return; }
                else if (this is VelkaData.DuplicatedSurface) { ((VelkaData.DuplicatedSurface)this).DeactivateSubsoil(); }
                else { throw new Exception("Unknown surface type \"" + GetType()?.ToString() + "\" in surface id = \"" + id + "\"."); }
            }
            /// <summary>
            /// Returns whether this surface can have a masonry
            /// </summary>
            /// <exception cref="Exception"> </exception>
            public virtual bool IsMaso()
            {
                bool ret = false;
                // Only a standard surface whose nonlinearity is masonry answers true; modelling,
                // section, discontinuity, duplicated and support-column surfaces answer false, and
                // other types throw.
                if (this is VelkaData.Surface_standard) { ret = ((VelkaData.Surface_standard)this).nonlinearity == VelkaData.Surface_standard.e_nonlinearity.masonry; }
                else if ((this is VelkaData.Surface_modelling) || (this is VelkaData.SectionSurface) ||
                   (this is VelkaData.DiscontinuitySurface) || (this is VelkaData.DuplicatedSurface) || (this is VelkaData.Surface_support_column)) { ret = false; }
                else { throw new Exception("Unknown surface type \"" + GetType()?.ToString() + "\" in surface id = \"" + id + "\"."); }
                return ret;
            }
            /// <summary>
            /// Returns a class that defines an soil type from which the surface is supported.
            /// </summary>
            /// <exception cref="Exception"> </exception>
            public virtual SurfaceSubsoil GetSubsoil()
            {
                SurfaceSubsoil ret = null;
                // The subclass GetSubsoil methods are declared virtual rather than override, so
                // they hide this one, and the cast to the subclass type is what selects them.
                // Section and discontinuity surfaces carry no subsoil and yield null.
                if (this is VelkaData.Surface_standard) { ret = ((Surface_standard)this).GetSubsoil(); }
                else if (this is VelkaData.Surface_modelling) { ret = ((Surface_modelling)this).GetSubsoil(); }
                else if ((this is VelkaData.SectionSurface) || (this is VelkaData.DiscontinuitySurface)) { return null; }
                else if (this is VelkaData.DuplicatedSurface) { ret = ((VelkaData.DuplicatedSurface)this).GetSubsoil(); }
                else if (this is VelkaData.Surface_support_column) { ret = ((VelkaData.Surface_support_column)this).GetSubsoil(); }
                else { throw new Exception("Unknown surface type \"" + GetType()?.ToString() + "\" in surface id = \"" + id + "\"."); }
                return ret;
            }
            /// <summary>
            /// Sets subsoil
            /// </summary>
            /// <exception cref="Exception"> </exception>
            public virtual void SetSubsoil(SurfaceSubsoil sub)
            {
                // The subclass setters only replace the reference and leave the subsoil's surfaces
                // list untouched, unlike the constructors and DeactivateSubsoil.
                if (this is VelkaData.Surface_standard) { ((Surface_standard)this).SetSubsoil(sub); }
                else if (this is VelkaData.Surface_modelling) { ((Surface_modelling)this).SetSubsoil(sub); }
                else if ((this is VelkaData.SectionSurface) || (this is VelkaData.DiscontinuitySurface)) { return; }
                else if (this is VelkaData.DuplicatedSurface) { ((VelkaData.DuplicatedSurface)this).SetSubsoil(sub); }
                else if (this is VelkaData.Surface_support_column) { ((VelkaData.Surface_support_column)this).SetSubsoil(sub); }
                else { throw new Exception("Unknown surface type \"" + GetType()?.ToString() + "\" in surface id = \"" + id + "\"."); }
            }
            /// <summary>
            /// Sets section
            /// </summary>
            /// <exception cref="Exception"> </exception>
            public virtual void SetSection(SurfaceSection sec, bool apply_on_parts, int? specific_part = null)
            {
                // For a standard surface, specific_part picks the target. Null or below 1 replaces
                // the whole-surface section and, with apply_on_parts, every part as well. A
                // positive value leaves the surface section alone and changes only the part with
                // that id. Example: specific_part = 3 with parts of ids 1, 3 and 7 sets only the
                // second part to sec.id; with no id 3, nothing changes.
                if (this is VelkaData.Surface_standard)
                {
                    if ((specific_part == null) || (specific_part < 1)) 
                    { 
                        ((Surface_standard)this).SetSection(sec); 
                    }
                    // Parts store only the section id, not the section object. When parts is null,
                    // the null-conditional Count makes the comparison false and the block is
                    // skipped.
                    if(apply_on_parts && ((Surface_standard)this).parts?.Count > 0)
                    {
                        if((specific_part == null) || (specific_part < 1))
                        {
                            for (int i = 0; i < ((Surface_standard)this).parts.Count; i++)
                            {
                                ((Surface_standard)this).parts[i].SetSection(sec.id);
                            }
                        }
                        else
                        {
                            int index = ((Surface_standard)this).parts.FindIndex(x => x.id == specific_part);
                            if (index > -1) 
                            { 
                                ((Surface_standard)this).parts[index].SetSection(sec.id);
                            }
                        }
                    }
                    
                }
                else if ((this is VelkaData.Surface_modelling) || (this is VelkaData.SectionSurface) || (this is VelkaData.DiscontinuitySurface)) 
                { 
                    // Modelling, section and discontinuity surfaces ignore the call. A duplicated
                    // surface takes the section without any part handling, and any other type,
                    // support columns included, throws.
                    return; 
                }
                else if (this is VelkaData.DuplicatedSurface) 
                { 
                    ((VelkaData.DuplicatedSurface)this).SetSection(sec); 
                }
                else 
                { 
                    throw new Exception("Unknown surface type \"" + GetType()?.ToString() + "\" in surface id = \"" + id + "\"."); 
                }
            }
            /// <summary>
            /// Returns whether this surface may have subsoil.
            /// </summary>
            /// <exception cref="Exception"> </exception>
            public virtual bool MayHaveSubsoil()
            {
                bool ret = false;
                // True for every type that has a subsoil field; section and discontinuity surfaces
                // answer false, and unlisted types throw.
                if (this is VelkaData.Surface_standard) { ret = true; }
                else if (this is VelkaData.Surface_modelling) { ret = true; }
                else if ((this is VelkaData.SectionSurface) || (this is VelkaData.DiscontinuitySurface)) { return ret = false; }
                else if (this is VelkaData.DuplicatedSurface) { ret = true; }
                else if (this is VelkaData.Surface_support_column) { ret = true; }
                else { throw new Exception("Unknown surface type \"" + GetType()?.ToString() + "\" in surface id = \"" + id + "\"."); }
                return ret;
            }
            /// <summary>
            /// The base class and standard surfaces both return an empty string.
            /// </summary>
            public virtual string GetStringForMesh() { return ""; }
            public virtual double GetSurfaceSpecWeight(int elem_id, Materials mat, ElementsSpecialChar ESC)
            {
                // Only standard surfaces produce a weight, and every other type returns 0. Each
                // material is resolved through Material.TakeMaterial for this element using the
                // water state from ESC, which is passed to it by reference.
                double ret = 0;
                Surface_standard SS = this as Surface_standard;
                if (SS != null)
                {
                    if(SS.section is SurfaceSection_laminated)
                    {
                        // A laminated section yields a thickness-weighted mean over its active
                        // layers. Example: layers 0.1 thick of weight 25 and 0.2 thick of weight 5
                        // give (2.5 + 1.0) / 0.3 ≈ 11.67. If every layer is deactivated, both sums
                        // stay 0 and the double division returns NaN.
                        double total_thickness = 0, total_weight = 0;
                        SurfaceSection_laminated smtc = (SurfaceSection_laminated)SS.section;
                        for (int i = 0; i < smtc.layers.Count; i++)
                        {
                            if (smtc.IsLayerDeactivation(i)) { continue; }  // if the layer is deactivated, skip this iteration
                            Material Mat = Material.TakeMaterial(2, elem_id, SS.section.GetMaterial(mat, i), mat, ref ESC, ESC.surface_temperature_water);
                            total_weight += smtc.layers[i].thickness * Mat.GetSpecificWeight(false, ElementsSpecialChar.GetWater(elem_id, ESC.surface_temperature_water));
                            total_thickness += smtc.layers[i].thickness;
                        }
                        ret = total_weight / total_thickness;
                    }
                    else
                    {
                        // Non-laminated sections ask for layer index 0, which GetMaterial ignores
                        // for those types.
                        ret = Material.TakeMaterial(2, elem_id, SS.section.GetMaterial(mat, 0), mat, ref ESC, ESC.surface_temperature_water).GetSpecificWeight(false, ElementsSpecialChar.GetWater(elem_id, ESC.surface_temperature_water));
                    }
                }
                return ret;
            }
            public void SetIx(int ix) { this.ix = ix; }
            public virtual int GetSurfaceSectionId(int elem_id = 0)
            {
                // Standard gives its section id and modelling gives 0. A support column looks
                // elem_id up in elem_list and gives 0 when elem_id is not positive or not found. A
                // duplicated surface gives 0 without a section, and any other type also gives 0
                // instead of throwing.
                int ret = 0;
                if(this is Surface_standard) { ret = ((Surface_standard)this).section.id; }
                else if (this is Surface_modelling) { }
                else if (this is Surface_support_column) { if(elem_id > 0) ((Surface_support_column)this).elem_list.TryGetValue(elem_id, out ret); }
                else if(this is DuplicatedSurface) { if (((DuplicatedSurface)this).section != null) ret = ((DuplicatedSurface)this).section.id; }
                return ret;
            }
        }
        [Serializable]
        public class Surface_standard : Surface
        {
            public SurfaceSection section { get; private set; }
            /// <summary>
            /// Element-level parts built by ConvertSectionPart; the value stays null, never an
            /// empty list, when the XML gives no elements.
            /// </summary>
            public List<FiniteElementData.FiniteElementData2dCenter> parts { get; private set; } = null;
            public SurfaceSubsoil subsoil { get; private set; } = null;
            /// <summary>
            /// Eccentricity from the XML, null when unspecified; callers read it through GetEcc,
            /// which adds the partial-deactivation shift.
            /// </summary>
            double? ecc = null;
            public e_alignment? alignment { get; private set; } = null;
            public e_nonlinearity nonlinearity { get; private set; } = e_nonlinearity.none;
            public enum e_nonlinearity
            {
                none,
                membrane,
                recoc_crack,
                recoc_creep,
                masonry,
                /// <summary>
                /// The only member with an explicit value, -1; the others take the default values 0
                /// to 4.
                /// </summary>
                membrane_act_in_compresion = -1
            }

            public Surface_standard(ref SolverMi.XML.surface_type_standard RS, Surface_geometry surface_geometry, VelkaData VD, int index)
                : base(RS, surface_geometry, index)
            {
                section = VD.sections.GetSurfaceSectionById((int)RS.section);
                if ((RS.part != null) && (RS.part.Length > 0)) { parts = ConvertSectionPart(VD, RS.part); }
                // Variable sections get their nodes and thicknesses sorted using this surface's
                // geometry lines and the section id.
                if (section is SurfaceSection_variable)
                {
                    ((SurfaceSection_variable)section).SortNodesAndthicknessByGeo(surface_geometry.lines, section.id);
                }
                if (RS.subsoilSpecified) { subsoil = VD.supports.GetSurfaceSubsoilById((int)RS.subsoil); }
                if (RS.eccentricitySpecified) { ecc = RS.eccentricity; }
                if (RS.face_alignmentSpecified)
                {
                    alignment = ConvertAlignment(RS.face_alignment);
                }
                // The subsoil registry is indexed by subsoil.id, and this surface id is added to
                // that entry's surfaces list.
                if (subsoil != null) { VD.supports.surface_subsoil[subsoil.id].surfaces.Add((int)RS.id); }
                // The boolean membrane flag sets membrane first; a nonlinearity element handled
                // below, if present, overwrites it.
                if ((RS.membraneSpecified == true) && (RS.membrane == true))
                {
                    nonlinearity = e_nonlinearity.membrane;
                }
                if (RS.nonlinearity != null)
                {
                    //cases must go from derived class to base class
                    switch (RS.nonlinearity)
                    {
                        case SolverMi.XML.surface_nonstiff_membrane RS_nonstiff_membrane:
                            // act_in_compression counts only when it is both specified and true;
                            // otherwise the surface is a plain membrane.
                            nonlinearity = (RS_nonstiff_membrane.act_in_compressionSpecified && RS_nonstiff_membrane.act_in_compression == true) ? 
                                e_nonlinearity.membrane_act_in_compresion : e_nonlinearity.membrane;
                            break;
                        case SolverMi.XML.surface_nonstiff_recoc_crack:
                            nonlinearity = e_nonlinearity.recoc_crack;
                            break;
                        case SolverMi.XML.surface_nonstiff_recoc_creep:
                            nonlinearity = e_nonlinearity.recoc_creep;
                            break;
                        case SolverMi.XML.surface_nonstiff_masonry:
                            nonlinearity = e_nonlinearity.masonry;
                            break;
                        default:
                            // Any other nonlinearity type stops loading, with the surface id in
                            // the message.
                            throw new Exception("Unsupported nonlinearity " + RS.nonlinearity.GetType().ToString() + " on surface: " + RS.id.ToString() + "!");
                    }
                }
            }
            // rigid part of surface
            public Surface_standard(ref SolverMi.XML.surface_type_rigid RS, Surface_geometry surface_geometry, VelkaData VD, int index)
                : base(RS, surface_geometry, index)
            {
                // Rigid surfaces all use one fixed section id and read no parts, alignment or
                // nonlinearity, so nonlinearity stays none.
                section = VD.sections.GetSurfaceSectionById(IntStr.id_rigid_surface_section);
                if (RS.subsoilSpecified) { subsoil = VD.supports.GetSurfaceSubsoilById((int)RS.subsoil); }
                if (RS.eccentricitySpecified) { ecc = RS.eccentricity; }
                if (subsoil != null) { VD.supports.surface_subsoil[subsoil.id].surfaces.Add((int)RS.id); }
            }
            public override void DeactivateSubsoil()
            {
                // The id is removed from the subsoil before the reference is cleared; nulling
                // first would lose the object needed for the removal.
                if (subsoil != null) { subsoil.RemoveSurface(id); }
                subsoil = null;
            }
            /// <summary>
            /// Declared virtual rather than override, so it hides Surface.GetSubsoil; calls through
            /// a Surface reference reach it through the base type test.
            /// </summary>
            public virtual SurfaceSubsoil GetSubsoil() { return subsoil; }
            public virtual void SetSubsoil(SurfaceSubsoil subsoil) { this.subsoil = subsoil; }
            /// <summary>
            /// Replaces only the whole-surface section; parts keep their own section ids.
            /// </summary>
            public virtual void SetSection(SurfaceSection section) { this.section = section; }
            public double? GetEcc()
            {
                double? ret = ecc;
                // With a partial deactivation, the eccentricity shifts by half of upper minus
                // lower, and an unset ecc counts as 0. Example: ecc null, upper 0.3 and lower 0.1
                // give 0.1. The shift is skipped only when without_eccentricities is set and the
                // section is none of uniform, circle or variable.
                if (section?.deactivation?.partial != null)
                {
                    if((!section.deactivation.without_eccentricities) || (section is SurfaceSection_uniform) || (section is SurfaceSection_circle) || (section is SurfaceSection_variable))
                    {
                        ret = (ecc == null ? 0 : ecc.Value) + ((section.deactivation.partial.Value.upper - section.deactivation.partial.Value.lower) * 0.5);
                    }
                }
                return ret;
            }
            public override string GetStringForMesh() { return ""; }
            public void DeactivateNonlinearityTypes()
            {
                // Both membrane variants end as membrane_act_in_compresion, and every other value,
                // none included, becomes none.
                switch(this.nonlinearity)
                {
                    case e_nonlinearity.membrane_act_in_compresion:
                        this.nonlinearity = e_nonlinearity.membrane_act_in_compresion;
                        break;
                    case e_nonlinearity.membrane:
                        this.nonlinearity = e_nonlinearity.membrane_act_in_compresion;
                        break;
                    default:
                        this.nonlinearity = e_nonlinearity.none;
                        break;
                }
            }
            static List<FiniteElementData.FiniteElementData2dCenter> ConvertSectionPart(VelkaData vd, SolverMi.XML.surface_part[] surf_part)
            {
                List<FiniteElementData.FiniteElementData2dCenter> finiteElementDataList = new List<FiniteElementData.FiniteElementData2dCenter>();
                if (surf_part != null)
                {
                    if (surf_part.Length > 0)
                    {
                        // vnitrni_poradi numbers elements consecutively across all parts, not per
                        // part: parts with 2 and 3 elements get indices 0 to 4.
                        int vnitrni_poradi = 0;
                        for (int i = 0; i < surf_part.Length; i++)
                        {
                            if ((surf_part[i].elements != null) && (surf_part[i].elements.Length > 0))
                            {
                                for (int j = 0; j < surf_part[i].elements.Length; j++) {
                                    finiteElementDataList.Add(new FiniteElementData.FiniteElementData2dCenter(surf_part[i].elements[j], vnitrni_poradi++));
                                }
                            }
                            if ((surf_part[i].regions != null) && (surf_part[i].regions.Length > 0))
                            {
                                // Any part with regions aborts the conversion, even after elements
                                // of earlier parts were collected.
                                throw new Exception("Unsupported surface SectionPart definition! Type: " + surf_part[i].regions[0].GetType().ToString());
                            }
                        }
                    }
                }
                // An empty result is returned as null, not as an empty list.
                if (finiteElementDataList.Count > 0)
                    return finiteElementDataList;
                else
                    return null;
            }
        }
        [Serializable]
        public class Surface_modelling : Surface
        {
            /// <summary>
            /// Modelling surfaces carry only a subsoil; with no section, SetSection ignores them
            /// and GetSurfaceSectionId gives 0.
            /// </summary>
            public SurfaceSubsoil subsoil { get; private set; } = null;
            public Surface_modelling(ref SolverMi.XML.surface_type_for_modelling RS, Surface_geometry surface_geometry, VelkaData VD, int index)
                : base(RS, surface_geometry, index)
            {
                if (RS.subsoilSpecified) { subsoil = VD.supports.GetSurfaceSubsoilById((int)RS.subsoil); }
                if (subsoil != null) { VD.supports.surface_subsoil[subsoil.id].surfaces.Add((int)RS.id); }
                geometry.integrated_lines_independent_useGenex = false;  // CS surface is cretaed after loading all points. So USE_GENEX must be changing after all corectiong are done
            }
            public override void DeactivateSubsoil()
            {
                if (subsoil != null) { subsoil.RemoveSurface(id); }
                subsoil = null;
            }
            public virtual SurfaceSubsoil GetSubsoil() { return subsoil; }
            public virtual void SetSubsoil(SurfaceSubsoil subsoil) { this.subsoil = subsoil; }
        }
        [Serializable]
        public class Surface_support_column : Surface
        {
            public int node { get; private set; }
            public SurfaceSubsoil subsoil { get; private set; }
            public NodalSupport nodal_support { get; private set; }
            public List<int> org_surface_ids { get; private set; } = new List<int>();  // list of orginal IDs of surfaces which are bounded to this node
            /// <summary>
            /// GetSurfaceSectionId reads this as element id to section id; it starts empty.
            /// </summary>
            public Dictionary<int, int> elem_list { get; private set; } = new Dictionary<int, int>();
            // Over level design support node
            public Surface_support_column(int id, int index, int node, NodalSupport nodal_sup, SurfaceSubsoil subsoil, ref VelkaData VD)
                : base(id, index) {
                // Built from ids and objects the caller has already resolved, not from XML; the
                // subsoil back-link is recorded as in the other constructors.
                this.node = node;
                this.nodal_support = nodal_sup;
                this.subsoil = subsoil;
                if (this.subsoil != null) { VD.supports.surface_subsoil[subsoil.id].surfaces.Add(id); }
            }
            public override void DeactivateSubsoil()
            {
                if (subsoil != null) { subsoil.RemoveSurface(id); }
                subsoil = null;
            }
            public virtual SurfaceSubsoil GetSubsoil() { return subsoil; }
            public virtual void SetSubsoil(SurfaceSubsoil subsoil) { this.subsoil = subsoil; }
            /// <summary>
            /// Null arguments are ignored, keeping the previous list or dictionary; non-null ones
            /// are stored by reference.
            /// </summary>
            public void SetOrgSurfaceIds(List<int> org_surface_ids) { if (org_surface_ids != null) { this.org_surface_ids = org_surface_ids; } }
            public void SetOrgElemSection(Dictionary<int, int> elem_list) { if (elem_list != null) { this.elem_list = elem_list; } }
        }
        [Serializable]
        public class SectionSurface : Surface
        {
            /// <summary>
            /// False unless the XML specifies drying.
            /// </summary>
            public bool drying { get; private set; } = false;
            public SectionSurface(ref SolverMi.XML.surface_member_section RS, Lines lines, Openings openings, int index)
                : base(RS, new Surface_geometry(RS, lines, openings), index)
            {
                if (RS.dryingSpecified) { drying = RS.drying; }
            }
        }
        [Serializable]
        public class DiscontinuitySurface : Surface
        {
            /// <summary>
            /// Geometry comes from the lines of the given discontinuity. The type holds no state of
            /// its own, and the base methods ignore subsoil and section calls for it.
            /// </summary>
            public DiscontinuitySurface(ref SolverMi.XML.surface_discontinuity RS, ref VelkaData VD, Discontinuity VDSG, int index)
                : base(RS, new Surface_geometry(RS, VDSG.lines), index) 
            {
            }
        }
        [Serializable]
        public class DuplicatedSurface : Surface
        {
            /// <summary>
            /// Optional: it stays null when the XML omits a section, and GetSurfaceSectionId then
            /// gives 0.
            /// </summary>
            public SurfaceSection section { get; private set; }
            public SurfaceSubsoil subsoil { get; private set; }
            /// <summary>
            /// Id of the surface this one duplicates, taken from the XML original attribute.
            /// </summary>
            public int originalId { get; private set; }
            double? ecc = null;
            public e_alignment? alignment { get; private set; } = null;
            public DuplicatedSurface(ref SolverMi.XML.surface_type_duplicate RS, Surface_geometry surface_geometry, VelkaData VD, int index)
                : base(RS, surface_geometry, index)
            {
                this.originalId = (int)RS.original;
                if (RS.sectionSpecified) {
                    section = VD.sections.GetSurfaceSectionById((int)RS.section);
                    if (section is SurfaceSection_variable)
                    {
                        ((SurfaceSection_variable)section).SortNodesAndthicknessByGeo(surface_geometry.lines, section.id);
                    }
                }
                if (RS.subsoilSpecified) { subsoil = VD.supports.GetSurfaceSubsoilById((int)RS.subsoil); }
                if (subsoil != null) { VD.supports.surface_subsoil[subsoil.id].surfaces.Add((int)RS.id); }
                if (RS.eccentricitySpecified) { ecc = RS.eccentricity; }
                if (RS.face_alignmentSpecified)
                {
                    alignment = ConvertAlignment(RS.face_alignment);
                }
            }
            public override void DeactivateSubsoil()
            {
                if (subsoil != null) { subsoil.RemoveSurface(id); }
                subsoil = null;
            }
            public virtual SurfaceSubsoil GetSubsoil() { return subsoil; }
            public virtual void SetSubsoil(SurfaceSubsoil subsoil) { this.subsoil = subsoil; }
            public virtual void SetSection(SurfaceSection section) { this.section = section; }
            public double? GetEcc()
            {
                double? ret = ecc;
                if (section?.deactivation?.partial != null)
                {
                    // With a partial deactivation the shift is applied unconditionally, as half of
                    // lower minus upper. Example: ecc 0.05, lower 0.1 and upper 0.3 give 0.05 -
                    // 0.1 = -0.05.
                    ret = (ecc == null ? 0 : ecc.Value) + ((section.deactivation.partial.Value.lower - section.deactivation.partial.Value.upper) * 0.5);
                }
                return ret;
            }
        }
    }
}
