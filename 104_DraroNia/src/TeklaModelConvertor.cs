/*
 * Builds parts in an open Tekla model from a project that has already been parsed.
 * importDataToTekla renames the model and commits, loads the material map into m_materials,
 * resolves named cross-sections against the cross-section map, then walks the beams and commits
 * again. For each beam, importBeams looks up a haunch by beam name. A straight I-type beam with a
 * haunch is split into prismatic and tapered pieces (convertHaunchedBeam, convertHaunchPartBeam,
 * convertHauchCssString); other beams go to convertNormalBeam, which picks a builder by
 * cross-section type. The builders share m_materials for material lookup and read Program.manager
 * for the model type, which decides whether the cadRafterPurilingOffset values are added to
 * eccentricity. Insert, Modify and commit failures are logged and reported rather than thrown; map
 * parsing errors and DBCCond contract checks do stop the import.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using WELBENEX.Helpers;
using WELBENEX.Tools;
using WELBENEX.Tools.DBC;

namespace DraroNia
{
    /// <summary>
    /// This class is wrapper for converting classes: project data to tekla model.
    /// </summary>
    class TeklaModelConvertor
    {
        /// <summary>
        /// Fallback profile string. convertCssToTekla returns it for geometry types it has no
        /// branch for, and convertHauchCssString returns it when the haunch flange width differs
        /// from the section's or the section type is neither I_Profile nor Tapered_I_Profile. The
        /// warnings in importCrossSection quote the same text, so the string and those messages
        /// should change together.
        /// </summary>
        private static readonly string DEFAULT_TEKLA_CSS = "10*10";
        
        /// <summary>
        /// Model given to the constructor. It is used only to read ModelInfo for the rename and to
        /// call CommitChanges; parts are created through each part object's own Insert or Modify,
        /// not through this field.
        /// </summary>
        private readonly Model m_model;
        /// <summary>
        /// Map entries that matched a project material, filled by importMaterials and read by every
        /// beam builder through MaterialPredicate.findByEsa. It is null until importMaterials has
        /// run, so no builder may be called before it. Two project materials with the same
        /// esaMaterial value add the same map entry twice, which does no harm because builders take
        /// the first match.
        /// </summary>
        private List<WELBENEX.Mapping.MaterialMapImpl> m_materials;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_model">Opened tekla model.</param>
        public TeklaModelConvertor(Model _model)
        {
            // The model is stored as given; nothing about it is checked at construction, so any
            // problem with it shows up only when importDataToTekla first calls GetInfo or
            // CommitChanges.
            m_model = _model;
        }

        /// <summary>
        /// Import whole project to tekla project.
        /// </summary>
        /// <param name="_project">project data</param>
        public void importDataToTekla(WELBENEX.Structure.ProjectInfo _project)
        {
            // DBCCond contract check; a null project stops the import before the model is read or
            // changed.
            DBCCond.Require(_project != null,"Project must exist");

            // The model name is committed on its own before any part exists, so a failed commit
            // here is only logged and the import goes on to materials, cross-sections and beams.
            importProjectData(_project);
            if (!m_model.CommitChanges())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't commit project data");
            }

            // Materials must be loaded before importBeams because every builder searches
            // m_materials. A MapParserException from the material map propagates out of this
            // method, so no cross-section mapping and no beams follow it.
            importMaterials(_project);

            // Cross-section mapping runs before beams so that convertCssToTekla finds the
            // TeklaCrossSection stored on each named section by importCrossSection.
            importCrossSection(_project);

            // Every part is inserted one by one during this call and committed together
            // afterwards; a failed commit is logged and the method returns normally.
            importBeams(_project);
            if (!m_model.CommitChanges())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't commit beams");
            }
        }

        /// <summary>
        /// Import basic project data.
        /// </summary>
        /// <param name="_project">Input project data.</param>
        private void importProjectData(WELBENEX.Structure.ProjectInfo _project)
        {
            // Only ModelName on the returned ModelInfo is set here; importDataToTekla calls
            // CommitChanges right after this method returns.
            ModelInfo modinfo = m_model.GetInfo();
            modinfo.ModelName = _project.project;
        }

        /// <summary>
        /// Import materials to tekla.
        /// </summary>
        /// <param name="_project">Input project data.</param>
        private void importMaterials(WELBENEX.Structure.ProjectInfo _project)
        {
            // Both checks are needed and their order matters: the null check guards the Length
            // read in the next line, so a null name fails with its own contract message instead of
            // a NullReferenceException.
            DBCCond.Require(Program.manager.materialMapFileName != null, "Material map file name must set");
            DBCCond.Require((Program.manager.materialMapFileName.Length > 0), "Material map file name must set");

            try
            {
                // The parser is built from the map file named in Program.manager; a
                // MapParserException raised while constructing it or while reading the container
                // is caught below.
                WELBENEX.Mapping.TeklaMapParser mp = new WELBENEX.Mapping.TeklaMapParser(Program.manager.materialMapFileName);
                List<WELBENEX.Mapping.MaterialMapImpl> materialsLst = mp.readMtrlContainer();

                // The parser must return a list, though it may be empty; an empty list simply
                // makes every lookup in the loop miss and report a warning.
                DBCCond.Invariant(materialsLst != null, "Materials map is incorrected loaded.");

                // A fresh list is made on each call, so running importMaterials again replaces the
                // earlier result instead of appending to it.
                m_materials = new List<WELBENEX.Mapping.MaterialMapImpl>();
                // Project materials are matched by their esaMaterial value; material.name appears
                // only in the warning texts for a miss.
                foreach (WELBENEX.Structure.Material material in _project.mapMaterials)
                {
                    // List.Find takes a one-argument predicate, so the value to match is carried
                    // in a MaterialPredicate instance; every builder repeats this pattern when it
                    // looks up a beam's material.
                    MaterialPredicate handler = new MaterialPredicate();
                    handler.esaMaterialName = material.esaMaterial;
                    // Find returns the first entry that findByEsa accepts, or null. The as-cast
                    // also gives null when that entry is not a TeklaMaterialMap, and that case
                    // takes the warning branch like a plain miss.
                    WELBENEX.Mapping.TeklaMaterialMap mat = materialsLst.Find(handler.findByEsa)
                        as WELBENEX.Mapping.TeklaMaterialMap;
                    if (mat != null)
                    {
                        // Only matched entries are stored, so m_materials holds no placeholder for
                        // missing materials and a later lookup for them misses again.
                        m_materials.Add(mat);
                        WELBENEX.Tools.Logger.Report.Info(1u, "{0} ---> {1}", new object[] { mat.esaMaterial, mat.teklaName });
                    }
                    else
                    {
                        // A missing material is only warned about, once in the log and once in the
                        // report; beams with that material keep whatever material string a new
                        // Tekla part starts with.
                        WELBENEX.Tools.Logger.LogDefs.logger.Warn("Material "+ material.name + " is not found using default");
                        WELBENEX.Tools.Logger.Report.Warn(1u, "Material {0} is missing in mapping database. It was replaced by default.", new object[] { material.name });
                    }
                }
            }
            catch (WELBENEX.Mapping.MapParserException ex)
            {
                // The failure is logged and the exception rethrown, which leaves importDataToTekla
                // before cross-sections and beams are touched.
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Exception while load tekla materials map file");
                throw ex;
            }
        }

        /// <summary>
        /// Import cross sections to tekla.
        /// </summary>
        /// <param name="_project">Input project data.</param>
        private void importCrossSection(WELBENEX.Structure.ProjectInfo _project)
        {
            // cssMapFileName must not be null, because its Length is read directly. An empty name
            // skips mapping entirely, and every named section then reaches convertCssToTekla
            // without a TeklaCrossSection and falls back to the default string.
            if (Program.manager.cssMapFileName.Length > 0)
            {
                // Parses the cross-section map; unlike importMaterials there is no catch here, so
                // a parser exception propagates to importDataToTekla and on to its caller.
                WELBENEX.Mapping.TeklaMapParser mp = new WELBENEX.Mapping.TeklaMapParser(Program.manager.cssMapFileName);

                List<WELBENEX.Mapping.CrossSectionMapImpl> csses = mp.readCssContainer();
                // A null parse result stops the import through the DBCCond contract check.
                DBCCond.Require(csses != null, "Css can't parsed.");

                foreach (WELBENEX.Structure.CrossSection css in _project.crossSections)
                {
                    // Only sections given by name that already carry a crossSectionMap object are
                    // looked up; sections defined by geometry keep their parameters for
                    // convertCssToTekla.
                    if (css.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Name
                        && css.crossSectionMap != null)
                    {
                        // CssMapPredicate receives the whole CrossSection, so esaCssTekla can
                        // compare against whatever fields of it that predicate reads.
                        CssMapPredicate handler = new CssMapPredicate();
                        handler.esaCss = css;

                        // First map entry accepted by esaCssTekla, or null; the as-cast also
                        // yields null for entries that are not TeklaCrossSection objects.
                        WELBENEX.Mapping.TeklaCrossSection teklaMap = csses.Find(handler.esaCssTekla)
                            as WELBENEX.Mapping.TeklaCrossSection;
                        if (teklaMap != null)
                        {
                            // The result is stored on the section itself, shared by every beam
                            // that references it, and convertCssToTekla later reads teklaName from
                            // it through its is-TeklaCrossSection test.
                            css.crossSectionMap = teklaMap;
                            WELBENEX.Tools.Logger.Report.Info(1u, "{0} ---> {1}", new object[] { css.name, teklaMap.teklaName });
                        }
                        else
                        {
                            // On a miss crossSectionMap keeps its previous object; the builders
                            // then decide the actual profile, so the report text is only a notice.
                            WELBENEX.Tools.Logger.Report.Warn(1u, "Cross-section {0} is missing in mapping database. It was replaced by 10*10.", new object[] { css.name });
                        }
                    }
                    else if (!isSupportedGeomCssType(css.cssType))
                    {
                        WELBENEX.Tools.Logger.Report.Warn(1u, "Cross-section {0} is missing in mapping database. It was replaced by 10*10.", new object[] { css.name });
                    }
                }
            }
            else WELBENEX.Tools.Logger.LogDefs.logger.Info("CrossSection map file is not set");
        }

        /// <summary>
        /// Import beams to tekla.
        /// </summary>
        /// <param name="_project">Input project data.</param>
        private void importBeams(WELBENEX.Structure.ProjectInfo _project)
        {
            // Beams are handled in project order and each is inserted as soon as it is built;
            // nothing is committed until control returns to importDataToTekla.
            foreach (WELBENEX.Structure.Beam beam in _project.beams)
            {
                // Linear search by beam name; the first haunch whose beam name matches is used, so
                // two beams sharing a name also share a haunch.
                WELBENEX.Structure.AddData.Haunch haunch = getHaunchForBeam(_project, beam);

                if (haunch != null)
                {
                    // The haunch's own cross-section type decides whether splitting is tried. For
                    // any other haunch type the warning quotes the beam's cross-section name and
                    // the beam is built in one piece through convertNormalBeam.
                    if (haunch.crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.I_Profile
                        || haunch.crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Tapered_I_Profile)
                    {
                        // Only a beam whose overall shape is a single line can be split by the
                        // point arithmetic in convertHaunchedBeam; any other shape is reported and
                        // produces no part at all.
                        if (beam.geometry.getGeneralShape() == WELBENEX.Export.Shape.Line)
                        {
                            convertHaunchedBeam(beam, haunch);
                        }
                        else
                        {
                            WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { beam.name });
                        }
                    }
                    else
                    {
                        WELBENEX.Tools.Logger.Report.Warn(1u, "A haunched beam with a profile '{0}' is not supported. It is imported as a prismatic beam.", new object[] { beam.crossSection.name });
                        convertNormalBeam(beam);
                    }
                }
                else
                {
                    // No haunch: the beam is built whole, with the builder chosen from the beam's
                    // cross-section type.
                    convertNormalBeam(beam);
                }
            }
        }

        /// <summary>
        /// Import haunched beam
        /// </summary>
        /// <param name="_beam">Haunched beam</param>
        /// <param name="_haunch">Haunch data</param>
        private void convertHaunchedBeam(WELBENEX.Structure.Beam _beam, WELBENEX.Structure.AddData.Haunch _haunch)
        {
            // beamS is the prismatic piece, beamH1 the tapered piece at the begin point and beamH2
            // the one at the end point. Any that stays null, or ends up with zero length, is not
            // built by the final steps.
            WELBENEX.Structure.Beam beamS = null;

            // Only flange-aligned haunches are split, so on this path convertHaunchPartBeam only
            // ever sees Top_Flange or Bottom_Flange in its rotation and placement switches.
            if (_haunch.aligment != WELBENEX.Export.Alignment.Top_Flange
                && _haunch.aligment != WELBENEX.Export.Alignment.Bottom_Flange)
            {
                WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of Haunch and were not loaded", new object[] { _beam.name });
                return;
            }

            // When the haunch flange width Bb differs from the beam's, the beam is not split. A
            // copy with a Rectangle section is built as one prismatic member instead, so the
            // member still appears in the model at its place.
            if (!isSupportedHaunchPartGeom(_beam, _haunch))
            {
                beamS = new WELBENEX.Structure.Beam(_beam);

                beamS.crossSection = new WELBENEX.Structure.CrossSection("Default", WELBENEX.Structure.CrossSection.CssGeometryType.Rectangle);
                // H and B are 0.1 in model units; convertNormalBeam sends a Rectangle to
                // import1DMember, and convertCssToTekla turns these into an H*B string through
                // Unit_mm unless a map object is attached to the section.
                beamS.crossSection.H = 0.1;
                beamS.crossSection.B = 0.1;

                convertNormalBeam(beamS);
                return;
            }

            WELBENEX.Structure.Beam beamH1 = null;
            WELBENEX.Structure.Beam beamH2 = null;
            // A copy of the haunch is changed for each piece (name suffix and position), so the
            // haunch held by the project stays unchanged for other beams sharing it.
            WELBENEX.Structure.AddData.Haunch haunchTmp = new WELBENEX.Structure.AddData.Haunch(_haunch);

            // Haunch length in model units. For Relative coordinates the stored length is a
            // fraction of the beam length, e.g. 0.2 on a beam of length 10 gives 2. For Left,
            // Right and End it stays 0 and is not read.
            double partLenght = 0;
            if (_haunch.position == WELBENEX.Export.HaunchPosition.Left_End
                || _haunch.position == WELBENEX.Export.HaunchPosition.Start
                || _haunch.position == WELBENEX.Export.HaunchPosition.Right_End)
            {
                partLenght = _haunch.length;
                if (_haunch.coordinate == WELBENEX.Export.CoordDef.Relative)
                {
                    partLenght *= _beam.geometry.getLenght();
                }
            }

            // Left_End: the split point lies partLenght from the begin point along the beam; begin
            // to split point becomes the tapered piece H1, split point to end the prismatic piece.
            if (_haunch.position == WELBENEX.Export.HaunchPosition.Left_End)
            {
                WELBENEX.Geometry.Vector pStart1 = new WELBENEX.Geometry.Vector(_beam.geometry.beginPoint);
                WELBENEX.Geometry.Vector pEnd1 = new WELBENEX.Geometry.Vector(_beam.geometry.endPoint);
                // Direction from begin to end, normalized, scaled to partLenght and moved back
                // onto the begin point. Example: begin (0,0,0), end (10,0,0) and partLenght 2 give
                // the split point (2,0,0).
                pEnd1.subtraction(pStart1);
                pEnd1.Normalize();
                pEnd1.rescal(partLenght);
                pEnd1.addition(pStart1);

                WELBENEX.Geometry.Line line1 = null;
                WELBENEX.Geometry.Line line2 = null;
                beamH1 = new WELBENEX.Structure.Beam(_beam);
                line1 = new WELBENEX.Geometry.Line(_beam.geometry.beginPoint
                    , new WELBENEX.Geometry.Point(pEnd1.x, pEnd1.y, pEnd1.z));
                beamH1.geometry = new WELBENEX.Geometry.Polyline(line1);
                // Both pieces take the haunch cross-section; the tapered piece later turns it into
                // a WI string, the prismatic piece goes through convertNormalBeam by that
                // section's type.
                beamH1.crossSection = _haunch.crossSection;

                beamS = new WELBENEX.Structure.Beam(_beam);
                line2 = new WELBENEX.Geometry.Line(new WELBENEX.Geometry.Point(pEnd1.x, pEnd1.y, pEnd1.z)
                    , _beam.geometry.endPoint);
                beamS.geometry = new WELBENEX.Geometry.Polyline(line2);
                beamS.crossSection = _haunch.crossSection;
            }
            else if (_haunch.position == WELBENEX.Export.HaunchPosition.Right_End)
            {
                WELBENEX.Geometry.Vector pStart1 = new WELBENEX.Geometry.Vector(_beam.geometry.endPoint);
                WELBENEX.Geometry.Vector pEnd1 = new WELBENEX.Geometry.Vector(_beam.geometry.beginPoint);
                // Same vector steps as the Left_End case but starting from the end point. Example:
                // begin (0,0,0), end (10,0,0), partLenght 2 give (8,0,0).
                pEnd1.subtraction(pStart1);
                pEnd1.Normalize();
                pEnd1.rescal(partLenght);
                pEnd1.addition(pStart1);

                WELBENEX.Geometry.Line line1 = null;
                WELBENEX.Geometry.Line line2 = null;
                beamH2 = new WELBENEX.Structure.Beam(_beam);
                line1 = new WELBENEX.Geometry.Line(new WELBENEX.Geometry.Point(pEnd1.x, pEnd1.y, pEnd1.z)
                    , _beam.geometry.endPoint);
                beamH2.geometry = new WELBENEX.Geometry.Polyline(line1);
                beamH2.crossSection = _haunch.crossSection;

                beamS = new WELBENEX.Structure.Beam(_beam);
                line2 = new WELBENEX.Geometry.Line(_beam.geometry.beginPoint
                    , new WELBENEX.Geometry.Point(pEnd1.x, pEnd1.y, pEnd1.z));
                beamS.geometry = new WELBENEX.Geometry.Polyline(line2);
                beamS.crossSection = _haunch.crossSection;
            }
            else if(_haunch.position == WELBENEX.Export.HaunchPosition.Left)
            {
                // Left and Right: the whole beam becomes a single tapered piece with the haunch
                // cross-section, and no prismatic piece is made.
                beamH1 = new WELBENEX.Structure.Beam(_beam);
                beamH1.crossSection = _haunch.crossSection;
            }
            else if (_haunch.position == WELBENEX.Export.HaunchPosition.Right)
            {
                beamH2 = new WELBENEX.Structure.Beam(_beam);
                beamH2.crossSection = _haunch.crossSection;
            }
            else if(_haunch.position == WELBENEX.Export.HaunchPosition.Start
                || _haunch.position == WELBENEX.Export.HaunchPosition.End)
            {
                // Start and End give a tapered piece at each end. End always cuts the beam into
                // two halves; Start does so only when the haunch covers at least half the beam,
                // otherwise it makes three pieces with a prismatic middle.
                bool createT1L2 = false;

                if (_haunch.position == WELBENEX.Export.HaunchPosition.End)
                {
                    createT1L2 = true;
                }
                else
                {
                    // Example on a beam of length 10: partLenght 5 or more gives two halves 0–5
                    // and 5–10; partLenght 3 gives pieces 0–3, 3–7 and 7–10.
                    createT1L2 = partLenght >= _beam.geometry.getLenght() / 2;
                }

                if (createT1L2)
                {
                    WELBENEX.Geometry.Vector pStart1 = new WELBENEX.Geometry.Vector(_beam.geometry.beginPoint);
                    WELBENEX.Geometry.Vector pEnd1 = new WELBENEX.Geometry.Vector(_beam.geometry.endPoint);
                    pEnd1.subtraction(pStart1);
                    pEnd1.Normalize();
                    // Split at mid-length, giving two equal tapered pieces and no prismatic piece;
                    // partLenght is not read on this branch.
                    pEnd1.rescal(_beam.geometry.getLenght() / 2);
                    pEnd1.addition(pStart1);

                    WELBENEX.Geometry.Line line1 = null;
                    WELBENEX.Geometry.Line line2 = null;
                    // The two halves keep the cross-section the Beam copy constructor gives them;
                    // convertHauchCssString later combines it with the haunch to build each
                    // piece's profile.
                    beamH1 = new WELBENEX.Structure.Beam(_beam);
                    line1 = new WELBENEX.Geometry.Line(_beam.geometry.beginPoint
                        , new WELBENEX.Geometry.Point(pEnd1.x, pEnd1.y, pEnd1.z));
                    beamH1.geometry = new WELBENEX.Geometry.Polyline(line1);

                    beamH2 = new WELBENEX.Structure.Beam(_beam);
                    line2 = new WELBENEX.Geometry.Line(new WELBENEX.Geometry.Point(pEnd1.x, pEnd1.y, pEnd1.z)
                        , _beam.geometry.endPoint);
                    beamH2.geometry = new WELBENEX.Geometry.Polyline(line2);
                }
                else
                {
                    WELBENEX.Geometry.Vector pStart1 = new WELBENEX.Geometry.Vector(_beam.geometry.beginPoint);
                    WELBENEX.Geometry.Vector pEnd1 = new WELBENEX.Geometry.Vector(_beam.geometry.endPoint);
                    pEnd1.subtraction(pStart1);
                    pEnd1.Normalize();
                    pEnd1.rescal(partLenght);
                    pEnd1.addition(pStart1);

                    WELBENEX.Geometry.Line line1 = null;
                    WELBENEX.Geometry.Line line2 = null;
                    WELBENEX.Geometry.Line line3 = null;
                    beamH1 = new WELBENEX.Structure.Beam(_beam);
                    line1 = new WELBENEX.Geometry.Line(_beam.geometry.beginPoint
                        , new WELBENEX.Geometry.Point(pEnd1.x, pEnd1.y, pEnd1.z));
                    beamH1.geometry = new WELBENEX.Geometry.Polyline(line1);

                    // Second split point, partLenght back from the end, found with the same vector
                    // steps along end to begin.
                    WELBENEX.Geometry.Vector pStart2 = new WELBENEX.Geometry.Vector(_beam.geometry.endPoint);
                    WELBENEX.Geometry.Vector pEnd2 = new WELBENEX.Geometry.Vector(_beam.geometry.beginPoint);
                    pEnd2.subtraction(pStart2);
                    pEnd2.Normalize();
                    pEnd2.rescal(partLenght);
                    pEnd2.addition(pStart2);

                    beamH2 = new WELBENEX.Structure.Beam(_beam);
                    line3 = new WELBENEX.Geometry.Line(new WELBENEX.Geometry.Point(pEnd2.x, pEnd2.y, pEnd2.z)
                        , _beam.geometry.endPoint);
                    beamH2.geometry = new WELBENEX.Geometry.Polyline(line3);

                    beamS = new WELBENEX.Structure.Beam(_beam);
                    // The middle piece runs from the first piece's end to the second piece's
                    // begin, so the three pieces join without gaps.
                    line2 = new WELBENEX.Geometry.Line(beamH1.geometry.endPoint
                        , beamH2.geometry.beginPoint);
                    beamS.geometry = new WELBENEX.Geometry.Polyline(line2);
                }
            }

            // Zero-length pieces are dropped. Example: a Left_End haunch whose partLenght equals
            // the beam length puts the split point on the end point, so beamS has length 0 and
            // only the tapered piece is built.
            if (beamS != null && beamS.geometry.getLenght() > 0)
            {
                convertNormalBeam(beamS);
            }

            if (beamH1 != null && beamH1.geometry.getLenght() > 0)
            {
                // The shared haunchTmp gets L appended before the left piece is built; when both
                // pieces exist, the right piece is built after R is appended to that same name, so
                // its name ends in LR.
                haunchTmp.name += "L";
                // Position is set to Left or Right because convertHaunchPartBeam requires one of
                // them, and convertHauchCssString inverts orientation flags for Right.
                haunchTmp.position = WELBENEX.Export.HaunchPosition.Left;
                convertHaunchPartBeam(beamH1, haunchTmp);
            }

            if (beamH2 != null && beamH2.geometry.getLenght() > 0)
            {
                haunchTmp.name += "R";
                haunchTmp.position = WELBENEX.Export.HaunchPosition.Right;
                convertHaunchPartBeam(beamH2, haunchTmp);
            }           
        }

        /// <summary>
        /// Is in haunch supported geometry.
        /// </summary>
        /// <param name="_beam">Input beam.</param>
        /// <param name="_haunch">Input haunch.</param>
        /// <returns>True if is supported.</returns>
        private bool isSupportedHaunchPartGeom(WELBENEX.Structure.Beam _beam,
            WELBENEX.Structure.AddData.Haunch _haunch)
        {
            // True for every type other than I_Profile and Tapered_I_Profile. For those two it is
            // true only when the haunch Bb equals the beam Bb within 0.00001; e.g. 0.2 against 0.2
            // passes, 0.25 against 0.2 fails and the beam gets the default rectangle.
            bool bRetVal = false;
            WELBENEX.Structure.CrossSection.CssGeometryType cssType = _beam.crossSection.cssType;
            if (cssType == WELBENEX.Structure.CrossSection.CssGeometryType.I_Profile
                || cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Tapered_I_Profile)
            {
                bRetVal = false;
                // Taper flange tapered must have Haunch new section with same Bb
                if (Math.Abs(_haunch.getParam("Bb") - _beam.crossSection.Bb) <= 0.00001)
                {
                    bRetVal = true;
                }
            }
            else
            {
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// Convert normal beam.
        /// </summary>
        /// <param name="beam">Input beam.</param>
        private void convertNormalBeam(WELBENEX.Structure.Beam beam)
        {
            // Dispatch by type: welded I, tapered I, lipped U, T and lipped L each have their own
            // builder; every other type goes to import1DMember, whose profile comes from
            // convertCssToTekla.
            if (beam.crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.I_Profile)
            {
                convertBeamIWeldedLib(beam);
            }
            else if (beam.crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Tapered_I_Profile)
            {
                convertBeamInWeldedLib(beam);
            }
            else if (beam.crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.U_Lipped_Profile)
            {
                convertBeamUWelded(beam);
            }
            else if (beam.crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.T_Profile)
            {
                convertBeamTWeldedLib(beam);
            }
            else if (beam.crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.L_Lipped_Profile)
            {
                convertBeamLWelded(beam);
            }
            else
            {
                import1DMember(beam);
            }
        }

        /// <summary>
        /// Convert one part of haunched beam.
        /// </summary>
        /// <param name="_beam">Input beam.</param>
        /// <param name="_haunch">Input haunch part, supported only haunch part in total length.</param>
        private void convertHaunchPartBeam(WELBENEX.Structure.Beam _beam, WELBENEX.Structure.AddData.Haunch _haunch)
        {
            // Contract: only whole-length pieces marked Left or Right are accepted;
            // convertHaunchedBeam sets one of these on haunchTmp before each call.
            DBCCond.Require(_haunch.position == WELBENEX.Export.HaunchPosition.Right
                || _haunch.position == WELBENEX.Export.HaunchPosition.Left, "Haunch must be on total length type");

            // Unit_mm converts model coordinates and section sizes into the values written into
            // Tekla points, offsets and profile strings.
            WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
            WELBENEX.Geometry.Polyline geom = _beam.geometry;
            Part modelBeam = null;

            // A polyline is refused with a warning and no part; only a single segment can be one
            // tapered part.
            if (geom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
            {
                WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _beam.name });
                return;
            }

            // The single segment must be a straight line; its two points are read again later to
            // test whether the member is horizontal.
            WELBENEX.Geometry.Curve onlyOneCurve = geom.getCurve(0);
            if (onlyOneCurve.type != WELBENEX.Geometry.Curve.CurveType.Line)
            {
                WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _beam.name });
                return;
            }

            // The converted begin point is kept in tmpX..tmpZ and the end point in tempX..tempZ;
            // the offset step for decreasing sections uses them after StartPoint and EndPoint may
            // have been swapped.
            modelBeam = new Beam();
            Beam beam = modelBeam as Beam;
            double tmpX = unit.convDef2User(geom.beginPoint.x);
            double tmpY = unit.convDef2User(geom.beginPoint.y);
            double tmpZ = unit.convDef2User(geom.beginPoint.z);
            double tempX = unit.convDef2User(geom.endPoint.x);
            double tempY = unit.convDef2User(geom.endPoint.y);
            double tempZ = unit.convDef2User(geom.endPoint.z);
            beam.StartPoint = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
            beam.EndPoint = new Tekla.Structures.Geometry3d.Point(tempX, tempY, tempZ);
            // Steel models add the cadRafterPurilingOffset values to the eccentricities; other
            // model types use the eccentricities alone. Start and end receive the same Dy and Dz.
            if (Program.manager.modelType == WELBENEX.Helpers.ConverterManager.ModelType.Steel)
            {
                beam.StartPointOffset.Dy = beam.EndPointOffset.Dy = unit.convDef2User(_beam.eccentricityY + _beam.cadRafterPurilingOffsetY);
                beam.StartPointOffset.Dz = beam.EndPointOffset.Dz = unit.convDef2User(_beam.eccentricityZ + _beam.cadRafterPurilingOffsetZ);
            }
            else
            {
                beam.StartPointOffset.Dy = beam.EndPointOffset.Dy = unit.convDef2User(_beam.eccentricityY);
                beam.StartPointOffset.Dz = beam.EndPointOffset.Dz = unit.convDef2User(_beam.eccentricityZ);
            }

            // Piece name is the beam name followed by the haunch name with its L or R suffix.
            modelBeam.Name = _beam.name + _haunch.name;

            bool bReverseBeanDir = false;
            bool bUpsideDown = false;
            bool bDecreaseCss = false;
            double haunchOffset = 0;

            // convertHauchCssString returns the profile and may set the three flags and
            // haunchOffset; when it returns early with the default string they keep the false and
            // 0 values set above.
            modelBeam.Profile.ProfileString = convertHauchCssString(_beam.crossSection, _haunch,
                ref bReverseBeanDir, ref bUpsideDown, ref haunchOffset, ref bDecreaseCss);
            // Material lookup uses m_materials from importMaterials; on a miss the report quotes
            // the part's current MaterialString, which is the value a new part starts with.
            if(_beam.crossSection.material != null)
            {
                MaterialPredicate handler = new MaterialPredicate();
                handler.esaMaterialName = _beam.crossSection.material.esaMaterial;
                WELBENEX.Mapping.TeklaMaterialMap mat = m_materials.Find(handler.findByEsa)
                    as WELBENEX.Mapping.TeklaMaterialMap;
                if (mat != null)
                { 
                    modelBeam.Material.MaterialString = mat.teklaName;
                }
                else
                {
                    WELBENEX.Tools.Logger.LogDefs.logger.Warn("Material is not found use default");
                    WELBENEX.Tools.Logger.Report.Warn(1u, "Material '{0}' is not found, used Tekla default material '{1}'.", new object[] { _beam.crossSection.material.esaMaterial, modelBeam.Material.MaterialString });
                }
            }

            // When a swap is requested the Tekla start and end points are exchanged; the unswapped
            // coordinates remain in tmp and temp variables for the later offset step.
            if (bReverseBeanDir)
            {
                Tekla.Structures.Geometry3d.Point p7 = beam.StartPoint;
                beam.StartPoint = beam.EndPoint;
                beam.EndPoint = p7;
            }

            // bVerticalSwap marks a horizontal left piece with a decreasing section; in the
            // rotation switch it has the same effect as a start/end swap.
            bool bVerticalSwap = false;
            WELBENEX.Geometry.Vector zAxisV = new WELBENEX.Geometry.Vector(onlyOneCurve.points[0]);
            WELBENEX.Geometry.Vector zAxisV2 = new WELBENEX.Geometry.Vector(onlyOneCurve.points[1]);
            // zAxisV is points[0] minus points[1], normalized. Its dot product with (0,0,1) is
            // exactly zero only when the segment has no vertical component; e.g. (0,0,0) and
            // (5,0,0) give 0, while any slope, however small, gives a non-zero value.
            zAxisV.subtraction(zAxisV2);
            zAxisV.Normalize();
            WELBENEX.Geometry.Vector zAxisStandard = new WELBENEX.Geometry.Vector(
                    0.0,
                    0.0,
                    1.0);
            double zDotProd = zAxisV.scalarProduct(zAxisStandard);
            if (zDotProd == 0.0)
            {
                if (bDecreaseCss && _haunch.position == WELBENEX.Export.HaunchPosition.Left)
                {
                    bVerticalSwap = true;
                }
            }

            {
                // Rotation from alignment: flange alignments give TOP or BELOW, exchanged when
                // either swap flag is set; Center maps to FRONT and Centre_Line to BACK, though
                // the haunch path only passes flange alignments here.
                WELBENEX.Export.Alignment teklaAlign = _haunch.aligment;
                switch (teklaAlign)
                {
                    case WELBENEX.Export.Alignment.Bottom_Flange:
                        if (bVerticalSwap || bReverseBeanDir)
                        {
                            modelBeam.Position.Rotation = Position.RotationEnum.TOP;
                        }
                        else
                        {
                            modelBeam.Position.Rotation = Position.RotationEnum.BELOW;
                        }
                        break;
                    case WELBENEX.Export.Alignment.Center:
                        modelBeam.Position.Rotation = Position.RotationEnum.FRONT;
                        break;
                    case WELBENEX.Export.Alignment.Centre_Line:
                        modelBeam.Position.Rotation = Position.RotationEnum.BACK;
                        break;
                    case WELBENEX.Export.Alignment.Top_Flange:
                    default:
                        if (bVerticalSwap || bReverseBeanDir)
                        {
                            modelBeam.Position.Rotation = Position.RotationEnum.BELOW;

                        }
                        else
                        {
                            modelBeam.Position.Rotation = Position.RotationEnum.TOP;

                        }
                        break;
                }
            }
            // Upside-down sections get 180 degrees added to RotationOffset before the beam's own
            // rotations.
            if (bUpsideDown)
            {
                modelBeam.Position.RotationOffset += 180;
            }

            //extra rotation from LCS
            modelBeam.Position.RotationOffset += 180 * _beam.alpha / Math.PI;
            // alpha and lcsRotation are in radians and 180/π turns them into degrees; e.g. alpha
            // π/2 adds 90.
            modelBeam.Position.RotationOffset += 180 * _beam.lcsRotation / Math.PI;

            // With a swap the whole accumulated offset is negated, including the 180 from
            // bUpsideDown; e.g. 180 plus 30 becomes −210.
            if (bReverseBeanDir)
            {
                modelBeam.Position.RotationOffset *= -1;
            }

            // Every alignment case sets Depth and Plane to MIDDLE, so the part is centred on its
            // reference line whatever the haunch alignment.
            switch (_haunch.aligment)
            {
                case WELBENEX.Export.Alignment.Bottom_Flange:
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.Alignment.Center:
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.Alignment.Centre_Line:
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.Alignment.Top_Flange:
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                default:
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
            }

            // Each part built by this class gets the same fixed Finish text.
            modelBeam.Finish = "JalvaVex Import";
            // An insert failure is logged and reported, but the method goes on; for a decreasing
            // section the step below still calls Modify on the part.
            if (!modelBeam.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam.Name });
            }

            // Decreasing sections are moved after insertion. A local frame is built on the
            // unswapped member direction, its z axis is flipped, and the point haunchOffset/2
            // along that axis is mapped to global coordinates.
            if (bDecreaseCss)
            {
                WELBENEX.Geometry.Vector start = new WELBENEX.Geometry.Vector(tmpX, tmpY, tmpZ);
                WELBENEX.Geometry.Vector end = new WELBENEX.Geometry.Vector(tempX, tempY, tempZ);
                end.subtraction(start);
                WELBENEX.Geometry.LCS lcsMem = new WELBENEX.Geometry.LCS();
                // standardLCSMatrix derives the axes from the begin-to-end vector built from the
                // unswapped converted points, not from the possibly swapped Tekla points.
                lcsMem.axes = lcsMem.standardLCSMatrix(end);
                lcsMem.origin = new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ);
                lcsMem.axes[2] *= (-1);

                // haunchOffset is in mm (Ba − new_Ba). For example, a difference of 100 shifts
                // the part by 50 along the flipped local z axis.
                WELBENEX.Geometry.Point gcsHaunch = lcsMem.transPointToGCS(new WELBENEX.Geometry.Point(0.0, 0.0, haunchOffset / 2.0));

                Tekla.Structures.Geometry3d.Point distOffset = new Tekla.Structures.Geometry3d.Point(gcsHaunch.x, gcsHaunch.y, gcsHaunch.z);

                // The added vector is origin minus the mapped point, of length haunchOffset/2,
                // applied equally to both ends so the piece moves without turning.
                beam.StartPointOffset.Dx += (lcsMem.origin.x - distOffset.X);
                beam.StartPointOffset.Dy += (lcsMem.origin.y - distOffset.Y);
                beam.StartPointOffset.Dz += (lcsMem.origin.z - distOffset.Z);

                beam.EndPointOffset.Dx += (lcsMem.origin.x - distOffset.X);
                beam.EndPointOffset.Dy += (lcsMem.origin.y - distOffset.Y);
                beam.EndPointOffset.Dz += (lcsMem.origin.z - distOffset.Z);

                // Modify writes the changed offsets to the inserted part; a failure is logged and
                // reported, and the inserted part stays in the model.
                if (!modelBeam.Modify())
                {
                    WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't modify beam" + modelBeam.Name);
                    WELBENEX.Tools.Logger.Report.Error(1u, "Can't modify beam {0}", new object[] { modelBeam.Name });
                }
            }
        }

        /// <summary>
        /// Convert css to tekla string.
        /// </summary>
        /// <param name="_crossSection">Input css.</param>
        /// <returns>Css in tekla string format.</returns>
        private string convertCssToTekla(WELBENEX.Structure.CrossSection _crossSection)
        {
            // Profile string for import1DMember. A TeklaCrossSection set by importCrossSection
            // wins over geometry; otherwise the type selects a parametric string built from
            // converted dimensions, and any other type yields DEFAULT_TEKLA_CSS.
            string sRetVal = null;

            // Set by importCrossSection for named sections found in the map; the whole geometry
            // branch is skipped then.
            if (_crossSection.crossSectionMap is WELBENEX.Mapping.TeklaCrossSection)
            {
                WELBENEX.Mapping.TeklaCrossSection css = _crossSection.crossSectionMap as WELBENEX.Mapping.TeklaCrossSection;
                sRetVal = css.teklaName;
            }
            else
            {
                WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
                if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Rectangle)
                {
                    // Rectangle as H*B; e.g. H and B converting to 300 and 200 give the string
                    // 300*200.
                    sRetVal = unit.convDef2User(_crossSection.H).ToString() + "*" + unit.convDef2User(_crossSection.B).ToString();
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.I_Rolled_Profile)
                {
                    sRetVal = "HI"
                        + unit.convDef2User(_crossSection.H).ToString() + "-"
                        + unit.convDef2User(_crossSection.s).ToString() + "-"
                        + unit.convDef2User(_crossSection.ta).ToString() + "*"
                        + unit.convDef2User(_crossSection.B).ToString() + "-"
                        + unit.convDef2User(_crossSection.ta).ToString() + "*"
                        + unit.convDef2User(_crossSection.B).ToString();
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Angular_Profile)
                {
                    // Angle as height*width*thickness using sh only; a th that differs is
                    // reported, not carried into the string.
                    sRetVal = "L" 
                        + unit.convDef2User(_crossSection.H).ToString() + "*"
                        + unit.convDef2User(_crossSection.B).ToString() + "*"
                        + unit.convDef2User(_crossSection.sh).ToString();
                    // double.Epsilon is the smallest positive double, so any difference at all
                    // between sh and th triggers the warning.
                    if (Math.Abs(_crossSection.sh - _crossSection.th) > double.Epsilon)
                    {
                        WELBENEX.Tools.Logger.Report.Warn(1u, "L profile {0} with different sh and th param. Tekla profile allow only set sh.", new object[] { _crossSection.name });
                    }
                }
                // Tekla Z, U profiles are mirror in Y-Z axis to Tortetra
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Z_Profile)
                {
                    // Z section as width B, height A plus C, thickness tha; e.g. B 60, A 100, C
                    // 100, tha 2 give Z60*200*2.
                    sRetVal = "Z"
                        + unit.convDef2User(_crossSection.B).ToString() + "*"
                        + unit.convDef2User(_crossSection.A+_crossSection.C).ToString() + "*"
                        + unit.convDef2User(_crossSection.tha).ToString();
                    // Warns when either thb1 or thb2 differs from tha, since tha is the only
                    // thickness written.
                    if (Math.Abs(_crossSection.tha - _crossSection.thb1) > double.Epsilon
                        || Math.Abs(_crossSection.tha - _crossSection.thb2) > double.Epsilon)
                    {
                        WELBENEX.Tools.Logger.Report.Warn(1u, "Z profile {0} with different tha,thb and thb1 param. Tekla profile allow only set tha.", new object[] { _crossSection.name });
                    }
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.U_Profile)
                {
                    // Channel as B*H*sh, width first; this is the reverse order of the Rectangle
                    // branch, which writes H first.
                    sRetVal = "U"
                        + unit.convDef2User(_crossSection.B).ToString() + "*"
                        + unit.convDef2User(_crossSection.H).ToString() + "*"
                        + unit.convDef2User(_crossSection.sh).ToString();
                    if (Math.Abs(_crossSection.sh - _crossSection.th) > double.Epsilon)
                    {
                        WELBENEX.Tools.Logger.Report.Warn(1u, "U profile {0} with different sh and th param. Tekla profile allow only set sh.", new object[] { _crossSection.name });
                    }
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Round)
                {
                    // Solid round from the diameter D alone.
                    sRetVal = "D" + unit.convDef2User(_crossSection.D).ToString();
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Rectangular_Full_Profile)
                {
                    // Written with the P prefix as A*B*tha; thb is dropped, with a warning when it
                    // differs from tha.
                    sRetVal = "P"
                        + unit.convDef2User(_crossSection.A).ToString() + "*"
                        + unit.convDef2User(_crossSection.B).ToString() + "*"
                        + unit.convDef2User(_crossSection.tha).ToString();
                    if (Math.Abs(_crossSection.tha - _crossSection.thb) > double.Epsilon)
                    {
                        WELBENEX.Tools.Logger.Report.Warn(1u, "O profile {0} with different tha and thb param. Tekla profile allow only set tha.", new object[] { _crossSection.name });
                    }
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Tubular_Round)
                {
                    // Round tube from D and wall thickness t.
                    sRetVal = "TUBE"
                        + unit.convDef2User(_crossSection.D).ToString() + "*"
                        + unit.convDef2User(_crossSection.t).ToString();
                }
                else
                {
                    // Remaining types, including Name sections that have no TeklaCrossSection,
                    // fall back to DEFAULT_TEKLA_CSS.
                    sRetVal = DEFAULT_TEKLA_CSS;
                }
            }

            // Postcondition checked through DBCCond; each geometry branch assigns a string, so
            // only a null teklaName from the map could fail it.
            DBCCond.Ensure(sRetVal != null, "CrossSection mus be set.");

            return sRetVal;
        }

        /// <summary>
        /// Is supported css type.
        /// </summary>
        /// <param name="_type">Input cross-section geometry type.</param>
        /// <returns>True if geometry is supported.</returns>
        private bool isSupportedGeomCssType(WELBENEX.Structure.CrossSection.CssGeometryType _type)
        {
            // Called from importCrossSection to decide whether a section that is not mapped by
            // name gets the replaced-by-default warning. The true list covers types
            // convertCssToTekla builds and types with their own welded builders.
            bool bRetVal = false;

            switch (_type)
            {
                case WELBENEX.Structure.CrossSection.CssGeometryType.I_Rolled_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Rectangle:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Round:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Angular_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.U_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Tubular_Round:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Z_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Rectangular_Full_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.I_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Tapered_I_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.U_Lipped_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.T_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.L_Lipped_Profile:
                    bRetVal = true;
                    break;
                // The listed false types and any value not named here all share this branch.
                case WELBENEX.Structure.CrossSection.CssGeometryType.Unknown:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Name:
                case WELBENEX.Structure.CrossSection.CssGeometryType.T_Profile_Full:
                case WELBENEX.Structure.CrossSection.CssGeometryType.XYZ_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Tapered_RHS_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Tapered_U_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Trapez:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Box_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Curved_I_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Curved_Box_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.C_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.C_Profile_Lipped_Reverted:
                case WELBENEX.Structure.CrossSection.CssGeometryType.SigmaProfile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.W_Flange_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.M_Flange_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.DeltaProfile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Open_Box_Profile:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Taper_Flange_Profile:
                default:
                    bRetVal = false;
                    break;
            }

            return bRetVal;
        }

        /// <summary>
        /// Import normal beam. Calls from haunch prismatic part import.
        /// </summary>
        /// <param name="_tortetraBeam">Input beam.</param>
        private void import1DMember(WELBENEX.Structure.Beam _tortetraBeam)
        {
            // Generic builder. A polyline becomes a PolyBeam with one contour point per vertex; a
            // single line becomes a Beam with eccentricity offsets. The profile comes from
            // convertCssToTekla and the placement from memberSystemLineAt.
            WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
            WELBENEX.Geometry.Polyline geom = _tortetraBeam.geometry;
            Part modelBeam = null;

            if (geom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
            {
                modelBeam = new PolyBeam();
                PolyBeam teklaPoly = modelBeam as PolyBeam;
                WELBENEX.Geometry.Curve line = null;
                double tempX = 0;
                double tempY = 0;
                double tempZ = 0;
                bool b_skip = false;
                // The first segment contributes its first and last point, each later segment only
                // its last, so shared vertices are not repeated; e.g. segments A–B and B–C give
                // contour A, B, C.
                for (int actLine = 0; actLine < geom.getEdgeCount(); actLine++)
                {
                    line = geom.getCurve(actLine);
                    // Any segment that is not a line ends the loop after the warning, and the
                    // member is skipped; the points already added go with a PolyBeam that is never
                    // inserted.
                    if (line.type != WELBENEX.Geometry.Curve.CurveType.Line)
                    {
                        WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                        b_skip = true;
                        break;
                    }
                    WELBENEX.Geometry.Point point = null;
                    if (actLine == 0)
                    {
                        point = line.points[0];
                        tempX = unit.convDef2User(point.x);
                        tempY = unit.convDef2User(point.y);
                        tempZ = unit.convDef2User(point.z);
                        teklaPoly.AddContourPoint(new ContourPoint(new Tekla.Structures.Geometry3d.Point(tempX, tempY, tempZ), null));
                    }
                    point = line.points[line.points.Count - 1];
                    tempX = unit.convDef2User(point.x);
                    tempY = unit.convDef2User(point.y);
                    tempZ = unit.convDef2User(point.z);
                    teklaPoly.AddContourPoint(new ContourPoint(new Tekla.Structures.Geometry3d.Point(tempX, tempY, tempZ), null));
                }
                if (b_skip)
                { return; }
                // A PolyBeam gets no offsets; non-zero eccentricity is reported in two messages,
                // the second listing the beam name and both values.
                if (_tortetraBeam.eccentricityY != 0.0 || _tortetraBeam.eccentricityZ != 0.0)
                {
                    WELBENEX.Tools.Logger.Report.Warn(1u, "Tekla polyline bean not support eccentricity.", new object[0]);
                    WELBENEX.Tools.Logger.Report.Warn(2u, "Beam {0} in JalvaVex ey= {1}, ey={2}", new object[] { _tortetraBeam.name, _tortetraBeam.eccentricityY, _tortetraBeam.eccentricityZ });
                }
            }
            else
            {
                // Single-segment path: the first curve must be a line, otherwise nothing is built
                // for this beam.
                WELBENEX.Geometry.Curve onlyOneCurve = geom.getCurve(0);
                if (onlyOneCurve.type != WELBENEX.Geometry.Curve.CurveType.Line)
                {
                    WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                    return;
                }
                modelBeam = new Beam();
                Beam beam = modelBeam as Beam;
                // tmpX..tmpZ first hold the converted begin point and are reused for the end point
                // once StartPoint has been created.
                double tmpX = unit.convDef2User(geom.beginPoint.x);
                double tmpY = unit.convDef2User(geom.beginPoint.y);
                double tmpZ = unit.convDef2User(geom.beginPoint.z);
                beam.StartPoint = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                tmpX = unit.convDef2User(geom.endPoint.x);
                tmpY = unit.convDef2User(geom.endPoint.y);
                tmpZ = unit.convDef2User(geom.endPoint.z);
                beam.EndPoint = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);

                // Same rule as the other builders: Steel adds the cadRafterPurilingOffset values,
                // other model types use eccentricity only, equal at both ends.
                if (Program.manager.modelType == WELBENEX.Helpers.ConverterManager.ModelType.Steel)
                {
                    beam.StartPointOffset.Dy = beam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                    beam.StartPointOffset.Dz = beam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
                }
                else
                {
                    beam.StartPointOffset.Dy = beam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
                    beam.StartPointOffset.Dz = beam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
                }
            }

            modelBeam.Name = _tortetraBeam.name;

            // The profile may be a mapped name, a parametric string or DEFAULT_TEKLA_CSS,
            // depending on what convertCssToTekla finds.
            modelBeam.Profile.ProfileString = convertCssToTekla(_tortetraBeam.crossSection);
            // Without a match in m_materials the part keeps its initial material and, unlike
            // convertHaunchPartBeam, no warning is written.
            if (_tortetraBeam.crossSection.material != null)
            {
                MaterialPredicate handler = new MaterialPredicate();
                handler.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
                WELBENEX.Mapping.TeklaMaterialMap mat = m_materials.Find(handler.findByEsa)
                    as WELBENEX.Mapping.TeklaMaterialMap;
                if (mat != null)
                {
                    modelBeam.Material.MaterialString = mat.teklaName;
                }
            }
            //extra rotation from LCS
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            // Both rotations accumulate into RotationOffset in degrees.
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;

            // The first word of memberSystemLineAt picks Depth (Centre_Line FRONT, Centre MIDDLE,
            // Top BEHIND), the second picks Plane (Bottom MIDDLE, Middle RIGHT, Top LEFT).
            // Centre_Bottom and unknown values centre the part. The welded builders repeat this
            // table.
            switch (_tortetraBeam.memberSystemLineAt)
            {
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Middle:
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Top:
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Bottom:
                default:
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
            }

            modelBeam.Finish = "JalvaVex Import";
            // An insert failure is only logged and reported; importBeams then continues with the
            // next beam.
            if (!modelBeam.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam.Name });
            }
        }

        /// <summary>
        /// Convert tappered steel i beam.
        /// </summary>
        /// <param name="_tortetraBeam">Input beam.</param>
        private void convertBeamInWeldedLib(WELBENEX.Structure.Beam _tortetraBeam)
        {
            // Tapered_I_Profile builder: geometry, offsets, material, rotation and system-line
            // handling match import1DMember, but the profile is always a WI string built from the
            // section's plates.
            WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
            WELBENEX.Geometry.Polyline geom = _tortetraBeam.geometry;
            Part modelBeam = null;

            if (geom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
            {
                modelBeam = new PolyBeam();
                PolyBeam teklaPoly = modelBeam as PolyBeam;
                WELBENEX.Geometry.Curve line = null;
                double tempX = 0;
                double tempY = 0;
                double tempZ = 0;
                bool b_skip = false;
                // Same contour construction as import1DMember: the first point of the first
                // segment, then the last point of each segment.
                for (int actLine = 0; actLine < geom.getEdgeCount(); actLine++)
                {
                    line = geom.getCurve(actLine);
                    if (line.type != WELBENEX.Geometry.Curve.CurveType.Line)
                    {
                        WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                        b_skip = true;
                        break;
                    }
                    WELBENEX.Geometry.Point point = null;
                    if (actLine == 0)
                    {
                        point = line.points[0];
                        tempX = unit.convDef2User(point.x);
                        tempY = unit.convDef2User(point.y);
                        tempZ = unit.convDef2User(point.z);
                        teklaPoly.AddContourPoint(new ContourPoint(new Tekla.Structures.Geometry3d.Point(tempX, tempY, tempZ), null));
                    }
                    point = line.points[line.points.Count - 1];
                    tempX = unit.convDef2User(point.x);
                    tempY = unit.convDef2User(point.y);
                    tempZ = unit.convDef2User(point.z);
                    teklaPoly.AddContourPoint(new ContourPoint(new Tekla.Structures.Geometry3d.Point(tempX, tempY, tempZ), null));
                }
                if (b_skip)
                { return; }
                // A PolyBeam gets no offsets; non-zero eccentricity is reported instead.
                if (_tortetraBeam.eccentricityY != 0.0 || _tortetraBeam.eccentricityZ != 0.0)
                {
                    WELBENEX.Tools.Logger.Report.Warn(1u, "Tekla polyline bean not support eccentricity.", new object[0]);
                    WELBENEX.Tools.Logger.Report.Warn(2u, "Beam {0} in JalvaVex ey= {1}, ey={2}", new object[] { _tortetraBeam.name, _tortetraBeam.eccentricityY, _tortetraBeam.eccentricityZ });
                }
            }
            else
            {
                WELBENEX.Geometry.Curve onlyOneCurve = geom.getCurve(0);
                if (onlyOneCurve.type != WELBENEX.Geometry.Curve.CurveType.Line)
                {
                    WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                    return;
                }
                modelBeam = new Beam();
                Beam beam = modelBeam as Beam;
                double tmpX = unit.convDef2User(geom.beginPoint.x);
                double tmpY = unit.convDef2User(geom.beginPoint.y);
                double tmpZ = unit.convDef2User(geom.beginPoint.z);
                beam.StartPoint = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                tmpX = unit.convDef2User(geom.endPoint.x);
                tmpY = unit.convDef2User(geom.endPoint.y);
                tmpZ = unit.convDef2User(geom.endPoint.z);
                beam.EndPoint = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                if (Program.manager.modelType == WELBENEX.Helpers.ConverterManager.ModelType.Steel)
                {
                    // The chained assignment gives EndPointOffset and StartPointOffset one value,
                    // so both ends are offset equally.
                    beam.EndPointOffset.Dy = beam.StartPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                    beam.EndPointOffset.Dz = beam.StartPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
                }
                else
                {
                    beam.EndPointOffset.Dy = beam.StartPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
                    beam.EndPointOffset.Dz = beam.StartPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
                }
            }

            modelBeam.Name = _tortetraBeam.name;
            // WI string of Ba, tha, then thb*Bb and thc*Bc for the two flanges; e.g. 400, 8, 12,
            // 200, 10, 150 give WI400-8-12*200-10*150.
            modelBeam.Profile.ProfileString = ("WI"
                + unit.convDef2User(_tortetraBeam.crossSection.Ba).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.tha).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.thb).ToString() + "*"
                + unit.convDef2User(_tortetraBeam.crossSection.Bb).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.thc).ToString() + "*"
                + unit.convDef2User(_tortetraBeam.crossSection.Bc).ToString());

            // The mapped material is set when found; otherwise the part keeps its initial material
            // without a warning.
            if (_tortetraBeam.crossSection.material != null)
            {
                MaterialPredicate handler = new MaterialPredicate();
                handler.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
                WELBENEX.Mapping.TeklaMaterialMap mat = m_materials.Find(handler.findByEsa)
                    as WELBENEX.Mapping.TeklaMaterialMap;
                if (mat != null)
                {
                    modelBeam.Material.MaterialString = mat.teklaName;
                }
            }

            //extra rotation from LCS
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;

            // Same system-line table as import1DMember.
            switch (_tortetraBeam.memberSystemLineAt)
            {
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Middle:
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Top:
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Bottom:
                default:
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
            }

            modelBeam.Finish = "JalvaVex Import";
            // An insert failure is logged and reported; no exception leaves this method.
            if (!modelBeam.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam.Name });
            }
        }

        /// <summary>
        /// Convert tappered steel i beam as two haunch part.
        /// Haunch construction is not working with this profile (default name).
        /// </summary>
        /// <param name="_tortetraBeam">Input beam.</param>
        /// <param name="_haunch">Input haunch data. Only supported haunch length in total lenght.</param>
        private void convertBeamInWeldedLibHaunch(WELBENEX.Structure.Beam _tortetraBeam, WELBENEX.Structure.AddData.Haunch _haunch)
        {
            // Builds two parts, H1 and H2, from one straight member: H1 gets a WI string from the
            // section plates, H2 one that also carries the haunch Ba. Their points are the
            // converted begin and end points shifted by scaled copies of tmpNorm.
            WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
            WELBENEX.Geometry.Polyline geom = _tortetraBeam.geometry;
            Part modelBeam = null;
            Part modelBeam2 = null;

            // A polyline is refused; only a single straight segment is handled here.
            if (geom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
            {
                WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                return;
            }

            WELBENEX.Geometry.Curve onlyOneCurve = geom.getCurve(0);
            if (onlyOneCurve.type != WELBENEX.Geometry.Curve.CurveType.Line)
            {
                WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                return;
            }
            modelBeam = new Beam();
            Beam beam = modelBeam as Beam;
            modelBeam2 = new Beam();
            Beam beam2 = modelBeam2 as Beam;
            Tekla.Structures.Geometry3d.Point startPBeam1 = null;
            Tekla.Structures.Geometry3d.Point endPBeam1 = null;
            Tekla.Structures.Geometry3d.Point startPBeam2 = null;
            Tekla.Structures.Geometry3d.Point endPBeam2 = null;

            // Both lengths start at 1. For Left_End, Right_End or Start with Relative coordinates
            // they become length·L/100 and (1−length)·L/100, converted; e.g. length 0.2 and L 10
            // give 0.02 and 0.08 before conversion. Other positions make the second the whole
            // converted length.
            double parcelLebghBeam1 = 1;
            double parcelLebghBeam2 = 1;

            if (_haunch.position == WELBENEX.Export.HaunchPosition.Left_End
                || _haunch.position == WELBENEX.Export.HaunchPosition.Right_End
                || _haunch.position == WELBENEX.Export.HaunchPosition.Start)
            {
                if (_haunch.coordinate == WELBENEX.Export.CoordDef.Relative)
                {
                    parcelLebghBeam2 = unit.convDef2User(_haunch.length * geom.getLenght() / 100);
                    parcelLebghBeam1 = unit.convDef2User((1 - _haunch.length) * geom.getLenght() / 100);
                }
            }
            else
            {
                parcelLebghBeam1 = 1;
                parcelLebghBeam2 = unit.convDef2User(geom.getLenght());
            }

            double tmpX = unit.convDef2User(geom.beginPoint.x);
            double tmpY = unit.convDef2User(geom.beginPoint.y);
            double tmpZ = unit.convDef2User(geom.beginPoint.z);
            // tmpNorm is the converted begin point taken as a vector from the global origin and
            // normalized; a scaled copy of it is added to that same point.
            WELBENEX.Geometry.Vector tmpNorm = new WELBENEX.Geometry.Vector(tmpX, tmpY, tmpZ);
            tmpNorm = tmpNorm.Normalize();

            // Begin-side positions move the first part's start and leave the second part on the
            // original begin point; the other positions do the reverse with the first length.
            if (_haunch.position == WELBENEX.Export.HaunchPosition.Left_End
                || _haunch.position == WELBENEX.Export.HaunchPosition.Left
                || _haunch.position == WELBENEX.Export.HaunchPosition.Start
                || _haunch.position == WELBENEX.Export.HaunchPosition.End)
            {
                tmpNorm.rescal(parcelLebghBeam2);
                startPBeam1 = new Tekla.Structures.Geometry3d.Point(tmpX + tmpNorm.x, tmpY + tmpNorm.y, tmpZ + tmpNorm.z);
                startPBeam2 = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
            }
            else
            {
                tmpNorm.rescal(parcelLebghBeam1);
                startPBeam1 = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                startPBeam2 = new Tekla.Structures.Geometry3d.Point(tmpX + tmpNorm.x, tmpY + tmpNorm.y, tmpZ + tmpNorm.z);
            }

            tmpX = unit.convDef2User(geom.endPoint.x);
            tmpY = unit.convDef2User(geom.endPoint.y);
            tmpZ = unit.convDef2User(geom.endPoint.z);
            tmpNorm = new WELBENEX.Geometry.Vector(tmpX, tmpY, tmpZ);
            tmpNorm = tmpNorm.Normalize();
            // The end point follows the same rule with its own tmpNorm: end-side positions move
            // the first part's end, the others move the second part's end.
            if (_haunch.position == WELBENEX.Export.HaunchPosition.Right_End
                || _haunch.position == WELBENEX.Export.HaunchPosition.Right
                || _haunch.position == WELBENEX.Export.HaunchPosition.Start
                || _haunch.position == WELBENEX.Export.HaunchPosition.End)
            {
                tmpNorm.rescal(parcelLebghBeam1);
                endPBeam1 = new Tekla.Structures.Geometry3d.Point(tmpX + tmpNorm.x, tmpY + tmpNorm.y, tmpZ + tmpNorm.z);
                endPBeam2 = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
            }
            else
            {
                tmpNorm.rescal(parcelLebghBeam2);
                endPBeam1 = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                endPBeam2 = new Tekla.Structures.Geometry3d.Point(tmpX + tmpNorm.x, tmpY + tmpNorm.y, tmpZ + tmpNorm.z);
            }

            beam.StartPoint = startPBeam1;
            beam.EndPoint = endPBeam1;

            beam2.StartPoint = startPBeam2;
            beam2.EndPoint = endPBeam2;

            // Both parts get identical offsets, chosen by model type as in the single-part
            // builders.
            if (Program.manager.modelType == WELBENEX.Helpers.ConverterManager.ModelType.Steel)
            {
                beam.StartPointOffset.Dy = beam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                beam.StartPointOffset.Dz = beam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
                beam2.StartPointOffset.Dy = beam2.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                beam2.StartPointOffset.Dz = beam2.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
            }
            else
            {
                beam.StartPointOffset.Dy = beam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
                beam.StartPointOffset.Dz = beam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
                beam2.StartPointOffset.Dy = beam2.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
                beam2.StartPointOffset.Dz = beam2.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
            }

            // The suffixes H1 and H2 tell the two parts apart in the model.
            modelBeam.Name = _tortetraBeam.name + "H1";
            modelBeam2.Name = _tortetraBeam.name + "H2";

            modelBeam.Profile.ProfileString = ("WI"
                + unit.convDef2User(_tortetraBeam.crossSection.Ba).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.tha).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.thb).ToString() + "*"
                + unit.convDef2User(_tortetraBeam.crossSection.Bb).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.thc).ToString() + "*"
                + unit.convDef2User(_tortetraBeam.crossSection.Bc).ToString());

            // The second string puts the haunch Ba right after the section Ba, so it has two
            // heights ahead of the plate sizes.
            modelBeam2.Profile.ProfileString = ("WI"
                + unit.convDef2User(_tortetraBeam.crossSection.Ba).ToString() + "-"
                + unit.convDef2User(_haunch.getParam("Ba")).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.tha).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.thb).ToString() + "*"
                + unit.convDef2User(_tortetraBeam.crossSection.Bb).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.thc).ToString() + "*"
                + unit.convDef2User(_tortetraBeam.crossSection.Bc).ToString());

            // One lookup serves both parts; on a miss both keep their initial material.
            if (_tortetraBeam.crossSection.material != null)
            {
                MaterialPredicate handler = new MaterialPredicate();
                handler.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
                WELBENEX.Mapping.TeklaMaterialMap mat = m_materials.Find(handler.findByEsa)
                    as WELBENEX.Mapping.TeklaMaterialMap;
                if (mat != null)
                {
                    modelBeam.Material.MaterialString = mat.teklaName;
                    modelBeam2.Material.MaterialString = mat.teklaName;
                }
            }

            //extra rotation from LCS
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            modelBeam2.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;
            modelBeam2.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;

            // Only the second part gets a Rotation from the haunch alignment; the first keeps the
            // rotation a new part starts with.
            switch (_haunch.aligment)
            {
                case WELBENEX.Export.Alignment.Bottom_Flange:
                    modelBeam2.Position.Rotation = Position.RotationEnum.BELOW;
                    break;
                case WELBENEX.Export.Alignment.Center:
                    modelBeam2.Position.Rotation = Position.RotationEnum.FRONT;
                    break;
                case WELBENEX.Export.Alignment.Centre_Line:
                    modelBeam2.Position.Rotation = Position.RotationEnum.BACK;
                    break;
                default:
                    modelBeam2.Position.Rotation = Position.RotationEnum.TOP;
                    break;
            }

            // The same system-line table as import1DMember, applied identically to both parts.
            switch (_tortetraBeam.memberSystemLineAt)
            {
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    modelBeam2.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam2.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam2.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam2.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam2.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam2.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Middle:
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam2.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam2.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Top:
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam2.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam2.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    modelBeam2.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam2.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam2.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam2.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam2.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam2.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Bottom:
                default:
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    modelBeam2.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam2.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
            }

            modelBeam.Finish = "JalvaVex Import";
            // Each part is inserted separately, so a failure of the first does not stop the
            // second.
            if (!modelBeam.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam.Name });
            }

            modelBeam2.Finish = "JalvaVex Import";
            if (!modelBeam2.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam2.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam2.Name });
            }
        }

        /// <summary>
        /// Convert I or Tappered I Steel profile.
        /// </summary>
        /// <param name="_tortetraBeam">Input beam.</param>
        private void convertBeamIWeldedLib(WELBENEX.Structure.Beam _tortetraBeam)
        {
            // I_Profile builder: same geometry and placement path as import1DMember, with a WI
            // string in which one flange size stands for both flanges.
            WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
            WELBENEX.Geometry.Polyline geom = _tortetraBeam.geometry;
            Part modelBeam = null;
            if (geom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
            {
                modelBeam = new PolyBeam();
                PolyBeam teklaPoly = modelBeam as PolyBeam;
                WELBENEX.Geometry.Curve line = null;
                double tempX = 0;
                double tempY = 0;
                double tempZ = 0;
                bool b_skip = false;
                // Contour built as in import1DMember, skipping repeated shared vertices.
                for (int actLine = 0; actLine < geom.getEdgeCount(); actLine++)
                {
                    line = geom.getCurve(actLine);
                    if (line.type != WELBENEX.Geometry.Curve.CurveType.Line)
                    {
                        WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                        b_skip = true;
                        break;
                    }
                    WELBENEX.Geometry.Point point = null;
                    if (actLine == 0)
                    {
                        point = line.points[0];
                        tempX = unit.convDef2User(point.x);
                        tempY = unit.convDef2User(point.y);
                        tempZ = unit.convDef2User(point.z);
                        teklaPoly.AddContourPoint(new ContourPoint(new Tekla.Structures.Geometry3d.Point(tempX, tempY, tempZ), null));
                    }
                    point = line.points[line.points.Count - 1];
                    tempX = unit.convDef2User(point.x);
                    tempY = unit.convDef2User(point.y);
                    tempZ = unit.convDef2User(point.z);
                    teklaPoly.AddContourPoint(new ContourPoint(new Tekla.Structures.Geometry3d.Point(tempX, tempY, tempZ), null));
                }
                if (b_skip)
                { return; }
                if (_tortetraBeam.eccentricityY != 0.0 || _tortetraBeam.eccentricityZ != 0.0)
                {
                    WELBENEX.Tools.Logger.Report.Warn(1u, "Tekla polyline bean not support eccentricity.", new object[0]);
                    WELBENEX.Tools.Logger.Report.Warn(2u, "Beam {0} in JalvaVex ey= {1}, ey={2}", new object[] { _tortetraBeam.name, _tortetraBeam.eccentricityY, _tortetraBeam.eccentricityZ });
                }
            }
            else
            {
                WELBENEX.Geometry.Curve onlyOneCurve = geom.getCurve(0);
                if (onlyOneCurve.type != WELBENEX.Geometry.Curve.CurveType.Line)
                {
                    WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                    return;
                }
                modelBeam = new Beam();
                Beam beam = modelBeam as Beam;
                double tmpX = unit.convDef2User(geom.beginPoint.x);
                double tmpY = unit.convDef2User(geom.beginPoint.y);
                double tmpZ = unit.convDef2User(geom.beginPoint.z);
                beam.StartPoint = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                tmpX = unit.convDef2User(geom.endPoint.x);
                tmpY = unit.convDef2User(geom.endPoint.y);
                tmpZ = unit.convDef2User(geom.endPoint.z);
                beam.EndPoint = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                // Offsets chosen by model type, equal at both ends.
                if (Program.manager.modelType == WELBENEX.Helpers.ConverterManager.ModelType.Steel)
                {
                    beam.StartPointOffset.Dy = beam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                    beam.StartPointOffset.Dz = beam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
                }
                else
                {
                    beam.StartPointOffset.Dy = beam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
                    beam.StartPointOffset.Dz = beam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
                }
            }

            modelBeam.Name = _tortetraBeam.name;

            // WI string of Ba, tha, thb and Bb; e.g. 300, 6, 10, 150 give WI300-6-10*150.
            modelBeam.Profile.ProfileString = ("WI"
                + unit.convDef2User(_tortetraBeam.crossSection.Ba).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.tha).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.thb).ToString() + "*"
                + unit.convDef2User(_tortetraBeam.crossSection.Bb).ToString());
            // Material set only when the lookup succeeds.
            if (_tortetraBeam.crossSection.material != null)
            {
                MaterialPredicate handler = new MaterialPredicate();
                handler.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
                WELBENEX.Mapping.TeklaMaterialMap mat = m_materials.Find(handler.findByEsa)
                    as WELBENEX.Mapping.TeklaMaterialMap;
                if (mat != null)
                {
                    modelBeam.Material.MaterialString = mat.teklaName;
                }
            }

            //extra rotation from LCS
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;

            // Same system-line table as import1DMember.
            switch (_tortetraBeam.memberSystemLineAt)
            {
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Middle:
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Top:
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Bottom:
                default:
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
            }

            modelBeam.Finish = "JalvaVex Import";
            // An insert failure is logged and reported; the import continues.
            if (!modelBeam.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam.Name });
            }
        }

        /// <summary>
        /// Convert I or Tappered I Steel profile as two haunch part.
        /// Haunch construction is not working with this profile (default name).
        /// </summary>
        /// <param name="_tortetraBeam">Input beam.</param>
        /// <param name="_haunch">Input haunch data. Only supported haunch length in total lenght.</param>
        private void convertBeamIWeldedLibHaunch(WELBENEX.Structure.Beam _tortetraBeam, WELBENEX.Structure.AddData.Haunch _haunch)
        {
            // Two-part placement, lengths and naming follow convertBeamInWeldedLibHaunch step by
            // step; material, rotation and system-line settings are applied to both parts the same
            // way.
            WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
            WELBENEX.Geometry.Polyline geom = _tortetraBeam.geometry;
            Part modelBeam = null;
            Part modelBeam2 = null;

            if (geom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
            {
                WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                return;
            }

            WELBENEX.Geometry.Curve onlyOneCurve = geom.getCurve(0);
            if (onlyOneCurve.type != WELBENEX.Geometry.Curve.CurveType.Line)
            {
                WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                return;
            }
            modelBeam = new Beam();
            Beam beam = modelBeam as Beam;
            modelBeam2 = new Beam();
            Beam beam2 = modelBeam2 as Beam;
            Tekla.Structures.Geometry3d.Point startPBeam1 = null;
            Tekla.Structures.Geometry3d.Point endPBeam1 = null;
            Tekla.Structures.Geometry3d.Point startPBeam2 = null;
            Tekla.Structures.Geometry3d.Point endPBeam2 = null;

            // Same piece-length rule as convertBeamInWeldedLibHaunch: relative lengths are divided
            // by 100 after multiplying by the member length.
            double parcelLebghBeam1 = 1;
            double parcelLebghBeam2 = 1;

            if (_haunch.position == WELBENEX.Export.HaunchPosition.Left_End
                || _haunch.position == WELBENEX.Export.HaunchPosition.Right_End
                || _haunch.position == WELBENEX.Export.HaunchPosition.Start)
            {
                if (_haunch.coordinate == WELBENEX.Export.CoordDef.Relative)
                {
                    parcelLebghBeam2 = unit.convDef2User(_haunch.length * geom.getLenght() / 100);
                    parcelLebghBeam1 = unit.convDef2User((1 - _haunch.length) * geom.getLenght() / 100);
                }
            }
            else
            {
                parcelLebghBeam1 = 1;
                parcelLebghBeam2 = unit.convDef2User(geom.getLenght());
            }

            double tmpX = unit.convDef2User(geom.beginPoint.x);
            double tmpY = unit.convDef2User(geom.beginPoint.y);
            double tmpZ = unit.convDef2User(geom.beginPoint.z);
            // tmpNorm is the converted begin point normalized as a vector from the global origin,
            // as in convertBeamInWeldedLibHaunch.
            WELBENEX.Geometry.Vector tmpNorm = new WELBENEX.Geometry.Vector(tmpX, tmpY, tmpZ);
            tmpNorm = tmpNorm.Normalize();

            if (_haunch.position == WELBENEX.Export.HaunchPosition.Left_End
                || _haunch.position == WELBENEX.Export.HaunchPosition.Left
                || _haunch.position == WELBENEX.Export.HaunchPosition.Start
                || _haunch.position == WELBENEX.Export.HaunchPosition.End)
            {
                tmpNorm.rescal(parcelLebghBeam2);
                startPBeam1 = new Tekla.Structures.Geometry3d.Point(tmpX + tmpNorm.x, tmpY + tmpNorm.y, tmpZ + tmpNorm.z);
                startPBeam2 = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
            }
            else
            {
                tmpNorm.rescal(parcelLebghBeam1);
                startPBeam1 = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                startPBeam2 = new Tekla.Structures.Geometry3d.Point(tmpX + tmpNorm.x, tmpY + tmpNorm.y, tmpZ + tmpNorm.z);
            }

            tmpX = unit.convDef2User(geom.endPoint.x);
            tmpY = unit.convDef2User(geom.endPoint.y);
            tmpZ = unit.convDef2User(geom.endPoint.z);
            tmpNorm = new WELBENEX.Geometry.Vector(tmpX, tmpY, tmpZ);
            tmpNorm = tmpNorm.Normalize();
            // End-side positions move the first part's end point, the others the second part's.
            if (_haunch.position == WELBENEX.Export.HaunchPosition.Right_End
                || _haunch.position == WELBENEX.Export.HaunchPosition.Right
                || _haunch.position == WELBENEX.Export.HaunchPosition.Start
                || _haunch.position == WELBENEX.Export.HaunchPosition.End)
            {
                tmpNorm.rescal(parcelLebghBeam1);
                endPBeam1 = new Tekla.Structures.Geometry3d.Point(tmpX + tmpNorm.x, tmpY + tmpNorm.y, tmpZ + tmpNorm.z);
                endPBeam2 = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
            }
            else
            {
                tmpNorm.rescal(parcelLebghBeam2);
                endPBeam1 = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                endPBeam2 = new Tekla.Structures.Geometry3d.Point(tmpX + tmpNorm.x, tmpY + tmpNorm.y, tmpZ + tmpNorm.z);
            }

            beam.StartPoint = startPBeam1;
            beam.EndPoint = endPBeam1;

            beam2.StartPoint = startPBeam2;
            beam2.EndPoint = endPBeam2;

            if (Program.manager.modelType == WELBENEX.Helpers.ConverterManager.ModelType.Steel)
            {
                beam.EndPointOffset.Dy = beam.StartPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                beam.EndPointOffset.Dz = beam.StartPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
                beam2.EndPointOffset.Dy = beam2.StartPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                beam2.EndPointOffset.Dz = beam2.StartPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
            }
            else
            {
                beam.EndPointOffset.Dy = beam.StartPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
                beam.EndPointOffset.Dz = beam.StartPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
                beam2.EndPointOffset.Dy = beam2.StartPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
                beam2.EndPointOffset.Dz = beam2.StartPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
            }

            // H1 and H2 suffixes distinguish the two parts.
            modelBeam.Name = _tortetraBeam.name + "H1";
            modelBeam2.Name = _tortetraBeam.name + "H2";

            if (_tortetraBeam.crossSection.material != null)
            {
                MaterialPredicate handler = new MaterialPredicate();
                handler.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
                WELBENEX.Mapping.TeklaMaterialMap mat = m_materials.Find(handler.findByEsa)
                    as WELBENEX.Mapping.TeklaMaterialMap;
                if (mat != null)
                {
                    modelBeam.Material.MaterialString = mat.teklaName;
                    modelBeam2.Material.MaterialString = mat.teklaName;
                }
            }

            //extra rotation from LCS
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            modelBeam2.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;
            modelBeam2.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;

            // Only the second part's Rotation follows the haunch alignment.
            switch (_haunch.aligment)
            {
                case WELBENEX.Export.Alignment.Bottom_Flange:
                    modelBeam2.Position.Rotation = Position.RotationEnum.BELOW;
                    break;
                case WELBENEX.Export.Alignment.Center:
                    modelBeam2.Position.Rotation = Position.RotationEnum.FRONT;
                    break;
                case WELBENEX.Export.Alignment.Centre_Line:
                    modelBeam2.Position.Rotation = Position.RotationEnum.BACK;
                    break;
                default:
                    modelBeam2.Position.Rotation = Position.RotationEnum.TOP;
                    break;
            }

            // Identical system-line settings for both parts.
            switch (_tortetraBeam.memberSystemLineAt)
            {
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    modelBeam2.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam2.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam2.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam2.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam2.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam2.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Middle:
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam2.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam2.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Top:
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam2.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam2.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    modelBeam2.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam2.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam2.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam2.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam2.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam2.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Bottom:
                default:
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    modelBeam2.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam2.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
            }

            modelBeam.Finish = "JalvaVex Import";
            if (!modelBeam.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam.Name });
            }

            modelBeam2.Finish = "JalvaVex Import";
            // The second part is inserted even if the first failed.
            if (!modelBeam2.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam2.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam2.Name });
            }
        }

        /// <summary>
        /// Convert taper haunch.
        /// </summary>
        /// <param name="_crossSection">Prismatic css.</param>
        /// <param name="_haunch">Tortetra haunch css.</param>
        /// <param name="_isSwapStartEnd">Start-end swap - for left haunch must be swaped value.</param>
        /// <param name="_isUpsideDown">Member is uspside down.</param>
        /// <param name="_haunchOffset">Haunch css offset.</param>
        /// <param name="_isDecreaseCss">Is css decrease.</param>
        /// <returns>Haunch tekla style string.</returns>
        private string convertHauchCssString(WELBENEX.Structure.CrossSection _crossSection,
            WELBENEX.Structure.AddData.Haunch _haunch, ref bool _isSwapStartEnd,
            ref bool _isUpsideDown, ref double _haunchOffset, ref bool _isDecreaseCss)
        {
            // Builds the WI string for one haunch piece and sets orientation flags that steer
            // convertHaunchPartBeam. _haunchOffset receives the converted depth difference Ba
            // minus new_Ba, where new_Ba is the haunch web height Hw plus the flange thicknesses.
            WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
            string retVal = "";

            if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.I_Profile)
            {
                // Taper flange tapered must have Haunch new section with same Bb
                double new_Ba = _haunch.getParam("Hw") + 2.0 * _crossSection.thb;
                // new_Bb is the haunch flange width; a difference over 0.00001 from the section Bb
                // returns DEFAULT_TEKLA_CSS at once, with no flag changed. new_Ba above counts thb
                // twice, e.g. Hw 0.38 and thb 0.01 give 0.40.
                double new_Bb = _haunch.getParam("Bb");
                if (_haunch != null)
                {
                    if (Math.Abs(new_Bb - _crossSection.Bb) > 0.00001)
                    {
                        return DEFAULT_TEKLA_CSS;
                    }
                }

                // Equal depths within 0.00001 give a prismatic WI string with no swap and not
                // upside down; _isDecreaseCss and _haunchOffset keep their incoming values.
                if (_haunch == null
                    || (_haunch != null && Math.Abs(new_Ba - _crossSection.Ba) <= 0.00001))
                {
                    _isSwapStartEnd = false;
                    _isUpsideDown = false;
                    retVal = "WI"
                        + unit.convDef2User(_crossSection.Ba).ToString() + "-"
                        + unit.convDef2User(_crossSection.tha).ToString() + "-"
                        + unit.convDef2User(_crossSection.thb).ToString() + "*"
                        + unit.convDef2User(_crossSection.Bb).ToString();
                }
                else
                {
                    // Growing depth writes new_Ba then Ba and marks the piece upside down;
                    // shrinking depth writes Ba then new_Ba, swaps start and end and marks it
                    // decreasing. E.g. heights converting to 400 and 600 start the string
                    // WI600-400.
                    if(new_Ba > _crossSection.Ba)
                    {
                        retVal = "WI"
                        + unit.convDef2User(new_Ba).ToString() + "-"
                        + unit.convDef2User(_crossSection.Ba).ToString();
                        _isSwapStartEnd = false;
                        _isUpsideDown = true;
                        _isDecreaseCss = false;
                    }
                    else
                    {
                        retVal = "WI"
                        + unit.convDef2User(_crossSection.Ba).ToString() + "-"
                        + unit.convDef2User(new_Ba).ToString();
                        _isSwapStartEnd = true;
                        _isUpsideDown = false;
                        _isDecreaseCss = true;
                    }

                    // Right-side pieces invert both the swap and upside-down flags, mirroring the
                    // left case; _isDecreaseCss is not inverted.
                    if(_haunch.position == WELBENEX.Export.HaunchPosition.Right
                        || _haunch.position == WELBENEX.Export.HaunchPosition.Right_End)
                    {
                        _isSwapStartEnd = !_isSwapStartEnd;
                        _isUpsideDown = !_isUpsideDown;
                    }

                    // Plate sizes are appended after the two heights, giving the form WI
                    // h1-h2-tha-thb*Bb.
                    retVal += "-"
                    + unit.convDef2User(_crossSection.tha).ToString() + "-"
                    + unit.convDef2User(_crossSection.thb).ToString() + "*"
                    + unit.convDef2User(_crossSection.Bb).ToString();
                    // The offset is the section depth minus the end depth, in mm.
                    // convertHaunchPartBeam applies half of it to a decreasing section.
                    _haunchOffset = unit.convDef2User(_crossSection.Ba - new_Ba);
                }
            }
            else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Tapered_I_Profile)
            {
                // Taper flange tapered must have Haunch new section with same Bb
                double new_Ba = _haunch.getParam("Hw") + _crossSection.thb + _crossSection.thc;
                // Tapered_I case: new_Ba adds thb and thc, one for each flange, and new_Bb must
                // again match Bb within 0.00001, otherwise the default string is returned.
                double new_Bb = _haunch.getParam("Bb");
                if (_haunch != null)
                {
                    if (Math.Abs(new_Bb - _crossSection.Bb) > 0.00001)
                    {
                        return DEFAULT_TEKLA_CSS;
                    }
                }

                if (_haunch == null
                    || (_haunch != null && Math.Abs(new_Ba - _crossSection.Ba) <= 0.00001))
                {
                    _isSwapStartEnd = false;

                    // Same depth: the wider flange is written first. When Bb is not smaller than
                    // Bc, thb*Bb leads and the piece is marked upside down.
                    if (_crossSection.Bb < _crossSection.Bc)
                    {
                        retVal = unit.convDef2User(_crossSection.thc).ToString() + "*"
                        + unit.convDef2User(_crossSection.Bc).ToString() + "-"
                        + unit.convDef2User(_crossSection.thb).ToString() + "*"
                        + unit.convDef2User(_crossSection.Bb).ToString();
                        _isUpsideDown = false;
                    }
                    else
                    {
                        retVal = unit.convDef2User(_crossSection.thb).ToString() + "*"
                        + unit.convDef2User(_crossSection.Bb).ToString() + "-"
                        + unit.convDef2User(_crossSection.thc).ToString() + "*"
                        + unit.convDef2User(_crossSection.Bc).ToString();
                        _isUpsideDown = true;
                    }
                    // The prefix WI Ba-tha is put in front of the flange pair; e.g. 400, 8, Bb 150
                    // with thb 10 and Bc 200 with thc 12 give WI400-8-12*200-10*150.
                    retVal = "WI" + unit.convDef2User(_crossSection.Ba).ToString() + "-"
                        + unit.convDef2User(_crossSection.tha).ToString() + "-"
                        + retVal;
                }
                else
                {
                    // Growing depth: no swap, not upside down. Shrinking depth: swapped, upside
                    // down and decreasing; the upside-down settings differ from those in the
                    // I_Profile branch.
                    if (new_Ba > _crossSection.Ba)
                    {
                        retVal = "WI"
                        + unit.convDef2User(new_Ba).ToString() + "-"
                        + unit.convDef2User(_crossSection.Ba).ToString();
                        _isSwapStartEnd = false;
                        _isUpsideDown = false;
                        _isDecreaseCss = false;
                    }
                    else
                    {
                        retVal = "WI"
                        + unit.convDef2User(_crossSection.Ba).ToString() + "-"
                        + unit.convDef2User(new_Ba).ToString();
                        _isSwapStartEnd = true;
                        _isUpsideDown = true;
                        _isDecreaseCss = true;
                    }

                    // For the right side only the swap is inverted here; the upside-down flag
                    // changes below through the flange order.
                    if (_haunch.position == WELBENEX.Export.HaunchPosition.Right
                        || _haunch.position == WELBENEX.Export.HaunchPosition.Right_End)
                    {
                        _isSwapStartEnd = !_isSwapStartEnd;
                    }

                    // The wider flange is written first again; when Bb is the wider or equal one,
                    // _isUpsideDown is inverted.
                    if (_crossSection.Bb < _crossSection.Bc)
                    {
                        retVal += "-"
                        + unit.convDef2User(_crossSection.tha).ToString() + "-"
                        + unit.convDef2User(_crossSection.thc).ToString() + "*"
                        + unit.convDef2User(_crossSection.Bc).ToString() + "-"
                        + unit.convDef2User(_crossSection.thb).ToString() + "*"
                        + unit.convDef2User(_crossSection.Bb).ToString();
                    }
                    else
                    {
                        retVal += "-"
                        + unit.convDef2User(_crossSection.tha).ToString() + "-"
                        + unit.convDef2User(_crossSection.thb).ToString() + "*"
                        + unit.convDef2User(_crossSection.Bb).ToString() + "-"
                        + unit.convDef2User(_crossSection.thc).ToString() + "*"
                        + unit.convDef2User(_crossSection.Bc).ToString();
                        _isUpsideDown = !_isUpsideDown;
                    }
                    // Same converted depth difference as in the I_Profile case;
                    // convertHaunchPartBeam applies it only when _isDecreaseCss is set.
                    _haunchOffset = unit.convDef2User(_crossSection.Ba - new_Ba);
                }

            }
            else
            {
                // Other types are logged and get the default string; the ref flags keep their
                // incoming values.
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Unsupported css type.");
                retVal = DEFAULT_TEKLA_CSS;
            }

            return retVal;
        }

        /// <summary>
        /// Convert U lipped css.
        /// </summary>
        /// <param name="_tortetraBeam">Input beam.</param>
        private void convertBeamUWelded(WELBENEX.Structure.Beam _tortetraBeam)
        {
            // Lipped U built as three plates, a top flange, a web and a bottom flange, joined by
            // fillet welds. The plates are first inserted at placeholder points with a placeholder
            // profile, so the welds inserted right after refer to parts already in the model; real
            // points, profiles, materials and rotation are then set and written with Modify.
            WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
            WELBENEX.Structure.CrossSection css = _tortetraBeam.crossSection;
            WELBENEX.Geometry.Polyline geom = _tortetraBeam.geometry;
            Part modelBeam1 = null;
            Part modelBeam2 = null;
            Part modelBeam3 = null;

            // Only the first curve is checked, and the plates run along its LCS from the begin
            // point to the end point.
            if (geom.getCurve(0).type != WELBENEX.Geometry.Curve.CurveType.Line)
            {
                WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                return;
            }

            // lcs sits on the begin point; lcsSecond is the same LCS fetched again and moved to
            // the end point, so the same local offsets give matching points at both ends.
            WELBENEX.Geometry.LCS lcs = _tortetraBeam.geometry.getCurve(0).getLcs();
            WELBENEX.Geometry.LCS lcsSecond = _tortetraBeam.geometry.getCurve(0).getLcs();
            lcsSecond.origin = _tortetraBeam.geometry.endPoint;
            WELBENEX.Geometry.Point tmpPoint = null;

            modelBeam1 = new Beam();
            modelBeam2 = new Beam();
            modelBeam3 = new Beam();
            Beam beam1 = modelBeam1 as Beam;
            Beam beam2 = modelBeam2 as Beam;
            Beam beam3 = modelBeam3 as Beam;
            // Placeholder points a fixed distance apart; they are replaced before Modify.
            beam1.StartPoint = new Tekla.Structures.Geometry3d.Point(0, 0, 200);
            beam1.EndPoint = new Tekla.Structures.Geometry3d.Point(100, 0, 200);
            beam2.StartPoint = new Tekla.Structures.Geometry3d.Point(0, 0, 100);
            beam2.EndPoint = new Tekla.Structures.Geometry3d.Point(100, 0, 100);
            beam3.StartPoint = new Tekla.Structures.Geometry3d.Point(0, 0, 0);
            beam3.EndPoint = new Tekla.Structures.Geometry3d.Point(100, 0, 0);

            //Default. 
            modelBeam1.Profile.ProfileString = "10x10";
            // Placeholder material; it is replaced below only when the section material is found
            // in m_materials.
            modelBeam1.Material.MaterialString = "S235JR";
            modelBeam2.Profile.ProfileString = "10x10";
            modelBeam2.Material.MaterialString = "S235JR";
            modelBeam3.Profile.ProfileString = "10x10";
            modelBeam3.Material.MaterialString = "S235JR";

            // The suffixes Top, Center and Bottom tell the three plates apart.
            modelBeam1.Name = _tortetraBeam.name + "Top";
            modelBeam2.Name = _tortetraBeam.name + "Center";
            modelBeam3.Name = _tortetraBeam.name + "Bottom";

            // Each plate is inserted separately; a failed insert is reported and the welds are
            // still attempted.
            if (!modelBeam1.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam1.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam1.Name });
            }

            if (!modelBeam2.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam2.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam2.Name });
            }

            if (!modelBeam3.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam3.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam3.Name });
            }

            // Fillet weld on both sides between the top plate and the web, as long as the
            // converted member length.
            Weld weldTop = new Weld();
            weldTop.MainObject = modelBeam1;
            weldTop.SecondaryObject = modelBeam2;
            weldTop.TypeAbove = BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
            weldTop.TypeBelow = BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
            weldTop.LengthAbove = unit.convDef2User(_tortetraBeam.geometry.getLenght());
            weldTop.LengthBelow = unit.convDef2User(_tortetraBeam.geometry.getLenght());
            // The weld side is chosen by comparing the member LCS with an LCS set up through
            // standardLCSMatrix for global Z: when they share the XY orientation the welds go to
            // +Z and −Z, otherwise to +X and −X.
            WELBENEX.Geometry.LCS standardXYLCS = new WELBENEX.Geometry.LCS();
            standardXYLCS.standardLCSMatrix(new WELBENEX.Geometry.Vector(0, 0, 1));
            if (lcs.isSameXY(standardXYLCS))
                weldTop.Position = Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
            else
                weldTop.Position = Weld.WeldPositionEnum.WELD_POSITION_PLUS_X;
            weldTop.AroundWeld = false;
            weldTop.Insert();
            // The same Weld variable is reused for the bottom plate to web weld.
            weldTop = new Weld();
            weldTop.MainObject = modelBeam3;
            weldTop.SecondaryObject = modelBeam2;
            weldTop.TypeAbove = BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
            weldTop.TypeBelow = BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
            weldTop.LengthAbove = unit.convDef2User(_tortetraBeam.geometry.getLenght());
            weldTop.LengthBelow = unit.convDef2User(_tortetraBeam.geometry.getLenght());
            if (lcs.isSameXY(standardXYLCS))
                weldTop.Position = Weld.WeldPositionEnum.WELD_POSITION_MINUS_Z;
            else
                weldTop.Position = Weld.WeldPositionEnum.WELD_POSITION_MINUS_X;
            weldTop.AroundWeld = false;
            weldTop.Insert();



            // Top plate centre in local coordinates: y = Bb/2 and z = thb/2 + (Ba − 2·thb)/2,
            // which equals Ba/2 − thb/2. Example: Ba 0.3, thb 0.01, Bb 0.1 give y 0.05 and z
            // 0.145.
            double tmpX = 0;
            double tmpY = css.Bb / 2;
            double tmpZ = css.thb / 2 + (css.Ba - 2 * css.thb) / 2;

            tmpPoint = lcs.transPointToGCS(new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ));
            beam1.StartPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(tmpPoint.x),
                unit.convDef2User(tmpPoint.y),
                unit.convDef2User(tmpPoint.z));

            tmpX = 0;
            // The web centre line sits at y = Bb − A with z 0.
            tmpY = css.Bb - css.A;
            tmpZ = 0;

            tmpPoint = lcs.transPointToGCS(new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ));
            beam2.StartPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(tmpPoint.x),
                unit.convDef2User(tmpPoint.y),
                unit.convDef2User(tmpPoint.z));

            tmpX = 0;
            tmpY = css.Bb / 2;
            // The bottom plate mirrors the top plate in z.
            tmpZ = -(css.thb / 2 + (css.Ba - 2 * css.thb) / 2);

            tmpPoint = lcs.transPointToGCS(new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ));
            beam3.StartPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(tmpPoint.x),
                unit.convDef2User(tmpPoint.y),
                unit.convDef2User(tmpPoint.z));


            // End points repeat the same local offsets in lcsSecond, so each plate is parallel to
            // the member.
            tmpX = 0;
            tmpY = css.Bb / 2;
            tmpZ = css.thb / 2 + (css.Ba - 2 * css.thb) / 2;

            tmpPoint = lcsSecond.transPointToGCS(new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ));
            beam1.EndPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(tmpPoint.x),
                unit.convDef2User(tmpPoint.y),
                unit.convDef2User(tmpPoint.z));

            tmpX = 0;
            tmpY = css.Bb - css.A;
            tmpZ = 0;

            tmpPoint = lcsSecond.transPointToGCS(new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ));
            beam2.EndPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(tmpPoint.x),
                unit.convDef2User(tmpPoint.y),
                unit.convDef2User(tmpPoint.z));

            tmpX = 0;
            tmpY = css.Bb / 2;
            tmpZ = -(css.thb / 2 + (css.Ba - 2 * css.thb) / 2);

            tmpPoint = lcsSecond.transPointToGCS(new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ));
            beam3.EndPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(tmpPoint.x),
                unit.convDef2User(tmpPoint.y),
                unit.convDef2User(tmpPoint.z));


            // All three plates receive the same offsets, chosen by model type.
            if (Program.manager.modelType == WELBENEX.Helpers.ConverterManager.ModelType.Steel)
            {
                double offY = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                double offZ = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
                beam1.EndPointOffset.Dy = beam1.StartPointOffset.Dy = offY;
                beam1.EndPointOffset.Dz = beam1.StartPointOffset.Dz = offZ;
                beam2.EndPointOffset.Dy = beam2.StartPointOffset.Dy = offY;
                beam2.EndPointOffset.Dz = beam2.StartPointOffset.Dz = offZ;
                beam3.EndPointOffset.Dy = beam3.StartPointOffset.Dy = offY;
                beam3.EndPointOffset.Dz = beam3.StartPointOffset.Dz = offZ;
            }
            else
            {
                double offY = unit.convDef2User(_tortetraBeam.eccentricityY);
                double offZ = unit.convDef2User(_tortetraBeam.eccentricityZ);
                beam1.EndPointOffset.Dy = beam1.StartPointOffset.Dy = offY;
                beam1.EndPointOffset.Dz = beam1.StartPointOffset.Dz = offZ;
                beam2.EndPointOffset.Dy = beam2.StartPointOffset.Dy = offY;
                beam2.EndPointOffset.Dz = beam2.StartPointOffset.Dz = offZ;
                beam3.EndPointOffset.Dy = beam3.StartPointOffset.Dy = offY;
                beam3.EndPointOffset.Dz = beam3.StartPointOffset.Dz = offZ;
            }
            
            // Flange plates thb*Bb and web (Ba − 2·thb)*tha; e.g. Ba 0.3, thb 0.01, Bb 0.1, tha
            // 0.005 become 10*100 and 280*5 if Unit_mm yields millimetres.
            modelBeam1.Profile.ProfileString = unit.convDef2User(css.thb).ToString() + "*" + unit.convDef2User(css.Bb).ToString();
            modelBeam2.Profile.ProfileString = unit.convDef2User(css.Ba - 2 * css.thb).ToString() + "*" + unit.convDef2User(css.tha).ToString();
            modelBeam3.Profile.ProfileString = unit.convDef2User(css.thb).ToString() + "*" + unit.convDef2User(css.Bb).ToString();

            // One material lookup serves all three plates.
            if (_tortetraBeam.crossSection.material != null)
            {
                MaterialPredicate handler = new MaterialPredicate();
                handler.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
                WELBENEX.Mapping.TeklaMaterialMap mat = m_materials.Find(handler.findByEsa)
                    as WELBENEX.Mapping.TeklaMaterialMap;
                if (mat != null)
                {
                    modelBeam1.Material.MaterialString = mat.teklaName;
                    modelBeam2.Material.MaterialString = mat.teklaName;
                    modelBeam3.Material.MaterialString = mat.teklaName;
                }
            }

            //extra rotation from LCS
            modelBeam1.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            modelBeam2.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            modelBeam3.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;

            modelBeam1.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;
            modelBeam2.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;
            modelBeam3.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;

            // The web is centred; the same settings follow for all three plates after the
            // rotation.
            modelBeam2.Position.Depth = Position.DepthEnum.MIDDLE;
            modelBeam2.Position.Plane = Position.PlaneEnum.MIDDLE;

            // Besides RotationOffset, all plate end points are turned about the member axis
            // through its begin point by alpha and lcsRotation, so the plates move together.
            WELBENEX.Geometry.Vector axis = new WELBENEX.Geometry.Vector(lcs.axes[0]);
            WELBENEX.Geometry.Point axisPoint = new WELBENEX.Geometry.Point(unit.convDef2User(lcs.origin.x),
                unit.convDef2User(lcs.origin.y), unit.convDef2User(lcs.origin.z));
            // Total angle in radians; the axis point is the converted LCS origin, so it is in the
            // same units as the converted plate points.
            double rotation = _tortetraBeam.alpha + _tortetraBeam.lcsRotation;
            beam1.StartPoint = rotatePointAboutAxis(beam1.StartPoint, axis, axisPoint, rotation);
            beam1.EndPoint = rotatePointAboutAxis(beam1.EndPoint, axis, axisPoint, rotation);
            beam2.StartPoint = rotatePointAboutAxis(beam2.StartPoint, axis, axisPoint, rotation);
            beam2.EndPoint = rotatePointAboutAxis(beam2.EndPoint, axis, axisPoint, rotation);
            beam3.StartPoint = rotatePointAboutAxis(beam3.StartPoint, axis, axisPoint, rotation);
            beam3.EndPoint = rotatePointAboutAxis(beam3.EndPoint, axis, axisPoint, rotation);

            modelBeam1.Position.Depth = Position.DepthEnum.MIDDLE;
            modelBeam1.Position.Plane = Position.PlaneEnum.MIDDLE;
            modelBeam2.Position.Depth = Position.DepthEnum.MIDDLE;
            modelBeam2.Position.Plane = Position.PlaneEnum.MIDDLE;
            modelBeam3.Position.Depth = Position.DepthEnum.MIDDLE;
            modelBeam3.Position.Plane = Position.PlaneEnum.MIDDLE;

            modelBeam1.Finish = "JalvaVex Import";
            modelBeam2.Finish = "JalvaVex Import";
            modelBeam3.Finish = "JalvaVex Import";
            // Modify writes the final geometry, profile and material over the placeholders; each
            // failure is reported separately.
            if (!modelBeam1.Modify())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't Modify beam" + modelBeam1.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't Modify beam {0}", new object[] { modelBeam1.Name });
            }

            if (!modelBeam2.Modify())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't Modify beam" + modelBeam2.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't Modify beam {0}", new object[] { modelBeam2.Name });
            }

            if (!modelBeam3.Modify())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't Modify beam" + modelBeam3.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't Modify beam {0}", new object[] { modelBeam3.Name });
            }
        }

        /// <summary>
        /// Converts a Tekla point to the WELBENEX point type, rotates it with rotatePointAroundAxis
        /// about the line through _axisPoint along _axis by _angle, and returns a new Tekla point;
        /// _point itself is not changed.
        /// </summary>
        private Tekla.Structures.Geometry3d.Point rotatePointAboutAxis(Tekla.Structures.Geometry3d.Point _point,
            WELBENEX.Geometry.Vector _axis, WELBENEX.Geometry.Point _axisPoint, double _angle)
        {
            WELBENEX.Geometry.Point tmpPoint = new WELBENEX.Geometry.Point(_point.X, _point.Y, _point.Z);
            tmpPoint.rotatePointAroundAxis(_axis, _axisPoint, _angle);
            return new Tekla.Structures.Geometry3d.Point(tmpPoint.x, tmpPoint.y, tmpPoint.z);
        }

        /// <summary>
        /// Convert T css.
        /// </summary>
        /// <param name="_tortetraBeam">Input beam.</param>
        private void convertBeamTWeldedLib(WELBENEX.Structure.Beam _tortetraBeam)
        {
            // T_Profile builder: geometry, offsets, material, rotation and system-line handling
            // match import1DMember, with a T string built from Ba, tha, thb and Bb.
            WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
            WELBENEX.Geometry.Polyline geom = _tortetraBeam.geometry;
            Part modelBeam = null;
            if (geom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
            {
                modelBeam = new PolyBeam();
                PolyBeam teklaPoly = modelBeam as PolyBeam;
                WELBENEX.Geometry.Curve line = null;
                double tempX = 0;
                double tempY = 0;
                double tempZ = 0;
                bool b_skip = false;
                // Contour built as in import1DMember: the first point of the first segment, then
                // the last point of each segment.
                for (int actLine = 0; actLine < geom.getEdgeCount(); actLine++)
                {
                    line = geom.getCurve(actLine);
                    if (line.type != WELBENEX.Geometry.Curve.CurveType.Line)
                    {
                        WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                        b_skip = true;
                        break;
                    }
                    WELBENEX.Geometry.Point point = null;
                    if (actLine == 0)
                    {
                        point = line.points[0];
                        tempX = unit.convDef2User(point.x);
                        tempY = unit.convDef2User(point.y);
                        tempZ = unit.convDef2User(point.z);
                        teklaPoly.AddContourPoint(new ContourPoint(new Tekla.Structures.Geometry3d.Point(tempX, tempY, tempZ), null));
                    }
                    point = line.points[line.points.Count - 1];
                    tempX = unit.convDef2User(point.x);
                    tempY = unit.convDef2User(point.y);
                    tempZ = unit.convDef2User(point.z);
                    teklaPoly.AddContourPoint(new ContourPoint(new Tekla.Structures.Geometry3d.Point(tempX, tempY, tempZ), null));
                }
                if (b_skip)
                { return; }
                if (_tortetraBeam.eccentricityY != 0.0 || _tortetraBeam.eccentricityZ != 0.0)
                {
                    WELBENEX.Tools.Logger.Report.Warn(1u, "Tekla polyline bean not support eccentricity.", new object[0]);
                    WELBENEX.Tools.Logger.Report.Warn(2u, "Beam {0} in JalvaVex ey= {1}, ey={2}", new object[] { _tortetraBeam.name, _tortetraBeam.eccentricityY, _tortetraBeam.eccentricityZ });
                }
            }
            else
            {
                WELBENEX.Geometry.Curve onlyOneCurve = geom.getCurve(0);
                if (onlyOneCurve.type != WELBENEX.Geometry.Curve.CurveType.Line)
                {
                    WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                    return;
                }
                modelBeam = new Beam();
                Beam beam = modelBeam as Beam;
                double tmpX = unit.convDef2User(geom.beginPoint.x);
                double tmpY = unit.convDef2User(geom.beginPoint.y);
                double tmpZ = unit.convDef2User(geom.beginPoint.z);
                beam.StartPoint = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                tmpX = unit.convDef2User(geom.endPoint.x);
                tmpY = unit.convDef2User(geom.endPoint.y);
                tmpZ = unit.convDef2User(geom.endPoint.z);
                beam.EndPoint = new Tekla.Structures.Geometry3d.Point(tmpX, tmpY, tmpZ);
                // Offsets chosen by model type, the same at both ends.
                if (Program.manager.modelType == WELBENEX.Helpers.ConverterManager.ModelType.Steel)
                {
                    double offY = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                    double offZ = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
                    beam.StartPointOffset.Dy = beam.EndPointOffset.Dy = offY;
                    beam.StartPointOffset.Dz = beam.EndPointOffset.Dz = offZ;
                }
                else
                {
                    double offY = unit.convDef2User(_tortetraBeam.eccentricityY);
                    double offZ = unit.convDef2User(_tortetraBeam.eccentricityZ);
                    beam.StartPointOffset.Dy = beam.EndPointOffset.Dy = offY;
                    beam.StartPointOffset.Dz = beam.EndPointOffset.Dz = offZ;
                }
            }

            modelBeam.Name = _tortetraBeam.name;
            // E.g. Ba 200, tha 8, thb 12, Bb 150 give T200-8-12-150.
            modelBeam.Profile.ProfileString = ("T"
                + unit.convDef2User(_tortetraBeam.crossSection.Ba).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.tha).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.thb).ToString() + "-"
                + unit.convDef2User(_tortetraBeam.crossSection.Bb).ToString());

            if (_tortetraBeam.crossSection.material != null)
            {
                MaterialPredicate handler = new MaterialPredicate();
                handler.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
                WELBENEX.Mapping.TeklaMaterialMap mat = m_materials.Find(handler.findByEsa)
                    as WELBENEX.Mapping.TeklaMaterialMap;
                if (mat != null)
                {
                    modelBeam.Material.MaterialString = mat.teklaName;
                }
            }

            //extra rotation from LCS
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            modelBeam.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;

            // Same system-line table as import1DMember.
            switch (_tortetraBeam.memberSystemLineAt)
            {
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Line_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.FRONT;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Middle:
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Top:
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Bottom:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Middle:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Top_Top:
                    modelBeam.Position.Depth = Position.DepthEnum.BEHIND;
                    modelBeam.Position.Plane = Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.Centre_Bottom:
                default:
                    modelBeam.Position.Depth = Position.DepthEnum.MIDDLE;
                    modelBeam.Position.Plane = Position.PlaneEnum.MIDDLE;
                    break;
            }

            modelBeam.Finish = "JalvaVex Import";
            // An insert failure is logged and reported; the import continues.
            if (!modelBeam.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam.Name });
            }
        }

        /// <summary>
        /// Convert L lipped css.
        /// </summary>
        /// <param name="_tortetraBeam">Input beam.</param>
        private void convertBeamLWelded(WELBENEX.Structure.Beam _tortetraBeam)
        {
            // Lipped L built as two plates, a flange named Top and a web named Center, joined by
            // one fillet weld, using the same placeholder-insert-then-Modify sequence as
            // convertBeamUWelded.
            WELBENEX.Tools.Units.Unit_mm unit = new WELBENEX.Tools.Units.Unit_mm();
            WELBENEX.Structure.CrossSection css = _tortetraBeam.crossSection;
            WELBENEX.Geometry.Polyline geom = _tortetraBeam.geometry;
            Part modelBeam1 = null;
            Part modelBeam2 = null;

            if (geom.getCurve(0).type != WELBENEX.Geometry.Curve.CurveType.Line)
            {
                WELBENEX.Tools.Logger.Report.Warn(1u, "Beam {0} has unsupported type of geometry and were not loaded", new object[] { _tortetraBeam.name });
                return;
            }

            // As in convertBeamUWelded, lcs sits on the begin point and lcsSecond is a second copy
            // moved to the end point.
            WELBENEX.Geometry.LCS lcs = _tortetraBeam.geometry.getCurve(0).getLcs();
            WELBENEX.Geometry.LCS lcsSecond = _tortetraBeam.geometry.getCurve(0).getLcs();
            lcsSecond.origin = _tortetraBeam.geometry.endPoint;
            WELBENEX.Geometry.Point tmpPoint = null;

            modelBeam1 = new Beam();
            modelBeam2 = new Beam();
            Beam beam1 = modelBeam1 as Beam;
            Beam beam2 = modelBeam2 as Beam;
            // Placeholder points; they are replaced before Modify.
            beam2.StartPoint = new Tekla.Structures.Geometry3d.Point(0, 0, 200);
            beam2.EndPoint = new Tekla.Structures.Geometry3d.Point(100, 0, 200);
            beam1.StartPoint = new Tekla.Structures.Geometry3d.Point(0, 0, 100);
            beam1.EndPoint = new Tekla.Structures.Geometry3d.Point(100, 0, 100);

            //Default. 
            modelBeam2.Profile.ProfileString = "10x10";
            modelBeam2.Material.MaterialString = "S235JR";
            modelBeam1.Profile.ProfileString = "10x10";
            modelBeam1.Material.MaterialString = "S235JR";

            modelBeam2.Name = _tortetraBeam.name + "Top";
            modelBeam1.Name = _tortetraBeam.name + "Center";

            // Both plates are inserted before the weld so the weld can reference them.
            if (!modelBeam2.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam2.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam2.Name });
            }

            if (!modelBeam1.Insert())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam1.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam1.Name });
            }


            Weld weldTop = new Weld();
            weldTop.MainObject = modelBeam2;
            weldTop.SecondaryObject = modelBeam1;
            weldTop.TypeAbove = BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
            weldTop.TypeBelow = BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
            weldTop.LengthAbove = unit.convDef2User(_tortetraBeam.geometry.getLenght());
            weldTop.LengthBelow = unit.convDef2User(_tortetraBeam.geometry.getLenght());
            WELBENEX.Geometry.LCS standardXYLCS = new WELBENEX.Geometry.LCS();
            standardXYLCS.standardLCSMatrix(new WELBENEX.Geometry.Vector(0, 0, 1));
            // The weld goes to −Z when the member LCS shares its XY orientation with the global-Z
            // standard, otherwise to +X.
            if (lcs.isSameXY(standardXYLCS))
                weldTop.Position = Weld.WeldPositionEnum.WELD_POSITION_MINUS_Z;
            else
                weldTop.Position = Weld.WeldPositionEnum.WELD_POSITION_PLUS_X;
            weldTop.AroundWeld = false;
            weldTop.Insert();



            // Flange centre: y = A − Bb/2 and z = −thb/2 − (Ba − thb)/2, which equals −Ba/2.
            // Example: Ba 0.2, thb 0.01, Bb 0.1, A 0.08 give y 0.03 and z −0.1.
            double tmpX = 0;
            double tmpY = -(css.Bb / 2) + css.A;
            double tmpZ = -(css.thb / 2) - (css.Ba - css.thb) / 2;

            tmpPoint = lcs.transPointToGCS(new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ));
            beam2.StartPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(tmpPoint.x),
                unit.convDef2User(tmpPoint.y),
                unit.convDef2User(tmpPoint.z));

            // The web runs on the member line itself, local point (0,0,0).
            tmpX = 0;
            tmpY = 0;
            tmpZ = 0;

            tmpPoint = lcs.transPointToGCS(new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ));
            beam1.StartPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(tmpPoint.x),
                unit.convDef2User(tmpPoint.y),
                unit.convDef2User(tmpPoint.z));


            // End points repeat the start offsets in lcsSecond.
            tmpX = 0;
            tmpY = -(css.Bb / 2) + css.A;
            tmpZ = -(css.thb / 2) - (css.Ba - css.thb) / 2;

            tmpPoint = lcsSecond.transPointToGCS(new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ));
            beam2.EndPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(tmpPoint.x),
                unit.convDef2User(tmpPoint.y),
                unit.convDef2User(tmpPoint.z));

            tmpX = 0;
            tmpY = 0;
            tmpZ = 0;

            tmpPoint = lcsSecond.transPointToGCS(new WELBENEX.Geometry.Point(tmpX, tmpY, tmpZ));
            beam1.EndPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(tmpPoint.x),
                unit.convDef2User(tmpPoint.y),
                unit.convDef2User(tmpPoint.z));



            // Both plates receive the same offsets, chosen by model type.
            if (Program.manager.modelType == WELBENEX.Helpers.ConverterManager.ModelType.Steel)
            {
                double offY = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                double offZ = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
                beam2.EndPointOffset.Dy = beam2.StartPointOffset.Dy = offY;
                beam2.EndPointOffset.Dz = beam2.StartPointOffset.Dz = offZ;
                beam1.EndPointOffset.Dy = beam1.StartPointOffset.Dy = offY;
                beam1.EndPointOffset.Dz = beam1.StartPointOffset.Dz = offZ;
            }
            else
            {
                double offY = unit.convDef2User(_tortetraBeam.eccentricityY);
                double offZ = unit.convDef2User(_tortetraBeam.eccentricityZ);
                beam2.EndPointOffset.Dy = beam2.StartPointOffset.Dy = offY;
                beam2.EndPointOffset.Dz = beam2.StartPointOffset.Dz = offZ;
                beam1.EndPointOffset.Dy = beam1.StartPointOffset.Dy = offY;
                beam1.EndPointOffset.Dz = beam1.StartPointOffset.Dz = offZ;
            }

            modelBeam2.Name = _tortetraBeam.name + "Top";
            modelBeam1.Name = _tortetraBeam.name + "Center";

            // Flange plate thb*Bb and web (Ba − thb)*tha.
            modelBeam2.Profile.ProfileString = unit.convDef2User(css.thb).ToString() + "*" + unit.convDef2User(css.Bb).ToString();
            modelBeam1.Profile.ProfileString = unit.convDef2User(css.Ba - css.thb).ToString() + "*" + unit.convDef2User(css.tha).ToString();

            if (_tortetraBeam.crossSection.material != null)
            {
                MaterialPredicate handler = new MaterialPredicate();
                handler.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
                WELBENEX.Mapping.TeklaMaterialMap mat = m_materials.Find(handler.findByEsa)
                    as WELBENEX.Mapping.TeklaMaterialMap;
                if (mat != null)
                {
                    modelBeam2.Material.MaterialString = mat.teklaName;
                    modelBeam1.Material.MaterialString = mat.teklaName;
                }
            }

            //extra rotation from LCS
            modelBeam2.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;
            modelBeam1.Position.RotationOffset += 180 * _tortetraBeam.alpha / Math.PI;

            modelBeam2.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;
            modelBeam1.Position.RotationOffset += 180 * _tortetraBeam.lcsRotation / Math.PI;


            // Both plates are centred on their own lines.
            modelBeam1.Position.Depth = Position.DepthEnum.MIDDLE;
            modelBeam1.Position.Plane = Position.PlaneEnum.MIDDLE;

            modelBeam2.Position.Depth = Position.DepthEnum.MIDDLE;
            modelBeam2.Position.Plane = Position.PlaneEnum.MIDDLE;

            modelBeam1.Position.Depth = Position.DepthEnum.MIDDLE;
            modelBeam1.Position.Plane = Position.PlaneEnum.MIDDLE;

            modelBeam2.Finish = "JalvaVex Import";
            modelBeam1.Finish = "JalvaVex Import";
            // Modify writes the real geometry, profile and material over the placeholders; each
            // failure is reported on its own.
            if (!modelBeam2.Modify())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam2.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam2.Name });
            }

            if (!modelBeam1.Modify())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't add beam" + modelBeam1.Name);
                WELBENEX.Tools.Logger.Report.Error(1u, "Can't add beam {0}", new object[] { modelBeam1.Name });
            }
        }

        /// <summary>
        /// Get haunch for specific beam.
        /// </summary>
        /// <param name="_project">Project data.</param>
        /// <param name="_tortetraBeam">Beam.</param>
        /// <returns>Haunch data.</returns>
        private WELBENEX.Structure.AddData.Haunch getHaunchForBeam(WELBENEX.Structure.ProjectInfo _project,
            WELBENEX.Structure.Beam _tortetraBeam)
        {
            // Returns the first haunch whose beam has the same name as the given beam, or null;
            // null makes importBeams build the beam without splitting.
            WELBENEX.Structure.AddData.Haunch retVal = null;

            foreach (WELBENEX.Structure.AddData.Haunch haunch in _project.haunch)
            {
                if (haunch.beam.name == _tortetraBeam.name)
                {
                    retVal = haunch;
                    break;
                }
            }

            return retVal;
        }
    }
}
