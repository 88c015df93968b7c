using System;
using System.Collections.Generic;
using WELBENEX.Tools.DBC;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using WELBENEX.Helpers;
using WELBENEX.Tools.Logger;
using WELBENEX.Tools.Units;

namespace DraroNia
{
    /// <summary>
    /// Holds the target model and the material list that every beam converter reads. m_materials is
    /// rebuilt by each importDataToTekla call, and the private converters depend on it having been
    /// filled first. Every part and weld is created through the Tekla Structures API objects
    /// directly, not through m_model.
    /// </summary>
    class TeklaModelConvertor
    {
        /// <summary>
        /// Target model. In this class it is used only for GetInfo and CommitChanges; the parts and
        /// welds created below are inserted through their own Insert calls, and the commits make
        /// them final.
        /// </summary>
        private readonly Tekla.Structures.Model.Model m_model;
        /// <summary>
        /// Tekla material entries matched to the project's materials, filled by importMaterials and
        /// searched by esaMaterial name in every converter. It is null until importMaterials has
        /// run, so calling a converter earlier would make List.Find fail on a null reference.
        /// </summary>
        private System.Collections.Generic.List<WELBENEX.Mapping.MaterialMapImpl> m_materials;


        /// <param name="_model"></param>
        public TeklaModelConvertor(Model _model)
        {
            // Stores the model only; nothing is read or written until importDataToTekla is called.
            this.m_model = _model;
        }


        /// <param name="_project"></param>
        public void importDataToTekla(WELBENEX.Structure.ProjectInfo _project)
        {
            // Precondition check through DBCCond: every step below dereferences _project.
            DBCCond.Require(_project != null, "Project must exist");
            
            // The model name is set and committed on its own before anything else, so a failed
            // commit here is only logged and materials, sections and beams are still imported.
            importProjectData(_project);

			if (!this.m_model.CommitChanges())
            {
                WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't commit project data");
            }
            // Order matters: importMaterials fills m_materials, which every beam converter
            // searches, and importCrossSection writes crossSectionMap onto library sections, which
            // convertCssToTekla reads when the beams are built. Swapping these calls with
            // importBeams would leave beams without materials or mapped profiles.
            importMaterials(_project);

			importCrossSection(_project);

			importBeams(_project);

			// Second commit covers all parts and welds inserted by importBeams; a failure is
			// logged and nothing else is undone or retried.
			if (!this.m_model.CommitChanges())
			{
				WELBENEX.Tools.Logger.LogDefs.logger.Error("Can't commit beams");
			}
        }


		/// <param name="_project"></param>
		private void importProjectData(WELBENEX.Structure.ProjectInfo _project)
		{
            // Reads the model info and overwrites its ModelName with the project's project field.
            // No Modify is called here; the CommitChanges that follows in importDataToTekla is
            // what the caller relies on.
            ModelInfo modelInfo = this.m_model.GetInfo();
            modelInfo.ModelName = _project.project;
		}

        
        /// <param name="_project"></param>
        private void importMaterials(WELBENEX.Structure.ProjectInfo _project)
        {
            // Both checks go through DBCCond: the material map file name must be present and
            // non-empty before the parser opens it.
            DBCCond.Require(Program.manager.materialMapFileName != null, "Material map file name must set");
            DBCCond.Require(Program.manager.materialMapFileName.Length > 0, "Material map file name must set");

            try
            {
                // Parses the whole material map file up front. A MapParserException raised while
                // constructing the parser or reading the container is caught below, logged and
                // rethrown, which stops importDataToTekla before any section or beam is processed.
                WELBENEX.Mapping.TeklaMapParser mapParser = new WELBENEX.Mapping.TeklaMapParser(Program.manager.materialMapFileName);
                System.Collections.Generic.List<WELBENEX.Mapping.MaterialMapImpl> mapContainer = mapParser.readMtrlContainer();
                DBCCond.Invariant(mapContainer != null, "Materials map is incorrected loaded.");

                // Rebuilt on every call, so repeated imports do not accumulate entries. Only
                // matched materials are added; a project material with no map entry is simply
                // absent, and the converters then leave the Tekla default material on parts that
                // use it.
                m_materials = new System.Collections.Generic.List<WELBENEX.Mapping.MaterialMapImpl>();

                foreach (WELBENEX.Structure.Material material in _project.mapMaterials)
                {
                    // MaterialPredicate carries the esaMaterial name to look for, and its
                    // findByEsa method is passed to List.Find, which returns the first entry it
                    // accepts; later entries with the same name are never used.
                    MaterialPredicate predicate = new MaterialPredicate();
                    predicate.esaMaterialName = material.esaMaterial;

                    // The as cast yields null both when no entry matched and when the matched
                    // entry is not a TeklaMaterialMap; both cases take the warning branch and the
                    // material is left out of m_materials.
                    WELBENEX.Mapping.TeklaMaterialMap tMaterial = mapContainer.Find(predicate.findByEsa) as WELBENEX.Mapping.TeklaMaterialMap;

                    if (tMaterial != null)
                    {
                        m_materials.Add(tMaterial);
                        Report.Info(1, "{0} ---> {1}", tMaterial.esaMaterial, tMaterial.teklaName);
                    }
                    else
                    {
                        LogDefs.logger.Warn("Material " + material.name + " is not found using default");
                        Report.Warn(1, "Material {0} is missing in mapping database. It was replaced by default.", material.name);
                    }
                }
            }
            catch (WELBENEX.Mapping.MapParserException _ex)
            {
                // Logs and rethrows the parser exception, so the caller sees the parse failure and
                // no beams are built with an empty material list.
                LogDefs.logger.Error("Exception while load tekla materials map file");
                throw _ex;
            }			
        }


		/// <param name="_project"></param>
		private void importCrossSection(WELBENEX.Structure.ProjectInfo _project)
		{
			// A blank cssMapFileName skips mapping completely. Library sections then keep whatever
			// crossSectionMap they already carry, and convertCssToTekla uses it only if it is a
			// TeklaCrossSection, otherwise DEFAULT_TEKLA_CSS.
			if (Program.manager.cssMapFileName.Length > 0)
			{
				WELBENEX.Mapping.TeklaMapParser mapParser = new WELBENEX.Mapping.TeklaMapParser(Program.manager.cssMapFileName);
				System.Collections.Generic.List<WELBENEX.Mapping.CrossSectionMapImpl> mapContainer = mapParser.readCssContainer();
				// Checked through DBCCond.Require: the parser must return a list before it is
				// searched with Find below.
				DBCCond.Require(mapContainer != null, "Css can't parsed.");

				foreach (WELBENEX.Structure.CrossSection css in _project.crossSections)
				{
					// Only library sections that already carry a crossSectionMap object are looked
					// up, and a hit replaces that object with the Tekla map entry. A library
					// section whose crossSectionMap is null falls to the else-if, where
					// isSupportedGeomCssType returns false for Library, so it gets the replacement
					// warning.
					if (css.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Library && css.crossSectionMap != null)
					{
						CssMapPredicate p = new CssMapPredicate();
						p.esaCss = css;
						// CssMapPredicate receives the whole section, and its esaCssTekla method
						// decides what counts as a match; List.Find returns the first accepted
						// entry, and the as cast turns a non-TeklaCrossSection match into null.
						WELBENEX.Mapping.TeklaCrossSection tCss = mapContainer.Find(p.esaCssTekla) as WELBENEX.Mapping.TeklaCrossSection;
						if (tCss != null)
						{
							// Written back onto the project's section object, so every beam using
							// this section later gets the mapped name from convertCssToTekla.
							css.crossSectionMap = tCss;

                            Report.Info(1, "{0} ---> {1}", css.name, tCss.teklaName);
						}
						else
						{
							// The section keeps its previous map object; unless that is a
							// TeklaCrossSection, convertCssToTekla falls through to
							// DEFAULT_TEKLA_CSS, which is the 10*10 named in the warning.
							Report.Warn(1, "Cross-section {0} is missing in mapping database. It was replaced by 10*10.", css.name);
						}
					}
                    else if (!isSupportedGeomCssType(css.cssType))
                    {
						// Parametric types that convertCssToTekla or a dedicated converter can
						// build need no map and pass silently. Other types, such as Oval or a
						// library section without a map object, are reported here and become
						// DEFAULT_TEKLA_CSS when imported through import1DMember.
						Report.Warn(1, "Cross-section {0} is missing in mapping database. It was replaced by 10*10.", css.name);                        
                    }
				}
			}
            else
            {
                // A missing section map is not an error: beams are still built from parametric
                // strings or the default profile.
                LogDefs.logger.Info("CrossSection map file is not set");
            }
		}
        

        /// <param name="_project"></param>
        private void importBeams(WELBENEX.Structure.ProjectInfo _project)
        {
            // Per-beam dispatch. A beam with a haunch on an I_w or I_wn section and a single
            // straight-line geometry is split into segments. A haunched beam of those types with
            // any other shape is skipped with a warning. A haunch on any other profile is ignored
            // with a warning and the beam is imported prismatic. Beams without a haunch go
            // straight to convertNormalBeam.
            foreach (WELBENEX.Structure.Beam beam in _project.beams)
            {
                // Matching is by beam name, so each beam gets at most the first haunch listed
                // under its name, and null when there is none.
                WELBENEX.Structure.AddData.Haunch haunch = getHaunchForBeam(_project, beam);
                if (haunch != null)
                {
                    if (haunch.crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.I_w ||
                        haunch.crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.I_wn)
                    {
                        if (beam.geometry.getGeneralShape() == WELBENEX.Export.Shape.Line)
                        {
                            convertHaunchedBeam(beam, haunch);
                        }
                        else
                        {
                            Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", beam.name);
                        }

                    }
                    else
                    {
                        Report.Warn(1, "A haunched beam with a profile '{0}' is not supported. It is imported as a prismatic beam.", haunch.crossSection.name);
                        this.convertNormalBeam(beam);
                    }
                }
                else
                {
                    this.convertNormalBeam(beam);
                }
            }
        }


        /// <param name="_beam"></param>
        /// <param name="_haunch"></param>
        private void convertHaunchedBeam(WELBENEX.Structure.Beam _beam, WELBENEX.Structure.AddData.Haunch _haunch)
        {
            // Remains null for the total-length positions, where the whole beam becomes one
            // tapered part and no prismatic remainder is created, and for Both when the split
            // falls in the middle.
            WELBENEX.Structure.Beam normalBeam = null;

            // Only top-surface and bottom-surface haunches are handled; any other alignment leaves
            // the beam out of the model with only a warning.
            if (_haunch.aligment != WELBENEX.Export.Alignment.bottom_surface && _haunch.aligment != WELBENEX.Export.Alignment.top_surface)
            {
                Report.Warn(1, "Beam {0} has unsupported type of Haunch and were not loaded", _beam.name);
                return;
            }

            // When the haunch flange width (parameter Bb) differs from the beam's by more than
            // 0.00001, no tapered WI profile can be formed. The beam is then imported once,
            // unsplit, with a rectangular section named Default of H = B = 0.1, and the haunch is
            // dropped.
            if (!isSupportedHaunchPartGeom(_beam, _haunch))
			{
				normalBeam = new WELBENEX.Structure.Beam(_beam);
				normalBeam.crossSection = new WELBENEX.Structure.CrossSection("Default", WELBENEX.Structure.CrossSection.CssGeometryType.Rectangle);
				normalBeam.crossSection.H = 0.1;
				normalBeam.crossSection.B = 0.1;
				this.convertNormalBeam(normalBeam);
				return;
			}

            WELBENEX.Structure.Beam rightHaunch = null;
            WELBENEX.Structure.Beam leftHaunch = null;

            // Length of each tapered segment along the axis. With Rela coordinates the stored
            // value is a fraction of the beam length: 0.2 on a beam 5.0 long gives 1.0. For the
            // total-length positions it stays 0 and only the mid-split test for Both_total_length
            // reads it, which does not depend on it.
            double haunchLength = 0.0;
            if (_haunch.position == WELBENEX.Export.HaunchPosition.Begin || _haunch.position == WELBENEX.Export.HaunchPosition.Both
                || _haunch.position == WELBENEX.Export.HaunchPosition.End)
            {
                haunchLength = _haunch.length;
                if (_haunch.coordinate == WELBENEX.Export.CoordDef.Rela)
                {
                    haunchLength *= _beam.geometry.getLenght();
                }
            }

            // Begin: the split point lies haunchLength from the begin point towards the end.
            // Example: begin (0,0,0), end (5,0,0), haunchLength 1 gives split (1,0,0), a tapered
            // left part (0,0,0)-(1,0,0) and a prismatic rest (1,0,0)-(5,0,0). Both segments take
            // the haunch's cross-section.
            if (_haunch.position == WELBENEX.Export.HaunchPosition.Begin)
            {
                WELBENEX.Geometry.Vector origin = new WELBENEX.Geometry.Vector(_beam.geometry.beginPoint);
                WELBENEX.Geometry.Vector split = new WELBENEX.Geometry.Vector(_beam.geometry.endPoint);
                // The direction end minus begin is normalised, scaled to haunchLength and added
                // back to the origin, giving the point at that distance along the axis; the same
                // pattern is used for every split point below.
                split.subtraction(origin);
                split.Normalize();
                split.rescal(haunchLength);
                split.addition(origin);

                leftHaunch = new WELBENEX.Structure.Beam(_beam);
                leftHaunch.geometry = new WELBENEX.Geometry.Polyline(new WELBENEX.Geometry.Line(_beam.geometry.beginPoint, new WELBENEX.Geometry.Point(split.x, split.y, split.z)));
                leftHaunch.crossSection = _haunch.crossSection;

                normalBeam = new WELBENEX.Structure.Beam(_beam);
                normalBeam.geometry = new WELBENEX.Geometry.Polyline(new WELBENEX.Geometry.Line(new WELBENEX.Geometry.Point(split.x, split.y, split.z), _beam.geometry.endPoint));
                normalBeam.crossSection = _haunch.crossSection;
            }
            else if (_haunch.position == WELBENEX.Export.HaunchPosition.End)
            {
                // End mirrors Begin: the direction is measured from the end point back towards the
                // begin point, so the tapered part is the last haunchLength of the beam. With the
                // same example the split is (4,0,0), the prismatic part runs 0 to 4 and the right
                // haunch 4 to 5.
                WELBENEX.Geometry.Vector origin = new WELBENEX.Geometry.Vector(_beam.geometry.endPoint);
                WELBENEX.Geometry.Vector split = new WELBENEX.Geometry.Vector(_beam.geometry.beginPoint);
                split.subtraction(origin);
                split.Normalize();
                split.rescal(haunchLength);
                split.addition(origin);

                rightHaunch = new WELBENEX.Structure.Beam(_beam);
                rightHaunch.geometry = new WELBENEX.Geometry.Polyline(new WELBENEX.Geometry.Line(new WELBENEX.Geometry.Point(split.x, split.y, split.z), _beam.geometry.endPoint));
                rightHaunch.crossSection = _haunch.crossSection;

                normalBeam = new WELBENEX.Structure.Beam(_beam);
                normalBeam.geometry = new WELBENEX.Geometry.Polyline(new WELBENEX.Geometry.Line(_beam.geometry.beginPoint, new WELBENEX.Geometry.Point(split.x, split.y, split.z)));
                normalBeam.crossSection = _haunch.crossSection;
            }
            else if (_haunch.position == WELBENEX.Export.HaunchPosition.Begin_total_length)
            {
                // Begin_total_length: the whole beam becomes the left tapered part; its geometry
                // is the one the new Beam was built from, and there is no prismatic part.
                leftHaunch = new WELBENEX.Structure.Beam(_beam);
                leftHaunch.crossSection = _haunch.crossSection;
            }
            else if (_haunch.position == WELBENEX.Export.HaunchPosition.End_total_length)
            {
                // End_total_length: the whole beam becomes the right tapered part, mirroring the
                // case above.
                rightHaunch = new WELBENEX.Structure.Beam(_beam);
                rightHaunch.crossSection = _haunch.crossSection;
            }
            else if (_haunch.position == WELBENEX.Export.HaunchPosition.Both || _haunch.position == WELBENEX.Export.HaunchPosition.Both_total_length)
            {
                // Split at mid-length when both ends taper over the full length, or when two
                // haunches of haunchLength would meet or overlap. On a beam 5.0 long, haunchLength
                // 3 satisfies 3 >= 2.5, so the parts are 0-2.5 and 2.5-5 with no middle;
                // haunchLength 1 gives 0-1 tapered, 1-4 prismatic and 4-5 tapered.
                bool splitInMiddle = _haunch.position == WELBENEX.Export.HaunchPosition.Both_total_length
                    || haunchLength >= _beam.geometry.getLenght() / 2.0;

                if (splitInMiddle)
                {
                    // The midpoint is found with the same normalise-scale-add steps, using half
                    // the beam length as the distance.
                    WELBENEX.Geometry.Vector origin = new WELBENEX.Geometry.Vector(_beam.geometry.beginPoint);
                    WELBENEX.Geometry.Vector middle = new WELBENEX.Geometry.Vector(_beam.geometry.endPoint);
                    middle.subtraction(origin);
                    middle.Normalize();
                    middle.rescal(_beam.geometry.getLenght() / 2.0);
                    middle.addition(origin);

                    // In this branch the two halves keep the section of the beam they were built
                    // from; only the haunch passed to convertHaunchPartBeam describes the taper.
                    leftHaunch = new WELBENEX.Structure.Beam(_beam);
                    leftHaunch.geometry = new WELBENEX.Geometry.Polyline(new WELBENEX.Geometry.Line(_beam.geometry.beginPoint, new WELBENEX.Geometry.Point(middle.x, middle.y, middle.z)));

                    rightHaunch = new WELBENEX.Structure.Beam(_beam);
                    rightHaunch.geometry = new WELBENEX.Geometry.Polyline(new WELBENEX.Geometry.Line(new WELBENEX.Geometry.Point(middle.x, middle.y, middle.z), _beam.geometry.endPoint));
                }
                else
                {
                    WELBENEX.Geometry.Vector leftOrigin = new WELBENEX.Geometry.Vector(_beam.geometry.beginPoint);
                    WELBENEX.Geometry.Vector leftEnd = new WELBENEX.Geometry.Vector(_beam.geometry.endPoint);
                    leftEnd.subtraction(leftOrigin);
                    leftEnd.Normalize();
                    leftEnd.rescal(haunchLength);
                    leftEnd.addition(leftOrigin);

                    leftHaunch = new WELBENEX.Structure.Beam(_beam);
                    leftHaunch.geometry = new WELBENEX.Geometry.Polyline(new WELBENEX.Geometry.Line(_beam.geometry.beginPoint, new WELBENEX.Geometry.Point(leftEnd.x, leftEnd.y, leftEnd.z)));

                    WELBENEX.Geometry.Vector rightOrigin = new WELBENEX.Geometry.Vector(_beam.geometry.endPoint);
                    WELBENEX.Geometry.Vector rightStart = new WELBENEX.Geometry.Vector(_beam.geometry.beginPoint);
                    rightStart.subtraction(rightOrigin);
                    rightStart.Normalize();
                    rightStart.rescal(haunchLength);
                    rightStart.addition(rightOrigin);

                    rightHaunch = new WELBENEX.Structure.Beam(_beam);
                    rightHaunch.geometry = new WELBENEX.Geometry.Polyline(new WELBENEX.Geometry.Line(new WELBENEX.Geometry.Point(rightStart.x, rightStart.y, rightStart.z), _beam.geometry.endPoint));

                    normalBeam = new WELBENEX.Structure.Beam(_beam);
                    // The prismatic middle runs exactly between the two tapered parts, taking the
                    // left part's end point and the right part's begin point, so the three
                    // segments meet at shared points.
                    normalBeam.geometry = new WELBENEX.Geometry.Polyline(new WELBENEX.Geometry.Line(leftHaunch.geometry.endPoint, rightHaunch.geometry.beginPoint));
                }
            }

            // Segments of zero length are skipped: for example Begin with haunchLength equal to
            // the beam length leaves an empty prismatic rest. The prismatic part is created first,
            // then the left and then the right tapered part.
            if (normalBeam != null && normalBeam.geometry.getLenght() > 0.0)
            {
                this.convertNormalBeam(normalBeam);
            }

            if (leftHaunch != null && leftHaunch.geometry.getLenght() > 0.0)
            {
                // Each tapered part gets its own Haunch built from the original, with an L or R
                // appended to its name and a total-length position. convertHaunchPartBeam requires
                // that position, convertHauchCssString uses it to tell the begin side from the end
                // side, and the suffixed name becomes part of the Tekla part name.
                WELBENEX.Structure.AddData.Haunch leftPartHaunch = new WELBENEX.Structure.AddData.Haunch(_haunch);
                leftPartHaunch.name += "L";
                leftPartHaunch.position = WELBENEX.Export.HaunchPosition.Begin_total_length;
                convertHaunchPartBeam(leftHaunch, leftPartHaunch);
            }

            if (rightHaunch != null && rightHaunch.geometry.getLenght() > 0.0)
            {
                WELBENEX.Structure.AddData.Haunch rightPartHaunch = new WELBENEX.Structure.AddData.Haunch(_haunch);
                rightPartHaunch.name += "R";
                rightPartHaunch.position = WELBENEX.Export.HaunchPosition.End_total_length;
                convertHaunchPartBeam(rightHaunch, rightPartHaunch);
            }
        }

        /// <param name="_beam"></param>
        /// <param name="_haunch"></param>
        /// <returns></returns>
		private bool isSupportedHaunchPartGeom(WELBENEX.Structure.Beam _beam, WELBENEX.Structure.AddData.Haunch _haunch)
		{
			switch (_beam.crossSection.cssType)
			{
				case WELBENEX.Structure.CrossSection.CssGeometryType.I_w :
				case WELBENEX.Structure.CrossSection.CssGeometryType.I_wn :
					if (Math.Abs(_haunch.getParam("Bb") - _beam.crossSection.Bb) <= 0.00001)//0.01 mm
					{
						return true;
					}
					else
					{
						return false;
					}
				default: 
					return true;
			}
		}


		/// <param name="beam"></param>
		private void convertNormalBeam(WELBENEX.Structure.Beam beam)
        {
            // Routes by section type: I_w, I_wn and T get WI or T profile strings built here, U_w
            // and L_w are assembled from plates, and every other type, library sections included,
            // goes through import1DMember and convertCssToTekla.
            switch (beam.crossSection.cssType)
            {
				case WELBENEX.Structure.CrossSection.CssGeometryType.I_w :
                    this.convertBeamIWeldedLib(beam);
                    break;
				case WELBENEX.Structure.CrossSection.CssGeometryType.I_wn:
                    this.convertBeamInWeldedLib(beam);
                    break;
				case WELBENEX.Structure.CrossSection.CssGeometryType.U_w:
                    this.convertBeamUWelded(beam);
                    break;
				case WELBENEX.Structure.CrossSection.CssGeometryType.T:
                    this.convertBeamTWeldedLib(beam);
                    break;
				case WELBENEX.Structure.CrossSection.CssGeometryType.L_w:
					this.convertBeamLWelded(beam);
					break;
                default:
					this.import1DMember(beam);
                    break;
            }
        }

        /// <param name="_beam"></param>
        /// <param name="_haunch"></param>
        private void convertHaunchPartBeam(WELBENEX.Structure.Beam _beam, WELBENEX.Structure.AddData.Haunch _haunch)
        {
            // In this class only convertHaunchedBeam calls this method, and always with
            // Begin_total_length or End_total_length; convertHauchCssString depends on that to
            // know at which end the haunch lies.
            DBCCond.Require(_haunch.position == WELBENEX.Export.HaunchPosition.Begin_total_length || _haunch.position == WELBENEX.Export.HaunchPosition.End_total_length, "Haunch must be on total length type");

            Unit_mm unit = new Unit_mm();
            
            WELBENEX.Geometry.Polyline beamGeom = _beam.geometry;

            // Only a single straight segment is accepted: polyline geometry and a first curve that
            // is not a Line both skip the part with a warning and nothing is inserted.
            if (beamGeom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
            {
                Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _beam.name);
                return;
            }

            WELBENEX.Geometry.Curve firstGeom = beamGeom.getCurve(0);

            if (firstGeom.type != WELBENEX.Geometry.Curve.CurveType.Line)
            {
                Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _beam.name);
                return;
            }

            // part and tBeam refer to the same new Beam; the typed reference is needed for
            // StartPoint, EndPoint and the end offsets.
            Part part = new Beam();
            Beam tBeam = part as Beam;

            // Converted coordinates are kept in locals because the decrease correction at the end
            // rebuilds the segment direction from them, independent of the start/end swap applied
            // to the part.
            double xMinUser = unit.convDef2User(beamGeom.beginPoint.x);
            double yMinUser = unit.convDef2User(beamGeom.beginPoint.y);
            double zMinUser = unit.convDef2User(beamGeom.beginPoint.z);

            double xMaxUser = unit.convDef2User(beamGeom.endPoint.x);
            double yMaxUser = unit.convDef2User(beamGeom.endPoint.y);
            double zMaxUser = unit.convDef2User(beamGeom.endPoint.z);

            tBeam.StartPoint = new Tekla.Structures.Geometry3d.Point(xMinUser, yMinUser, zMinUser);
            tBeam.EndPoint = new Tekla.Structures.Geometry3d.Point(xMaxUser, yMaxUser, zMaxUser);

			// In a Structural model the eccentricities are increased by cadRafterPurilingOffsetY
			// and cadRafterPurilingOffsetZ; other model types use the eccentricities alone. Start
			// and end get equal offsets, so the part moves parallel to its axis.
			if (Program.manager.modelType == PluginManager.NordeVanModel.Structural)
			{
				tBeam.StartPointOffset.Dy = tBeam.EndPointOffset.Dy = unit.convDef2User(_beam.eccentricityY + _beam.cadRafterPurilingOffsetY);
				tBeam.StartPointOffset.Dz = tBeam.EndPointOffset.Dz = unit.convDef2User(_beam.eccentricityZ + _beam.cadRafterPurilingOffsetZ);
			}
			else
			{
				tBeam.StartPointOffset.Dy = tBeam.EndPointOffset.Dy = unit.convDef2User(_beam.eccentricityY);
				tBeam.StartPointOffset.Dz = tBeam.EndPointOffset.Dz = unit.convDef2User(_beam.eccentricityZ);
			}

            // The part name is the beam name followed by the haunch name, which already carries
            // the L or R suffix added in convertHaunchedBeam.
            tBeam.Name = _beam.name + _haunch.name;

            bool swapStartEnd = false;
            bool isUpsideDown = false;
            double haunchOffset = 0.0;
            bool isDecreaseCss = false;

            // convertHauchCssString returns the profile and sets the four ref flags. The initial
            // false and 0 values remain whenever it returns DEFAULT_TEKLA_CSS, and for an
            // equal-height I_w it leaves _isDecreaseCss false, so no offset correction is applied
            // then.
            tBeam.Profile.ProfileString = convertHauchCssString(_beam.crossSection, _haunch, ref swapStartEnd, ref isUpsideDown, ref haunchOffset, ref isDecreaseCss);

            if (_beam.crossSection.material != null)
            {
                MaterialPredicate predicate = new MaterialPredicate();
                predicate.esaMaterialName = _beam.crossSection.material.esaMaterial;

                // Searches the materials matched by importMaterials. When nothing matches, the
                // part keeps the Tekla default material, and the report names both the unmatched
                // esaMaterial and that default MaterialString.
                WELBENEX.Mapping.TeklaMaterialMap tMaterial = m_materials.Find(predicate.findByEsa) as WELBENEX.Mapping.TeklaMaterialMap;
                if (tMaterial != null)
                {
                    tBeam.Material.MaterialString = tMaterial.teklaName;
                }
                else
                {
                    LogDefs.logger.Warn("Material is not found use default");
                    Report.Warn(1, "Material '{0}' is not found, used Tekla default material '{1}'.", _beam.crossSection.material.esaMaterial, tBeam.Material.MaterialString);
                }
            }

            // The WI string from convertHauchCssString always lists the larger height first; when
            // it sets _isSwapStartEnd, the start and end points are exchanged so the part runs the
            // other way along the same segment.
            if (swapStartEnd)
            {
                Point startPoint = tBeam.StartPoint;
                tBeam.StartPoint = tBeam.EndPoint;
                tBeam.EndPoint = startPoint;
            }

            bool swapAxes = false;

            // Direction of the first curve from its second point to its first, normalised. A dot
            // product of exactly zero with global Z means the segment is horizontal; only then,
            // and only for a decreasing taper on the begin side, swapAxes is set. Any slight slope
            // gives a non-zero product and leaves swapAxes false.
            WELBENEX.Geometry.Vector ax1 = new WELBENEX.Geometry.Vector(firstGeom.points[0]);
            WELBENEX.Geometry.Vector ax2 = new WELBENEX.Geometry.Vector(firstGeom.points[1]);
            ax1.subtraction(ax2);
            ax1.Normalize();
            double scalar = ax1.scalarProduct(new WELBENEX.Geometry.Vector(0, 0, 1));
            if (scalar == 0)
            {
                if (isDecreaseCss && _haunch.position == WELBENEX.Export.HaunchPosition.Begin_total_length)
                {
                    swapAxes = true;
                }
            }

            // top_surface uses BELOW and the default case uses TOP, each switching to the other
            // when swapAxes or swapStartEnd is set. Left and right surfaces map to FRONT and BACK,
            // but convertHaunchedBeam passes only top-surface and bottom-surface haunches, so
            // bottom_surface takes the default branch.
            switch (_haunch.aligment)
            {
                case WELBENEX.Export.Alignment.top_surface :
					if (swapAxes || swapStartEnd)
					{
						tBeam.Position.Rotation = Tekla.Structures.Model.Position.RotationEnum.TOP;
					}
					else
					{
                        tBeam.Position.Rotation = Tekla.Structures.Model.Position.RotationEnum.BELOW;
					}
                    break;
                case WELBENEX.Export.Alignment.left_surface :
                    tBeam.Position.Rotation = Tekla.Structures.Model.Position.RotationEnum.FRONT;
                    break;
                case WELBENEX.Export.Alignment.right_surface :
                    tBeam.Position.Rotation = Tekla.Structures.Model.Position.RotationEnum.BACK;
                    break;
                default:
					if (swapAxes || swapStartEnd)
					{
						tBeam.Position.Rotation = Tekla.Structures.Model.Position.RotationEnum.BELOW;
					}
					else
					{
                        tBeam.Position.Rotation = Tekla.Structures.Model.Position.RotationEnum.TOP;
					}
                    break;
            }
 
			// For upside-down cases the profile is turned by 180 degrees before alpha and
			// lcsRotation are added in degrees through the factor 180/π.
			if (isUpsideDown)
			{
				tBeam.Position.RotationOffset += 180;
			}

            // alpha
            tBeam.Position.RotationOffset += 180.0 * _beam.alpha / Math.PI;

            // LocalRotation
            tBeam.Position.RotationOffset += 180.0 * _beam.lcsRotation / Math.PI;

            // Reversing the ends reverses the part's local axis, so the accumulated rotation is
            // negated. Example: upside down (180) plus alpha π/6 (30) and zero lcsRotation gives
            // 210, which becomes -210.
            if (swapStartEnd)
            {                    
                tBeam.Position.RotationOffset *= -1;
            }

            // Every alignment case sets Depth and Plane to MIDDLE, so each tapered part is centred
            // on its reference line; the alignment only affects the Rotation chosen above.
            switch (_haunch.aligment)
            {
                case WELBENEX.Export.Alignment.top_surface:
                    tBeam.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
					tBeam.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.Alignment.left_surface:
					tBeam.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    tBeam.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.Alignment.right_surface:
					tBeam.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    tBeam.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.Alignment.bottom_surface:
                    tBeam.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
					tBeam.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.Alignment.centre_line:
                    tBeam.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
					tBeam.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    break;
                default:
                    tBeam.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
					tBeam.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    break;
            }

			// All parts created in this class get the same Finish text.
			tBeam.Finish = "JalvaVex Import";
            // An Insert failure is logged and reported but not thrown, so the import continues
            // with the next part.
            if (!tBeam.Insert())
            {
                LogDefs.logger.Error("Can't add beam" + tBeam.Name);
				Report.Error(1, "Can't add beam {0}", tBeam.Name);
            }

			// For a decreasing taper the inserted part is shifted by half of haunchOffset, the
			// height difference between section and haunch. A local frame is built along the
			// unswapped start-to-end direction, with its third axis reversed. The point
			// (0,0,haunchOffset/2) in that frame is mapped to global coordinates, and the vector
			// from it back to the origin is added to both end offsets. Example: Ba 0.5 and haunch
			// height 0.34 give haunchOffset convDef2User(0.16), so the part moves by half of that.
			if (isDecreaseCss)
			{
				WELBENEX.Geometry.Vector start = new WELBENEX.Geometry.Vector(xMinUser, yMinUser, zMinUser);
				WELBENEX.Geometry.Vector end = new WELBENEX.Geometry.Vector(xMaxUser, yMaxUser, zMaxUser);
				end.subtraction(start);
				WELBENEX.Geometry.LCS transfMatrix = new WELBENEX.Geometry.LCS();

				transfMatrix.axes = transfMatrix.standardLCSMatrix(end);
				transfMatrix.origin = new WELBENEX.Geometry.Point(xMinUser, yMinUser, zMinUser);
				transfMatrix.axes[2] = transfMatrix.axes[2] * -1;
				WELBENEX.Geometry.Point correctionVec = transfMatrix.transPointToGCS(new WELBENEX.Geometry.Point(0, 0, haunchOffset / 2));
				Point tCorrectionVec = new Tekla.Structures.Geometry3d.Point(correctionVec.x, correctionVec.y, correctionVec.z);

				tBeam.StartPointOffset.Dx += transfMatrix.origin.x - tCorrectionVec.X;
				tBeam.StartPointOffset.Dy += transfMatrix.origin.y - tCorrectionVec.Y;
				tBeam.StartPointOffset.Dz += transfMatrix.origin.z - tCorrectionVec.Z;

				tBeam.EndPointOffset.Dx += transfMatrix.origin.x - tCorrectionVec.X;
				tBeam.EndPointOffset.Dy += transfMatrix.origin.y - tCorrectionVec.Y;
				tBeam.EndPointOffset.Dz += transfMatrix.origin.z - tCorrectionVec.Z;

				// Modify sends the adjusted offsets of the already inserted part to the model; a
				// failure is logged and reported only.
				if (!tBeam.Modify())
				{
					LogDefs.logger.Error("Can't modify beam" + tBeam.Name);
					Report.Error(1, "Can't modify beam {0}", tBeam.Name);
				}
			}
        }

        /// <summary>
        /// Convertor WELBENEX.Structure.CrossSection to use in Tekla.Structures.Model.
        /// </summary>
        /// <param name="_crossSection"></param>
        /// <returns></returns>
        private string convertCssToTekla(WELBENEX.Structure.CrossSection _crossSection)
        {
            // A section whose crossSectionMap is a TeklaCrossSection, as set by
            // importCrossSection, uses that entry's teklaName unchanged. Otherwise a parametric
            // profile string is built from dimensions passed through convDef2User, and any type
            // without a branch here gets DEFAULT_TEKLA_CSS. The result is never null.
            String csString = null;

            if (_crossSection.crossSectionMap is WELBENEX.Mapping.TeklaCrossSection)
            {
                WELBENEX.Mapping.TeklaCrossSection css2use;
                css2use = _crossSection.crossSectionMap as WELBENEX.Mapping.TeklaCrossSection;
                csString = css2use.teklaName;
            }
            else
            {
                Unit_mm unit = new Unit_mm();
                // Rectangle: height H, then width B, joined by *. Example: H 0.3 and B 0.2 give
                // convDef2User(0.3), then *, then convDef2User(0.2).
                if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Rectangle)
                {
                    double h = unit.convDef2User(_crossSection.H);
                    csString = h.ToString() + "*" + unit.convDef2User(_crossSection.B).ToString();
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.I)
                {
                    // I: the HI prefix, height H and web thickness s, then flange thickness ta
                    // with width B written twice, because this type stores a single flange size
                    // that is used for both flanges.
                    csString = "HI" + unit.convDef2User(_crossSection.H).ToString() +
                               "-" + unit.convDef2User(_crossSection.s).ToString() +
                               "-" + unit.convDef2User(_crossSection.ta).ToString() +
                               "*" + unit.convDef2User(_crossSection.B).ToString() +
                               "-" + unit.convDef2User(_crossSection.ta).ToString() +
                               "*" + unit.convDef2User(_crossSection.B).ToString();
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.L_g)
                {
                    // L: H, B and leg thickness sh; th is not written, which the check below
                    // reports.
                    csString = "L" + unit.convDef2User(_crossSection.H).ToString() +
                        "*" + unit.convDef2User(_crossSection.B).ToString() +
                        "*" + unit.convDef2User(_crossSection.sh).ToString();

                    // Double.Epsilon is the smallest positive double, so this is in effect an
                    // exact inequality check: any difference between sh and th at all triggers the
                    // warning.
                    if (Math.Abs(_crossSection.sh - _crossSection.th) > Double.Epsilon)
                    {
                        Report.Warn(1, "L profile {0} with different sh and th param. Tekla profile allow only set sh.", _crossSection.name);
                    }
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Z)
                {
                    // Z: width B, then the sum A + C as the second dimension, then thickness tha.
                    // thb1 and thb2 are not written, and the check below reports any difference
                    // from tha.
                    csString = "Z" + unit.convDef2User(_crossSection.B).ToString() +
                               "*" + unit.convDef2User(_crossSection.A + _crossSection.C).ToString() +
                               "*" + unit.convDef2User(_crossSection.tha).ToString();

                    if (Math.Abs(_crossSection.tha - _crossSection.thb1) > Double.Epsilon
                        || Math.Abs(_crossSection.tha - _crossSection.thb2) > Double.Epsilon)
                    {
                        Report.Warn(1, "Z profile {0} with different tha,thb and thb1 param. Tekla profile allow only set tha.", _crossSection.name);
                    }
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.U_g)
                {
                    // U: width B comes before height H, the reverse of the L string, followed by
                    // sh; th is not written.
                    csString = "U" + unit.convDef2User(_crossSection.B).ToString() +
							   "*" + unit.convDef2User(_crossSection.H).ToString() +
							   "*" + unit.convDef2User(_crossSection.sh).ToString();

                    if (Math.Abs(_crossSection.sh - _crossSection.th) > Double.Epsilon)
                    {
                        Report.Warn(1, "U profile {0} with different sh and th param. Tekla profile allow only set sh.", _crossSection.name);
                    }
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Full_circle)
                {
                    // Full circle: D prefix and diameter only.
                    csString = "D" + unit.convDef2User(_crossSection.D).ToString();
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.O)
                {
                    // O: P prefix with A, B and wall thickness tha; thb is not written.
                    csString = "P" + unit.convDef2User(_crossSection.A).ToString() +
                        "*" + unit.convDef2User(_crossSection.B).ToString() +
                        "*" + unit.convDef2User(_crossSection.tha).ToString();

                    if (Math.Abs(_crossSection.tha - _crossSection.thb) > Double.Epsilon)
                    {
                        Report.Warn(1, "O profile {0} with different tha and thb param. Tekla profile allow only set tha.", _crossSection.name);
                    }
                }
                else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.Circle)
                {
                    // Circle: TUBE prefix with diameter D and wall thickness t.
                    csString = "TUBE" + unit.convDef2User(_crossSection.D).ToString() + 
                               "*" + unit.convDef2User(_crossSection.t).ToString();                    
                }
                else
                {
                    csString = DEFAULT_TEKLA_CSS;
                }
            }

            // DBCCond postcondition: every branch above assigns a string, so this holds for all
            // section types.
            DBCCond.Ensure(csString != null, "CrossSection mus be set.");

            return csString;
        }

        /// <param name="_type"></param>
        /// <returns></returns>
        private bool isSupportedGeomCssType(WELBENEX.Structure.CrossSection.CssGeometryType _type)
        {
            // Lists the section types that convertCssToTekla or a converter in convertNormalBeam
            // can build without a map. Oval, Library and any unlisted type return false. In this
            // class only importCrossSection reads the result, and only to decide whether to warn.
            bool retVal = false;

            switch (_type)
            {
                case WELBENEX.Structure.CrossSection.CssGeometryType.Circle:
                case WELBENEX.Structure.CrossSection.CssGeometryType.I:
                case WELBENEX.Structure.CrossSection.CssGeometryType.L_g:
                case WELBENEX.Structure.CrossSection.CssGeometryType.O:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Rectangle:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Full_circle:
                case WELBENEX.Structure.CrossSection.CssGeometryType.T:
                case WELBENEX.Structure.CrossSection.CssGeometryType.U_g:
                case WELBENEX.Structure.CrossSection.CssGeometryType.I_w:
                case WELBENEX.Structure.CrossSection.CssGeometryType.I_wn:
				case WELBENEX.Structure.CrossSection.CssGeometryType.U_w:
				case WELBENEX.Structure.CrossSection.CssGeometryType.L_w:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Z:
                    retVal = true;
                    break;
                case WELBENEX.Structure.CrossSection.CssGeometryType.Oval:
                case WELBENEX.Structure.CrossSection.CssGeometryType.Library:
                default:
                    retVal = false;
                    break;
            }

            return retVal;
        }


        /// <param name="_tortetraBeam"></param>
        private void import1DMember(WELBENEX.Structure.Beam _tortetraBeam)
        {
            // Generic converter for every section type without its own converter. Polyline
            // geometry becomes a PolyBeam through its contour points; single straight geometry
            // becomes a Beam with start, end and offsets. Then name, profile, mapped material,
            // rotation and reference-line position are applied and the part is inserted. Any
            // non-line curve skips the member before Insert.
            Unit_mm unit = new Unit_mm();

            WELBENEX.Geometry.Polyline beamGeom = _tortetraBeam.geometry;

            Part part = null;

            if (beamGeom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
            {
                part = new PolyBeam();
                PolyBeam tBeam = part as PolyBeam;

                WELBENEX.Geometry.Curve geom = null;
                double x = 0;
                double y = 0;
                double z = 0;
                bool wasBreak = false;

                // Contour points are the first point of the first edge, then the last point of
                // every edge, so n straight edges give n+1 points: edges A-B and B-C give A, B, C.
                // Points between an edge's first and last entries are not used.
                for (int i = 0; i < beamGeom.getEdgeCount(); i++)
                {
                    geom = beamGeom.getCurve(i);

                    // A single non-line edge aborts the whole member: the loop breaks and the
                    // method returns right after it, so no part is inserted.
                    if (geom.type != WELBENEX.Geometry.Curve.CurveType.Line)
                    {
                        Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _tortetraBeam.name);
                        wasBreak = true;
                        break;
                    }

                    WELBENEX.Geometry.Point points = null;

                    // first point
                    if (i == 0)
                    {
                        points = geom.points[0];

                        x = unit.convDef2User(points.x);
                        y = unit.convDef2User(points.y);
                        z = unit.convDef2User(points.z);

                        tBeam.AddContourPoint(new ContourPoint(new Point(x, y, z), null));
                    }

                    // second point
                    points = geom.points[geom.points.Count - 1];

                    x = unit.convDef2User(points.x);
                    y = unit.convDef2User(points.y);
                    z = unit.convDef2User(points.z);

                    tBeam.AddContourPoint(new ContourPoint(new Point(x, y, z), null));
                }

                if (wasBreak)
                {
                    return;
                }

                // No end offsets are set on a PolyBeam. The warning is issued only when
                // eccentricityY and eccentricityZ are both non-zero, and a second report line
                // gives their values.
                if (_tortetraBeam.eccentricityY != 0 && _tortetraBeam.eccentricityZ != 0)
                {
                    Report.Warn(1, "Tekla polyline bean not support eccentricity.");
                    Report.Warn(2, "Beam {0} in JalvaVex ey= {1}, ey={2}", _tortetraBeam.name, _tortetraBeam.eccentricityY, _tortetraBeam.eccentricityZ);
                }
            }
            else
            {
                // For non-polyline shapes only the first curve is checked, and the part runs from
                // the geometry's beginPoint to its endPoint.
                WELBENEX.Geometry.Curve geom = beamGeom.getCurve(0);

                if (geom.type != WELBENEX.Geometry.Curve.CurveType.Line)
                {
                    Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _tortetraBeam.name);
                    return;
                }

                part = new Beam();
                Beam tBeam = part as Beam;

                double x = unit.convDef2User(beamGeom.beginPoint.x);
                double y = unit.convDef2User(beamGeom.beginPoint.y);
                double z = unit.convDef2User(beamGeom.beginPoint.z);

                tBeam.StartPoint = new Point(x, y, z);

                x = unit.convDef2User(beamGeom.endPoint.x);
                y = unit.convDef2User(beamGeom.endPoint.y);
                z = unit.convDef2User(beamGeom.endPoint.z);

                tBeam.EndPoint = new Point(x, y, z);

                // Same offset rule as in convertHaunchPartBeam: a Structural model adds
                // cadRafterPurilingOffsetY and cadRafterPurilingOffsetZ, and both ends get equal
                // values.
                if (Program.manager.modelType == PluginManager.NordeVanModel.Structural)
                {
                    tBeam.StartPointOffset.Dy = tBeam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                    tBeam.StartPointOffset.Dz = tBeam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
                }
                else
                {
                    tBeam.StartPointOffset.Dy = tBeam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
                    tBeam.StartPointOffset.Dz = tBeam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
                }
            }

            part.Name = _tortetraBeam.name;
            // The profile comes from convertCssToTekla, so mapped library names, parametric
            // strings and the default all pass through here.
            part.Profile.ProfileString = convertCssToTekla(_tortetraBeam.crossSection);

            // A material is set only when the section has one and importMaterials matched it;
            // otherwise the part keeps the Tekla default, and unlike convertHaunchPartBeam nothing
            // is reported.
            if (_tortetraBeam.crossSection.material != null)
            {
                MaterialPredicate predicate = new MaterialPredicate();
                predicate.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;

                WELBENEX.Mapping.TeklaMaterialMap tMaterial = m_materials.Find(predicate.findByEsa) as WELBENEX.Mapping.TeklaMaterialMap;
                if (tMaterial != null)
                {
                    part.Material.MaterialString = tMaterial.teklaName;
                }
            }


            // alpha
            part.Position.RotationOffset += 180.0 * _tortetraBeam.alpha / Math.PI;

            // LocalRotation
            part.Position.RotationOffset += 180.0 * _tortetraBeam.lcsRotation / Math.PI;

            // memberSystemLineAt decides which side of the profile lies on the reference line. The
            // bottom values use Depth FRONT and the upper values use BEHIND; left values use Plane
            // RIGHT and right values use LEFT. Values not listed here, including any centre value,
            // get MIDDLE for both.
            switch (_tortetraBeam.memberSystemLineAt)
            {
                case WELBENEX.Export.ElementCoordSys.bottom:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.bottom_left:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.bottom_right:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.left:
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.right:
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.upper_left:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.upper:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.upper_right:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                    break;
                default:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    break;
            }

			part.Finish = "JalvaVex Import";
            // An Insert failure is logged and reported, never thrown, and nothing created earlier
            // is rolled back.
            if (!part.Insert())
            {
                LogDefs.logger.Error("Can't add beam" + part.Name);
				Report.Error(1, "Can't add beam {0}", part.Name);
            }
        }


        /// <param name="_tortetraBeam"></param>
        private void convertBeamInWeldedLib(WELBENEX.Structure.Beam _tortetraBeam)
        {
            // Geometry, offsets, material, rotation and reference-line handling follow
            // import1DMember exactly. Only the profile differs: a WI string built straight from
            // the section's dimensions, with separate thicknesses and widths for the two flanges
            // and no map lookup.
            Unit_mm unit = new Unit_mm();

            WELBENEX.Geometry.Polyline beamGeom = _tortetraBeam.geometry;

            Part part = null;

            // Polyline branch: the same contour-point, non-line abort and eccentricity warning
            // rules as in import1DMember.
            if (beamGeom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
            {
                part = new PolyBeam();
                PolyBeam tBeam = part as PolyBeam;

                WELBENEX.Geometry.Curve geom = null;
                double x = 0;
                double y = 0;
                double z = 0;
                bool wasBreak = false;

                for (int i = 0; i < beamGeom.getEdgeCount(); i++)
                {
                    geom = beamGeom.getCurve(i);

                    if (geom.type != WELBENEX.Geometry.Curve.CurveType.Line)
                    {
                        Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _tortetraBeam.name);
                        wasBreak = true;
                        break;
                    }

                    WELBENEX.Geometry.Point points = null;

                    // first point
                    if (i == 0)
                    {
                        points = geom.points[0];

                        x = unit.convDef2User(points.x);
                        y = unit.convDef2User(points.y);
                        z = unit.convDef2User(points.z);

                        tBeam.AddContourPoint(new ContourPoint(new Point(x, y, z), null));
                    }

                    // second point
                    points = geom.points[geom.points.Count - 1];

                    x = unit.convDef2User(points.x);
                    y = unit.convDef2User(points.y);
                    z = unit.convDef2User(points.z);

                    tBeam.AddContourPoint(new ContourPoint(new Point(x, y, z), null));
                }

                if (wasBreak)
                {
                    return;
                }

                if (_tortetraBeam.eccentricityY != 0 && _tortetraBeam.eccentricityZ != 0)
                {
                    Report.Warn(1, "Tekla polyline bean not support eccentricity.");
                    Report.Warn(2, "Beam {0} in JalvaVex ey= {1}, ey={2}", _tortetraBeam.name, _tortetraBeam.eccentricityY, _tortetraBeam.eccentricityZ);
                }
            }
            else
            {
                WELBENEX.Geometry.Curve geom = beamGeom.getCurve(0);

                if (geom.type != WELBENEX.Geometry.Curve.CurveType.Line)
                {
                    Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _tortetraBeam.name);
                    return;
                }

                part = new Beam();
                Beam tBeam = part as Beam;

                double x = unit.convDef2User(beamGeom.beginPoint.x);
                double y = unit.convDef2User(beamGeom.beginPoint.y);
                double z = unit.convDef2User(beamGeom.beginPoint.z);

                tBeam.StartPoint = new Point(x, y, z);

                x = unit.convDef2User(beamGeom.endPoint.x);
                y = unit.convDef2User(beamGeom.endPoint.y);
                z = unit.convDef2User(beamGeom.endPoint.z);

                tBeam.EndPoint = new Point(x, y, z);

                if (Program.manager.modelType == PluginManager.NordeVanModel.Structural)
                {
                    tBeam.StartPointOffset.Dy = tBeam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                    tBeam.StartPointOffset.Dz = tBeam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
                }
                else
                {
                    tBeam.StartPointOffset.Dy = tBeam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
                    tBeam.StartPointOffset.Dz = tBeam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
                }
            }

            part.Name = _tortetraBeam.name;

            Profile profile = part.Profile;
            
            // Order written: Ba, tha, thb*Bb, thc*Bc, that is depth, web thickness, then one
            // flange's thickness and width, then the other's, each passed through convDef2User.
            // Unlike convertHauchCssString, the flanges are not reordered by width here.
            profile.ProfileString = "WI" + unit.convDef2User(_tortetraBeam.crossSection.Ba).ToString() +
                "-" + unit.convDef2User(_tortetraBeam.crossSection.tha).ToString() +
                "-" + unit.convDef2User(_tortetraBeam.crossSection.thb).ToString() +
                "*" + unit.convDef2User(_tortetraBeam.crossSection.Bb).ToString() +
                "-" + unit.convDef2User(_tortetraBeam.crossSection.thc).ToString() +
                "*" + unit.convDef2User(_tortetraBeam.crossSection.Bc).ToString();

            if (_tortetraBeam.crossSection.material != null)
            {
                MaterialPredicate predicate = new MaterialPredicate();
                predicate.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;

                WELBENEX.Mapping.TeklaMaterialMap tMaterial = m_materials.Find(predicate.findByEsa) as WELBENEX.Mapping.TeklaMaterialMap;
                if (tMaterial != null)
                {
                    part.Material.MaterialString = tMaterial.teklaName;
                }
            }


            // alpha
            part.Position.RotationOffset += 180.0 * _tortetraBeam.alpha / Math.PI;

            // LocalRotation
            part.Position.RotationOffset += 180.0 * _tortetraBeam.lcsRotation / Math.PI;

            switch (_tortetraBeam.memberSystemLineAt)
            {
                case WELBENEX.Export.ElementCoordSys.bottom:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.bottom_left:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.bottom_right:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                    break;
                case WELBENEX.Export.ElementCoordSys.left:
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.right:
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.upper_left:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
                    break;
                case WELBENEX.Export.ElementCoordSys.upper:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    break;
                case WELBENEX.Export.ElementCoordSys.upper_right:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
                    break;
                default:
                    part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
                    part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
                    break;
            }

			part.Finish = "JalvaVex Import";
            if (!part.Insert())
            {
                LogDefs.logger.Error("Can't add beam" + part.Name);
				Report.Error(1, "Can't add beam {0}", part.Name);
            }
        }


		/// <param name="_tortetraBeam"></param>
		private void convertBeamIWeldedLib(WELBENEX.Structure.Beam _tortetraBeam)
		{
			// Same flow as convertBeamInWeldedLib, but the WI string carries a single flange
			// thickness and width, Ba-tha-thb*Bb, since this type has no separate thc and Bc.
			Unit_mm unit = new Unit_mm();
			
			WELBENEX.Geometry.Polyline beamGeom = _tortetraBeam.geometry;

			Part part = null;

			// Polyline branch: the same contour-point, non-line abort and eccentricity warning
			// rules as in import1DMember.
			if (beamGeom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
			{
				part = new PolyBeam();
				PolyBeam tBeam = part as PolyBeam;

				WELBENEX.Geometry.Curve geom = null;
				double x = 0;
				double y = 0;
				double z = 0;
				bool wasBreak = false;

				for (int i = 0; i < beamGeom.getEdgeCount(); i++)
				{
					geom = beamGeom.getCurve(i);

					if (geom.type != WELBENEX.Geometry.Curve.CurveType.Line)
					{
                        Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _tortetraBeam.name);
						wasBreak = true;
						break;
					}
	
					WELBENEX.Geometry.Point points = null;
	
					// first point
					if (i == 0)
					{
						points = geom.points[0];

						x = unit.convDef2User(points.x);
						y = unit.convDef2User(points.y);
						z = unit.convDef2User(points.z);
	
						tBeam.AddContourPoint(new ContourPoint(new Point(x, y, z), null));
					}

					// second point
					points = geom.points[geom.points.Count - 1];
	
					x = unit.convDef2User(points.x);
					y = unit.convDef2User(points.y);
					z = unit.convDef2User(points.z);
	
					tBeam.AddContourPoint(new ContourPoint(new Point(x, y, z), null));
				}

				if (wasBreak)
				{
					return;
				}

				if (_tortetraBeam.eccentricityY != 0 && _tortetraBeam.eccentricityZ != 0)
				{
                    Report.Warn(1, "Tekla polyline bean not support eccentricity.");
                    Report.Warn(2, "Beam {0} in JalvaVex ey= {1}, ey={2}", _tortetraBeam.name, _tortetraBeam.eccentricityY, _tortetraBeam.eccentricityZ);
				}
			}
			else
			{
				WELBENEX.Geometry.Curve geom = beamGeom.getCurve(0);
				
				if (geom.type != WELBENEX.Geometry.Curve.CurveType.Line)
				{
                    Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _tortetraBeam.name);
					return;
				}

				part = new Beam();
				Beam tBeam = part as Beam;

				double x = unit.convDef2User(beamGeom.beginPoint.x);
				double y = unit.convDef2User(beamGeom.beginPoint.y);
				double z = unit.convDef2User(beamGeom.beginPoint.z);

				tBeam.StartPoint = new Point(x, y, z);

				x = unit.convDef2User(beamGeom.endPoint.x);
				y = unit.convDef2User(beamGeom.endPoint.y);
				z = unit.convDef2User(beamGeom.endPoint.z);

				tBeam.EndPoint = new Point(x, y, z);

				if (Program.manager.modelType == PluginManager.NordeVanModel.Structural)
				{
					tBeam.StartPointOffset.Dy = tBeam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
					tBeam.StartPointOffset.Dz = tBeam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
				}
				else
				{
					tBeam.StartPointOffset.Dy = tBeam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
					tBeam.StartPointOffset.Dz = tBeam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
				}

            }

			part.Name = _tortetraBeam.name;

			Profile profile = part.Profile;
			
            // Example: Ba 0.5, tha 0.01, thb 0.02 and Bb 0.2 give WI followed by the four values
            // converted with convDef2User, in that order and joined by -, - and *.
            profile.ProfileString = "WI" + unit.convDef2User(_tortetraBeam.crossSection.Ba).ToString() +
                "-" + unit.convDef2User(_tortetraBeam.crossSection.tha).ToString() +
                "-" + unit.convDef2User(_tortetraBeam.crossSection.thb).ToString() +
                "*" + unit.convDef2User(_tortetraBeam.crossSection.Bb).ToString();

			if (_tortetraBeam.crossSection.material != null)
			{
				MaterialPredicate predicate = new MaterialPredicate();
				predicate.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
				
				WELBENEX.Mapping.TeklaMaterialMap tMaterial = m_materials.Find(predicate.findByEsa) as WELBENEX.Mapping.TeklaMaterialMap;
				if (tMaterial != null)
				{
					part.Material.MaterialString = tMaterial.teklaName;
				}
			}


			// alpha
			part.Position.RotationOffset += 180.0 * _tortetraBeam.alpha / Math.PI;

			// LocalRotation
			part.Position.RotationOffset += 180.0 * _tortetraBeam.lcsRotation / Math.PI;

			// Same memberSystemLineAt mapping to Depth and Plane as in import1DMember.
			switch (_tortetraBeam.memberSystemLineAt)
			{
                case WELBENEX.Export.ElementCoordSys.bottom:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
					break;
                case WELBENEX.Export.ElementCoordSys.bottom_left:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
					break;
                case WELBENEX.Export.ElementCoordSys.bottom_right:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
					break;
                case WELBENEX.Export.ElementCoordSys.left:
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
					break;
                case WELBENEX.Export.ElementCoordSys.right:
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
					break;
                case WELBENEX.Export.ElementCoordSys.upper_left:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
					break;
                case WELBENEX.Export.ElementCoordSys.upper:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
					break;
                case WELBENEX.Export.ElementCoordSys.upper_right:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
					break;
				default :
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
					break; 
			}

			part.Finish = "JalvaVex Import";
			if (!part.Insert())
			{
				LogDefs.logger.Error("Can't add beam" + part.Name);
				Report.Error(1, "Can't add beam {0}", part.Name);
			}
        }


        /// <param name="_project"></param>
        /// <param name="_tortetraBeam"></param>
        /// <returns></returns>
        private WELBENEX.Structure.AddData.Haunch getHaunchForBeam(WELBENEX.Structure.ProjectInfo _project, WELBENEX.Structure.Beam _tortetraBeam)
        {
            // Linear search over the project's haunch list comparing beam names with ==, which is
            // ordinal string equality. The first match wins, and null means the beam has no
            // haunch. Two beams with the same name get the same first-listed haunch.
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


        /// <param name="_crossSection"></param>
        /// <param name="_haunch"></param>
        /// <param name="_isSwapStartEnd"></param>
        /// <param name="_isUpsideDown"></param>
        /// <param name="_haunchOffset"></param>
        /// <param name="_isDecreaseCss"></param>
        private string convertHauchCssString(WELBENEX.Structure.CrossSection _crossSection, WELBENEX.Structure.AddData.Haunch _haunch, ref bool _isSwapStartEnd, ref bool _isUpsideDown, ref double _haunchOffset, ref bool _isDecreaseCss)
        {
            WELBENEX.Tools.Units.Unit_mm unit = new Unit_mm();
			
			string retValue = "";

            if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.I_w)
            {
				// For I_w both flanges are thb thick: Hw 0.3 with thb 0.02 gives css_1 0.34. css_2
				// is the haunch's flange width, compared with the section's Bb below.
				double css_1 = _haunch.getParam("Hw") + (2 * _crossSection.thb);
				double css_2 = _haunch.getParam("Bb");
				
				if (_haunch != null && !(Math.Abs(css_2 - _crossSection.Bb) <= 0.00001))//0.01 mm
				{
					return DEFAULT_TEKLA_CSS;
				}

				// Heights equal within 0.00001 mean no taper: a plain WI Ba-tha-thb*Bb string is
				// returned with both swap and upside-down false, and neither _isDecreaseCss nor
				// _haunchOffset is touched.
				if (_haunch == null || (_haunch != null && Math.Abs(css_1 - _crossSection.Ba) <= 0.00001))//0.01 mm
				{
					_isSwapStartEnd = false;
					_isUpsideDown = false;

					string Ba = unit.convDef2User(_crossSection.Ba).ToString();
					string tha = unit.convDef2User(_crossSection.tha).ToString();
					string thb = unit.convDef2User(_crossSection.thb).ToString();
					string Bb = unit.convDef2User(_crossSection.Bb).ToString();

					retValue = "WI" + Ba + "-" + tha + "-" + thb + "*" + Bb;
				}
				else
				{
					string Ba;
					string Baa;
					// The larger height always goes first in the string (Ba) and the smaller
					// second (Baa). A deeper haunch (css_1 > Ba) marks the part upside down; a
					// shallower one marks a decreasing taper that swaps start and end. Example: Ba
					// 0.5, css_1 0.34 gives Ba 0.5, Baa 0.34, swap true, upside down false,
					// decrease true.
					if (css_1 > _crossSection.Ba)
					{
						Ba = unit.convDef2User(css_1).ToString();
                        Baa = unit.convDef2User(_crossSection.Ba).ToString();
						
						_isSwapStartEnd = false;
                        _isUpsideDown = true;
						_isDecreaseCss = false;
					}
					else
					{
						Ba = unit.convDef2User(_crossSection.Ba).ToString();
                        Baa = unit.convDef2User(css_1).ToString();

						_isSwapStartEnd = true;
                        _isUpsideDown = false;

						_isDecreaseCss = true;
					}

					// On the end side both flags are inverted, because there the haunch depth
					// belongs at the segment's end point. The example above with End_total_length
					// ends with swap false and upside down true; _isDecreaseCss stays as set.
					if (_haunch.position == WELBENEX.Export.HaunchPosition.End || _haunch.position == WELBENEX.Export.HaunchPosition.End_total_length)
					{
						_isSwapStartEnd = !_isSwapStartEnd;
                        _isUpsideDown = !_isUpsideDown;
					}

					string tha = unit.convDef2User(_crossSection.tha).ToString();
					string thb = unit.convDef2User(_crossSection.thb).ToString();
					string Bb = unit.convDef2User(_crossSection.Bb).ToString();
					// Pattern: WI, larger height, smaller height, web thickness tha, then flange
					// thb*Bb, all passed through convDef2User.
					retValue = "WI" + Ba + "-" + Baa + "-" + tha + "-" + thb + "*" + Bb;

					// The offset is the section height minus the haunch height, converted to mm. It
					// is used only when _isDecreaseCss is true.
					_haunchOffset = unit.convDef2User(_crossSection.Ba - css_1);
				}
            }
            else if (_crossSection.cssType == WELBENEX.Structure.CrossSection.CssGeometryType.I_wn)
            {
				// I_wn has separate flange thicknesses thb and thc, so the haunch height adds
				// both: Hw 0.3, thb 0.02 and thc 0.015 give css_1 0.335.
				double css_1 = _haunch.getParam("Hw") + (_crossSection.thb) + (_crossSection.thc);
				double css_2 = _haunch.getParam("Bb");
				
				if (_haunch != null && !(Math.Abs(css_2 - _crossSection.Bb) <= 0.00001))//0.01 mm
				{
					return DEFAULT_TEKLA_CSS;
				}

				if (_haunch == null || (_haunch != null && Math.Abs(css_1 - _crossSection.Ba) <= 0.00001))//0.01 mm
				{
					_isSwapStartEnd = false;

					string firstTh, firstB, secondTh, secondB;
					// The wider flange is always written first. If Bc is wider, thc*Bc precedes
					// thb*Bb and the part stays upright; otherwise thb*Bb goes first and the part
					// is marked upside down. Equal widths take the second branch.
					if (_crossSection.Bb < _crossSection.Bc)
                    {
                        firstTh = unit.convDef2User(_crossSection.thc).ToString();
                        firstB = unit.convDef2User(_crossSection.Bc).ToString();
                        secondTh = unit.convDef2User(_crossSection.thb).ToString();
                        secondB = unit.convDef2User(_crossSection.Bb).ToString();

                        _isUpsideDown = false;
                    }
                    else
                    {
                        firstTh = unit.convDef2User(_crossSection.thb).ToString();
                        firstB = unit.convDef2User(_crossSection.Bb).ToString();
                        secondTh = unit.convDef2User(_crossSection.thc).ToString();
                        secondB = unit.convDef2User(_crossSection.Bc).ToString();

                        _isUpsideDown = true;
                    }

					string ba = unit.convDef2User(_crossSection.Ba).ToString();
                    string tha = unit.convDef2User(_crossSection.tha).ToString();
					retValue = "WI" + ba + "-" + tha + "-" + firstTh + "*" + firstB + "-" + secondTh + "*" + secondB;
				}
				else
				{
					string Ba;
					string Baa;
					// Unlike I_w, a deeper haunch leaves upside down false and a shallower one
					// sets it true together with swap and decrease. An End position below inverts
					// only the swap flag here.
					if (css_1 > _crossSection.Ba)
					{
						Ba = unit.convDef2User(css_1).ToString();
                        Baa = unit.convDef2User(_crossSection.Ba).ToString();
						
						_isSwapStartEnd = false;
                        _isUpsideDown = false;
						_isDecreaseCss = false;
					}
					else
					{
						Ba = unit.convDef2User(_crossSection.Ba).ToString();
                        Baa = unit.convDef2User(css_1).ToString();

						_isSwapStartEnd = true;
                        _isUpsideDown = true;

						_isDecreaseCss = true;
					}

					if (_haunch.position == WELBENEX.Export.HaunchPosition.End || _haunch.position == WELBENEX.Export.HaunchPosition.End_total_length)
					{
						_isSwapStartEnd = !_isSwapStartEnd;
					}

					string firstTh, firstB, secondTh, secondB;
					// Same wider-flange-first order as in the untapered case, except that when Bb
					// is at least Bc the upside-down flag computed above is inverted rather than
					// set to true.
					if (_crossSection.Bb < _crossSection.Bc)
                    {
                        firstTh = unit.convDef2User(_crossSection.thc).ToString();
                        firstB = unit.convDef2User(_crossSection.Bc).ToString();
                        secondTh = unit.convDef2User(_crossSection.thb).ToString();
                        secondB = unit.convDef2User(_crossSection.Bb).ToString();
                    }
                    else
                    {
                        firstTh = unit.convDef2User(_crossSection.thb).ToString();
                        firstB = unit.convDef2User(_crossSection.Bb).ToString();
                        secondTh = unit.convDef2User(_crossSection.thc).ToString();
                        secondB = unit.convDef2User(_crossSection.Bc).ToString();

                        _isUpsideDown = !_isUpsideDown;
                    }


					string tha = unit.convDef2User(_crossSection.tha).ToString();
					// Pattern: WI, larger height, smaller height, tha, then the wider flange's
					// thickness*width and the other flange's thickness*width.
					retValue = "WI" + Ba + "-" + Baa + "-" + tha + "-" + firstTh + "*" + firstB + "-" + secondTh + "*" + secondB;

					// Section height minus haunch height: positive for a decreasing taper,
					// negative otherwise. convertHaunchPartBeam reads it only when _isDecreaseCss
					// is true.
					_haunchOffset = unit.convDef2User(_crossSection.Ba - css_1);
				}
			}
            else
            {
                // Any section type other than I_w and I_wn is logged and gets the default profile,
                // with the flags left as the caller set them.
                LogDefs.logger.Error("Unsupported css type.");
				retValue = DEFAULT_TEKLA_CSS;
            }

			return retValue;
		}


		/// <param name="_tortetraBeam"></param>
		private void convertBeamUWelded(WELBENEX.Structure.Beam _tortetraBeam)
		{
			// Builds a welded U section from three plain plate beams named Top, Center and Bottom,
			// with fillet welds from Top to Center and from Bottom to Center along the full beam
			// length. Only the first curve of the geometry is used, and it must be a line. The
			// parts are inserted first and finished with Modify.
			Unit_mm unit = new Unit_mm();

			WELBENEX.Structure.CrossSection tortetraCss = _tortetraBeam.crossSection;
			WELBENEX.Geometry.Polyline beamGeom = _tortetraBeam.geometry;

			Part part = null;
			Part part2 = null;
			Part part3 = null;

			WELBENEX.Geometry.Curve beamCurve = beamGeom.getCurve(0);
			if (beamCurve.type != WELBENEX.Geometry.Curve.CurveType.Line)
			{
				Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _tortetraBeam.name);
				return;
			}

			// Two frames from the first curve: beamLcs as getLcs returns it, and beamLcs2 with its
			// origin moved to the geometry's endPoint. The same section-plane offsets then give
			// start points through beamLcs and end points through beamLcs2.
			WELBENEX.Geometry.LCS beamLcs = _tortetraBeam.geometry.getCurve(0).getLcs();
			WELBENEX.Geometry.LCS beamLcs2 = _tortetraBeam.geometry.getCurve(0).getLcs();
			beamLcs2.origin = _tortetraBeam.geometry.endPoint;

			WELBENEX.Geometry.Point point = null;

			// The plates are inserted at fixed coordinates with a 10x10 profile and S235JR
			// material, so that the Weld objects below refer to parts already in the model.
			// Points, offsets, profiles, materials, rotation and position are all reassigned
			// afterwards and written with Modify.
			part = new Beam();
			part2 = new Beam();
			part3 = new Beam();

			Beam tBeam = part as Beam;
			Beam tBeam2 = part2 as Beam;
			Beam tBeam3 = part3 as Beam;

			// topBeam
			tBeam.StartPoint = new Point(0, 0, 200);
			tBeam.EndPoint = new Point(100, 0, 200);
			
			tBeam2.StartPoint = new Point(0, 0, 100);
			tBeam2.EndPoint = new Point(100, 0, 100);
			tBeam3.StartPoint = new Point(0, 0, 0);
			tBeam3.EndPoint = new Point(100, 0, 0);

			part.Profile.ProfileString = "10x10";
			part.Material.MaterialString = "S235JR";

			part2.Profile.ProfileString = "10x10";
			part2.Material.MaterialString = "S235JR";

			part3.Profile.ProfileString = "10x10";
			part3.Material.MaterialString = "S235JR";
			
			part.Name = _tortetraBeam.name + "Top";
			part2.Name = _tortetraBeam.name + "Center";
			part3.Name = _tortetraBeam.name + "Bottom";

			if (!part.Insert())
			{
				LogDefs.logger.Error("Can't add beam" + part.Name);
				Report.Error(1, "Can't add beam {0}", part.Name);
			}
			if (!part2.Insert())
			{
				LogDefs.logger.Error("Can't add beam" + part2.Name);
				Report.Error(1, "Can't add beam {0}", part2.Name);
			}
			if (!part3.Insert())
			{
				LogDefs.logger.Error("Can't add beam" + part3.Name);
				Report.Error(1, "Can't add beam {0}", part3.Name);
			}

			Weld weldTop = new Weld();
			weldTop.MainObject = part;
			weldTop.SecondaryObject = part2;

			weldTop.TypeAbove = Weld.WeldTypeEnum.WELD_TYPE_FILLET;
			weldTop.TypeBelow = Weld.WeldTypeEnum.WELD_TYPE_FILLET;

			// Both weld lengths equal the full beam length passed through convDef2User.
			weldTop.LengthAbove = unit.convDef2User(_tortetraBeam.geometry.getLenght());
			weldTop.LengthBelow = unit.convDef2User(_tortetraBeam.geometry.getLenght());

			WELBENEX.Geometry.LCS refGlob = new WELBENEX.Geometry.LCS();
			refGlob.standardLCSMatrix(new WELBENEX.Geometry.Vector(0, 0, 1));
			// The beam frame is compared with refGlob, after standardLCSMatrix is called on it
			// with global Z, using isSameXY. When they match, the top weld is placed at +Z,
			// otherwise at +X; the bottom weld further down uses the opposite sign.
			if (beamLcs.isSameXY(refGlob))
			{
				weldTop.Position = Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
			}
			else
			{
				weldTop.Position = Weld.WeldPositionEnum.WELD_POSITION_PLUS_X;
			}
			
			weldTop.AroundWeld = false;
			weldTop.Insert();

			Weld weldBottom = new Weld();
			weldBottom.MainObject = part3;
			weldBottom.SecondaryObject = part2;

			weldBottom.TypeAbove = Weld.WeldTypeEnum.WELD_TYPE_FILLET;
			weldBottom.TypeBelow = Weld.WeldTypeEnum.WELD_TYPE_FILLET;
			
			weldBottom.LengthAbove = unit.convDef2User(_tortetraBeam.geometry.getLenght());
			weldBottom.LengthBelow = unit.convDef2User(_tortetraBeam.geometry.getLenght());

			if (beamLcs.isSameXY(refGlob))
			{
				weldBottom.Position = Weld.WeldPositionEnum.WELD_POSITION_MINUS_Z;
			}
			else
			{
				weldBottom.Position = Weld.WeldPositionEnum.WELD_POSITION_MINUS_X;
			}

			weldBottom.AroundWeld = false;
			weldBottom.Insert();

			// Start Top
			double x = 0;
			// Top flange centre in the section plane: y = Bb/2 and z = thb/2 + (Ba - 2*thb)/2,
			// which equals Ba/2 - thb/2. Example: Ba 0.3, thb 0.02, Bb 0.1 give y 0.05 and z 0.14,
			// the mid-thickness of a plate spanning 0.13 to 0.15.
			double y = tortetraCss.Bb / 2;
			double z = tortetraCss.thb / 2 + (tortetraCss.Ba - (2 * tortetraCss.thb)) / 2;
			
			point = beamLcs.transPointToGCS(new WELBENEX.Geometry.Point(x, y, z));
			tBeam.StartPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(point.x),
					unit.convDef2User(point.y), unit.convDef2User(point.z));
			
			// Start Center
			x = 0;
			// Web centre: y = Bb - A at the axis height z = 0; with Bb 0.1 and A 0.08 it lies at y
			// 0.02.
			y = tortetraCss.Bb - tortetraCss.A;
			z = 0;

			point = beamLcs.transPointToGCS(new WELBENEX.Geometry.Point(x, y, z));
			tBeam2.StartPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(point.x), unit.convDef2User(point.y), unit.convDef2User(point.z));

			// Start Bottom
			x = 0;
			y = tortetraCss.Bb / 2;
			// Bottom flange: the mirror of the top flange, z = -(Ba/2 - thb/2), so -0.14 in the
			// example above.
			z = -(tortetraCss.thb) / 2 - (tortetraCss.Ba - (2 * tortetraCss.thb)) / 2;
			
			point = beamLcs.transPointToGCS(new WELBENEX.Geometry.Point(x, y, z));
			tBeam3.StartPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(point.x), unit.convDef2User(point.y), unit.convDef2User(point.z));

			// End Top
			x = 0;
			// End points repeat the three start offsets, mapped through beamLcs2 so they sit at
			// the geometry's end point.
			y = tortetraCss.Bb / 2;
			z = tortetraCss.thb / 2 + (tortetraCss.Ba - (2 * tortetraCss.thb)) / 2;
			
			point = beamLcs2.transPointToGCS(new WELBENEX.Geometry.Point(x, y, z));
			tBeam.EndPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(point.x),
					unit.convDef2User(point.y), unit.convDef2User(point.z));
			
			// End Center
			x = 0;
			y = tortetraCss.Bb - tortetraCss.A;
			z = 0;

			point = beamLcs2.transPointToGCS(new WELBENEX.Geometry.Point(x, y, z));
			tBeam2.EndPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(point.x), unit.convDef2User(point.y), unit.convDef2User(point.z));

			// End Bottom
			x = 0;
			y = tortetraCss.Bb / 2;
			z = -(tortetraCss.thb) / 2 - (tortetraCss.Ba - (2 * tortetraCss.thb)) / 2;
			
			point = beamLcs2.transPointToGCS(new WELBENEX.Geometry.Point(x, y, z));
			tBeam3.EndPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(point.x), unit.convDef2User(point.y), unit.convDef2User(point.z));

			// All three plates receive the same Dy and Dz at both ends, so the assembly shifts as
			// one; a Structural model adds cadRafterPurilingOffsetY and cadRafterPurilingOffsetZ.
			if (Program.manager.modelType == PluginManager.NordeVanModel.Structural)
			{
                double startTop = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                double startBottom = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);

                double endTop = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                double endBottom = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);

                double startTop2 = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                double startBottom2 = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);

                tBeam.EndPointOffset.Dy = endTop;
                tBeam.StartPointOffset.Dy = startTop;
                tBeam.EndPointOffset.Dz = endBottom;
                tBeam.StartPointOffset.Dz = startBottom;

                tBeam2.EndPointOffset.Dy = endTop;
                tBeam2.StartPointOffset.Dy = startTop;
                tBeam2.EndPointOffset.Dz = endBottom;
                tBeam2.StartPointOffset.Dz = startBottom;

                tBeam3.EndPointOffset.Dy = startTop2;
                tBeam3.StartPointOffset.Dy = startTop2;
                tBeam3.EndPointOffset.Dz = startBottom2;
                tBeam3.StartPointOffset.Dz = startBottom2;
			}
			else
			{
                double startTop = unit.convDef2User(_tortetraBeam.eccentricityY);
                double startBottom = unit.convDef2User(_tortetraBeam.eccentricityZ);

                double endTop = unit.convDef2User(_tortetraBeam.eccentricityY);
                double endBottom = unit.convDef2User(_tortetraBeam.eccentricityZ);

                double startTop2 = unit.convDef2User(_tortetraBeam.eccentricityY);
                double startBottom2 = unit.convDef2User(_tortetraBeam.eccentricityZ);

                tBeam.EndPointOffset.Dy = endTop;
                tBeam.StartPointOffset.Dy = startTop;
                tBeam.EndPointOffset.Dz = endBottom;
                tBeam.StartPointOffset.Dz = startBottom;

                tBeam2.EndPointOffset.Dy = endTop;
                tBeam2.StartPointOffset.Dy = startTop;
                tBeam2.EndPointOffset.Dz = endBottom;
                tBeam2.StartPointOffset.Dz = startBottom;

                tBeam3.EndPointOffset.Dy = startTop2;
                tBeam3.StartPointOffset.Dy = startTop2;
                tBeam3.EndPointOffset.Dz = startBottom2;
                tBeam3.StartPointOffset.Dz = startBottom2;
			}

			

			// Flanges are thb*Bb and the web is (Ba - 2*thb)*tha, the clear height between the
			// flanges: Ba 0.3 and thb 0.02 give a web height of 0.26 before conversion.
			tBeam.Profile.ProfileString = unit.convDef2User(tortetraCss.thb).ToString() + "*" + unit.convDef2User(tortetraCss.Bb).ToString();
			tBeam2.Profile.ProfileString = unit.convDef2User(tortetraCss.Ba - (2 * tortetraCss.thb)).ToString() + "*" + unit.convDef2User(tortetraCss.tha).ToString();
			tBeam3.Profile.ProfileString = unit.convDef2User(tortetraCss.thb).ToString() + "*" + unit.convDef2User(tortetraCss.Bb).ToString();

			// One lookup serves all three plates; without a match they keep the S235JR set at
			// insertion.
			if (tortetraCss.material != null)
			{
				MaterialPredicate predicate = new MaterialPredicate();
				predicate.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;

				WELBENEX.Mapping.TeklaMaterialMap tMaterial = m_materials.Find(predicate.findByEsa) as WELBENEX.Mapping.TeklaMaterialMap;
				if (tMaterial != null)
				{
					tBeam.Material.MaterialString = tMaterial.teklaName;
					tBeam2.Material.MaterialString = tMaterial.teklaName;
					tBeam3.Material.MaterialString = tMaterial.teklaName;
				}
			}
			
			// Each plate's profile is turned by alpha and then lcsRotation, converted from radians
			// to degrees: alpha π/2 adds 90.
			tBeam.Position.RotationOffset += 180.0 * _tortetraBeam.alpha / Math.PI;
			tBeam2.Position.RotationOffset += 180.0 * _tortetraBeam.alpha / Math.PI;
			tBeam3.Position.RotationOffset += 180.0 * _tortetraBeam.alpha / Math.PI;

			tBeam.Position.RotationOffset += 180.0 * _tortetraBeam.lcsRotation / Math.PI;
			tBeam2.Position.RotationOffset += 180.0 * _tortetraBeam.lcsRotation / Math.PI;
			tBeam3.Position.RotationOffset += 180.0 * _tortetraBeam.lcsRotation / Math.PI;

			tBeam2.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
			tBeam2.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

            // All plate points are rotated about the beam axis through the beam start by alpha
            // and lcsRotation, so the plates move together; the rotation offset turns each plate
            // profile to match.
            WELBENEX.Geometry.Vector beamAxis = new WELBENEX.Geometry.Vector(beamLcs.axes[0]);
            // The axis passes through the geometry's beginPoint converted with convDef2User, the
            // same units as the plate points, which were converted when they were computed.
            // sectionRotation is alpha + lcsRotation as stored, without the degree conversion used
            // for RotationOffset.
            WELBENEX.Geometry.Point axisOrigin = new WELBENEX.Geometry.Point(unit.convDef2User(beamGeom.beginPoint.x),
                    unit.convDef2User(beamGeom.beginPoint.y), unit.convDef2User(beamGeom.beginPoint.z));
            double sectionRotation = _tortetraBeam.alpha + _tortetraBeam.lcsRotation;

            // Start and end points of all three plates are rotated about the same axis with the
            // same angle, so the flanges and web keep their relative positions; the end offsets
            // set above are not rotated.
            tBeam.StartPoint = rotatePointAboutAxis(tBeam.StartPoint, beamAxis, axisOrigin, sectionRotation);
            tBeam.EndPoint = rotatePointAboutAxis(tBeam.EndPoint, beamAxis, axisOrigin, sectionRotation);
            tBeam2.StartPoint = rotatePointAboutAxis(tBeam2.StartPoint, beamAxis, axisOrigin, sectionRotation);
            tBeam2.EndPoint = rotatePointAboutAxis(tBeam2.EndPoint, beamAxis, axisOrigin, sectionRotation);
            tBeam3.StartPoint = rotatePointAboutAxis(tBeam3.StartPoint, beamAxis, axisOrigin, sectionRotation);
            tBeam3.EndPoint = rotatePointAboutAxis(tBeam3.EndPoint, beamAxis, axisOrigin, sectionRotation);

			tBeam.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
            tBeam.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

            tBeam2.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
            tBeam2.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

            tBeam3.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
            tBeam3.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

            tBeam.Finish = "JalvaVex Import";
            tBeam2.Finish = "JalvaVex Import";
            tBeam3.Finish = "JalvaVex Import";

			// Modify writes the new geometry, profile, material and position of each inserted
			// plate; each failure is logged and reported separately.
			if (!tBeam.Modify())
			{
				LogDefs.logger.Error("Can't Modify beam" + tBeam.Name);
				Report.Error(1, "Can't Modify beam {0}", tBeam.Name);
			}
			if (!tBeam2.Modify())
			{
				LogDefs.logger.Error("Can't Modify beam" + tBeam2.Name);
				Report.Error(1, "Can't Modify beam {0}", tBeam2.Name);
			}
			if (!tBeam3.Modify())
			{
				LogDefs.logger.Error("Can't Modify beam" + tBeam3.Name);
				Report.Error(1, "Can't Modify beam {0}", tBeam3.Name);
			}
		}


		/// <param name="_tortetraBeam"></param>
		private void convertBeamTWeldedLib(WELBENEX.Structure.Beam _tortetraBeam)
		{
			// Same flow as import1DMember for geometry, offsets, material, rotation and reference
			// line; only the profile is built here as a T string from the section's own
			// dimensions, with no map lookup.
			Unit_mm unit = new Unit_mm();

			WELBENEX.Geometry.Polyline beamGeom = _tortetraBeam.geometry;

			Part part = null;

			// Polyline branch: the same contour-point, non-line abort and eccentricity warning
			// rules as in import1DMember.
			if (beamGeom.getGeneralShape() == WELBENEX.Export.Shape.Polyline)
			{
				part = new PolyBeam();
				PolyBeam tBeam = part as PolyBeam;

				WELBENEX.Geometry.Curve geom = null;
				double x = 0;
				double y = 0;
				double z = 0;
				bool wasBreak = false;

				for (int i = 0; i < beamGeom.getEdgeCount(); i++)
				{
					geom = beamGeom.getCurve(i);

					if (geom.type != WELBENEX.Geometry.Curve.CurveType.Line)
					{
                        Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _tortetraBeam.name);
						wasBreak = true;
						break;
					}
	
					WELBENEX.Geometry.Point points = null;
	
					// first point
					if (i == 0)
					{
						points = geom.points[0];

						x = unit.convDef2User(points.x);
						y = unit.convDef2User(points.y);
						z = unit.convDef2User(points.z);
	
						tBeam.AddContourPoint(new ContourPoint(new Point(x, y, z), null));
					}

					// second point
					points = geom.points[geom.points.Count - 1];
	
					x = unit.convDef2User(points.x);
					y = unit.convDef2User(points.y);
					z = unit.convDef2User(points.z);
	
					tBeam.AddContourPoint(new ContourPoint(new Point(x, y, z), null));
				}

				if (wasBreak)
				{
					return;
				}

				if (_tortetraBeam.eccentricityY != 0 && _tortetraBeam.eccentricityZ != 0)
				{
                    Report.Warn(1, "Tekla polyline bean not support eccentricity.");
                    Report.Warn(2, "Beam {0} in JalvaVex ey= {1}, ey={2}", _tortetraBeam.name, _tortetraBeam.eccentricityY, _tortetraBeam.eccentricityZ);
				}
			}
			else
			{
				WELBENEX.Geometry.Curve geom = beamGeom.getCurve(0);
				
				if (geom.type != WELBENEX.Geometry.Curve.CurveType.Line)
				{
                    Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _tortetraBeam.name);
					return;
				}

				part = new Beam();
				Beam tBeam = part as Beam;

				double x = unit.convDef2User(beamGeom.beginPoint.x);
				double y = unit.convDef2User(beamGeom.beginPoint.y);
				double z = unit.convDef2User(beamGeom.beginPoint.z);

				tBeam.StartPoint = new Point(x, y, z);

				x = unit.convDef2User(beamGeom.endPoint.x);
				y = unit.convDef2User(beamGeom.endPoint.y);
				z = unit.convDef2User(beamGeom.endPoint.z);

				tBeam.EndPoint = new Point(x, y, z);

				if (Program.manager.modelType == PluginManager.NordeVanModel.Structural)
				{
					tBeam.StartPointOffset.Dy = tBeam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
					tBeam.StartPointOffset.Dz = tBeam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);
				}
				else
				{
					tBeam.StartPointOffset.Dy = tBeam.EndPointOffset.Dy = unit.convDef2User(_tortetraBeam.eccentricityY);
					tBeam.StartPointOffset.Dz = tBeam.EndPointOffset.Dz = unit.convDef2User(_tortetraBeam.eccentricityZ);
				}

            }

			part.Name = _tortetraBeam.name;

			Profile profile = part.Profile;
            // Pattern: T, then Ba, tha, thb and Bb joined by -, each passed through convDef2User.
            profile.ProfileString = "T" + unit.convDef2User(_tortetraBeam.crossSection.Ba).ToString() +
                "-" + unit.convDef2User(_tortetraBeam.crossSection.tha).ToString() +
                "-" + unit.convDef2User(_tortetraBeam.crossSection.thb).ToString() +
                "-" + unit.convDef2User(_tortetraBeam.crossSection.Bb).ToString();

			if (_tortetraBeam.crossSection.material != null)
			{
				MaterialPredicate predicate = new MaterialPredicate();
				predicate.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
				
				WELBENEX.Mapping.TeklaMaterialMap tMaterial = m_materials.Find(predicate.findByEsa) as WELBENEX.Mapping.TeklaMaterialMap;
				if (tMaterial != null)
				{
					part.Material.MaterialString = tMaterial.teklaName;
				}
			}


			// alpha
			part.Position.RotationOffset += 180.0 * _tortetraBeam.alpha / Math.PI;

			// LocalRotation
			part.Position.RotationOffset += 180.0 * _tortetraBeam.lcsRotation / Math.PI;

			// Same memberSystemLineAt mapping to Depth and Plane as in import1DMember.
			switch (_tortetraBeam.memberSystemLineAt)
			{
                case WELBENEX.Export.ElementCoordSys.bottom:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
					break;
                case WELBENEX.Export.ElementCoordSys.bottom_left:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
					break;
                case WELBENEX.Export.ElementCoordSys.bottom_right:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.FRONT;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
					break;
                case WELBENEX.Export.ElementCoordSys.left:
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
					break;
                case WELBENEX.Export.ElementCoordSys.right:
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
					break;
                case WELBENEX.Export.ElementCoordSys.upper_left:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.RIGHT;
					break;
                case WELBENEX.Export.ElementCoordSys.upper:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
					break;
                case WELBENEX.Export.ElementCoordSys.upper_right:
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.BEHIND;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT;
					break;
				default :
					part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
					part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;
					break; 
			}

			part.Finish = "JalvaVex Import";
			if (!part.Insert())
			{
				LogDefs.logger.Error("Can't add beam" + part.Name);
				Report.Error(1, "Can't add beam {0}", part.Name);
			}
		}


		/// <param name="_tortetraBeam"></param>
		private void convertBeamLWelded(WELBENEX.Structure.Beam _tortetraBeam)
		{
			// Builds a welded L section from two plates, a flange plate named Top and a web plate
			// named Center, joined by one fillet weld along the full length. It uses the same
			// insert-then-Modify sequence as convertBeamUWelded, but the plate points are not
			// rotated about the beam axis; alpha and lcsRotation only turn each plate's profile.
			Unit_mm unit = new Unit_mm();

			WELBENEX.Structure.CrossSection tortetraCss = _tortetraBeam.crossSection;
			WELBENEX.Geometry.Polyline beamGeom = _tortetraBeam.geometry;

			Part part = null;
			Part part2 = null;

			WELBENEX.Geometry.Curve beamCurve = beamGeom.getCurve(0);
			if (beamCurve.type != WELBENEX.Geometry.Curve.CurveType.Line)
			{
				Report.Warn(1, "Beam {0} has unsupported type of geometry and were not loaded", _tortetraBeam.name);
				return;
			}

			// Same pair of frames as in convertBeamUWelded: beamLcs as getLcs returns it, beamLcs2
			// moved to the geometry's endPoint.
			WELBENEX.Geometry.LCS beamLcs = _tortetraBeam.geometry.getCurve(0).getLcs();
			WELBENEX.Geometry.LCS beamLcs2 = _tortetraBeam.geometry.getCurve(0).getLcs();
			beamLcs2.origin = _tortetraBeam.geometry.endPoint;

			WELBENEX.Geometry.Point point = null;

			// The plates are inserted at fixed coordinates with a 10x10 profile and S235JR
			// material so the weld can refer to them; everything is reassigned below and written
			// with Modify.
			part = new Beam();
			part2 = new Beam();

			Beam tBeam = part as Beam;
			Beam tBeam2 = part2 as Beam;

			// topBeam
			tBeam2.StartPoint = new Point(0, 0, 200);
			tBeam2.EndPoint = new Point(100, 0, 200);

			tBeam.StartPoint = new Point(0, 0, 100);
			tBeam.EndPoint = new Point(100, 0, 100);

			part2.Profile.ProfileString = "10x10";
			part2.Material.MaterialString = "S235JR";

			part.Profile.ProfileString = "10x10";
			part.Material.MaterialString = "S235JR";

			part2.Name = _tortetraBeam.name + "Top";
			part.Name = _tortetraBeam.name + "Center";

			if (!part2.Insert())
			{
				LogDefs.logger.Error("Can't add beam" + part2.Name);
				Report.Error(1, "Can't add beam {0}", part2.Name);
			}
			if (!part.Insert())
			{
				LogDefs.logger.Error("Can't add beam" + part.Name);
				Report.Error(1, "Can't add beam {0}", part.Name);
			}

			Weld weldTop = new Weld();
			weldTop.MainObject = part2;
			weldTop.SecondaryObject = part;

			weldTop.TypeAbove = Weld.WeldTypeEnum.WELD_TYPE_FILLET;
			weldTop.TypeBelow = Weld.WeldTypeEnum.WELD_TYPE_FILLET;

			weldTop.LengthAbove = unit.convDef2User(_tortetraBeam.geometry.getLenght());
			weldTop.LengthBelow = unit.convDef2User(_tortetraBeam.geometry.getLenght());

			WELBENEX.Geometry.LCS refGlob = new WELBENEX.Geometry.LCS();
			refGlob.standardLCSMatrix(new WELBENEX.Geometry.Vector(0, 0, 1));
			// Same frame test as in convertBeamUWelded, but a matching frame puts the single weld
			// at -Z, otherwise at +X.
			if (beamLcs.isSameXY(refGlob))
			{
				weldTop.Position = Weld.WeldPositionEnum.WELD_POSITION_MINUS_Z;
			}
			else
			{
				weldTop.Position = Weld.WeldPositionEnum.WELD_POSITION_PLUS_X;
			}
			
			weldTop.AroundWeld = false;
			weldTop.Insert();

			// Start Top
			double x = 0;
			// Flange plate centre: y = A - Bb/2 and z = -thb/2 - (Ba - thb)/2, which equals -Ba/2.
			// Example: Ba 0.3, Bb 0.1, A 0.05 give y 0 and z -0.15.
			double y = -(tortetraCss.Bb / 2) + tortetraCss.A;
			double z = -(tortetraCss.thb / 2) - (tortetraCss.Ba - tortetraCss.thb) / 2;

			point = beamLcs.transPointToGCS(new WELBENEX.Geometry.Point(x, y, z));
			tBeam2.StartPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(point.x), unit.convDef2User(point.y), unit.convDef2User(point.z));

			// Start Center
			x = 0;
			// The web lies on the axis at each end, at the origin of beamLcs and of beamLcs2.
			y = 0;
			z = 0;

			point = beamLcs.transPointToGCS(new WELBENEX.Geometry.Point(x, y, z));
			tBeam.StartPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(point.x), unit.convDef2User(point.y), unit.convDef2User(point.z));
			
			// End Top
			x = 0;
			y = -(tortetraCss.Bb / 2) + tortetraCss.A;
			z = -(tortetraCss.thb / 2) - (tortetraCss.Ba - tortetraCss.thb) / 2;

			point = beamLcs2.transPointToGCS(new WELBENEX.Geometry.Point(x, y, z));
			tBeam2.EndPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(point.x), unit.convDef2User(point.y), unit.convDef2User(point.z));

			// End Center
			x = 0;
			y = 0;
			z = 0;

			point = beamLcs2.transPointToGCS(new WELBENEX.Geometry.Point(x, y, z));
			tBeam.EndPoint = new Tekla.Structures.Geometry3d.Point(unit.convDef2User(point.x), unit.convDef2User(point.y), unit.convDef2User(point.z));
			
			if (Program.manager.modelType == PluginManager.NordeVanModel.Structural)
			{
                // Both plates get Dy from eccentricityY and Dz from eccentricityZ at both ends,
                // with cadRafterPurilingOffsetY and cadRafterPurilingOffsetZ added in a Structural
                // model.
                double startBottom = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                double startTop = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);

                double endBottom = unit.convDef2User(_tortetraBeam.eccentricityY + _tortetraBeam.cadRafterPurilingOffsetY);
                double endTop = unit.convDef2User(_tortetraBeam.eccentricityZ + _tortetraBeam.cadRafterPurilingOffsetZ);

                tBeam.EndPointOffset.Dy = endBottom;
                tBeam.StartPointOffset.Dy = startBottom;
                tBeam.EndPointOffset.Dz = endTop;
                tBeam.StartPointOffset.Dz = startTop;

                tBeam2.EndPointOffset.Dy = endBottom;
                tBeam2.StartPointOffset.Dy = startBottom;
                tBeam2.EndPointOffset.Dz = endTop;
                tBeam2.StartPointOffset.Dz = startTop;
			}
			else
			{						  
                double startBottom = unit.convDef2User(_tortetraBeam.eccentricityY);
                double startTop = unit.convDef2User(_tortetraBeam.eccentricityZ);

                double endBottom = unit.convDef2User(_tortetraBeam.eccentricityY);
                double endTop = unit.convDef2User(_tortetraBeam.eccentricityZ);

                tBeam.EndPointOffset.Dy = endBottom;
                tBeam.StartPointOffset.Dy = startBottom;
                tBeam.EndPointOffset.Dz = endTop;
                tBeam.StartPointOffset.Dz = startTop;

                tBeam2.EndPointOffset.Dy = endBottom;
                tBeam2.StartPointOffset.Dy = startBottom;
                tBeam2.EndPointOffset.Dz = endTop;
                tBeam2.StartPointOffset.Dz = startTop;
            }

			part.Name = _tortetraBeam.name + "Center";
			part2.Name = _tortetraBeam.name + "Top";
			
			// The flange is thb*Bb and the web is (Ba - thb)*tha, only one flange thickness
			// shorter than the depth: Ba 0.3 and thb 0.02 give a web height of 0.28 before
			// conversion.
			part2.Profile.ProfileString = unit.convDef2User(tortetraCss.thb).ToString() + "*" + unit.convDef2User(tortetraCss.Bb).ToString(); 
			part.Profile.ProfileString = unit.convDef2User(tortetraCss.Ba - tortetraCss.thb).ToString() +  "*" + unit.convDef2User(tortetraCss.tha).ToString();

			if (tortetraCss.material != null)
			{
				MaterialPredicate predicate = new MaterialPredicate();
				predicate.esaMaterialName = _tortetraBeam.crossSection.material.esaMaterial;
				
				WELBENEX.Mapping.TeklaMaterialMap tMaterial = m_materials.Find(predicate.findByEsa) as WELBENEX.Mapping.TeklaMaterialMap;
				if (tMaterial != null)
				{
					part.Material.MaterialString = tMaterial.teklaName;
					part2.Material.MaterialString = tMaterial.teklaName;
				}
			}
			
			// The profiles are turned by alpha and lcsRotation in degrees; unlike the U converter,
			// the plate points themselves stay where they were computed.
			part.Position.RotationOffset += 180.0 * _tortetraBeam.alpha / Math.PI;
			part2.Position.RotationOffset += 180.0 * _tortetraBeam.alpha / Math.PI;
			
			part.Position.RotationOffset += 180.0 * _tortetraBeam.lcsRotation / Math.PI;
			part2.Position.RotationOffset += 180.0 * _tortetraBeam.lcsRotation / Math.PI;

			part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
			part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

			part2.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
            part2.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

			part.Position.Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE;
			part.Position.Plane = Tekla.Structures.Model.Position.PlaneEnum.MIDDLE;

			part2.Finish = "JalvaVex Import";
			part.Finish = "JalvaVex Import";

			// Modify writes the reassigned values for both inserted plates; failures are logged
			// and reported with the add-beam message.
			if (!part2.Modify())
			{
				LogDefs.logger.Error("Can't add beam" + part2.Name);
				Report.Error(1, "Can't add beam {0}", part2.Name);
			}
			if (!part.Modify())
			{
				LogDefs.logger.Error("Can't add beam" + part.Name);
				Report.Error(1, "Can't add beam {0}", part.Name);
			}
		}
		

        /// <summary>
        /// Copies the coordinates into a geometry Point, rotates it with rotatePointAroundAxis
        /// about the line through _origin along _axis by _angle, and returns a new Tekla point with
        /// the result. No unit conversion happens here, so _point and _origin must already share
        /// units.
        /// </summary>
        private Point rotatePointAboutAxis(Point _point, WELBENEX.Geometry.Vector _axis, WELBENEX.Geometry.Point _origin, double _angle)
        {
            WELBENEX.Geometry.Point point = new WELBENEX.Geometry.Point(_point.X, _point.Y, _point.Z);
            point.rotatePointAroundAxis(_axis, _origin, _angle);
            return new Tekla.Structures.Geometry3d.Point(point.x, point.y, point.z);
        }

        /// <summary>
        /// Fallback profile used by convertCssToTekla for section types without a branch and by
        /// convertHauchCssString when no taper can be formed; the warnings in importCrossSection
        /// name the same 10*10.
        /// </summary>
        private static readonly string DEFAULT_TEKLA_CSS = "10*10";
    }
}
