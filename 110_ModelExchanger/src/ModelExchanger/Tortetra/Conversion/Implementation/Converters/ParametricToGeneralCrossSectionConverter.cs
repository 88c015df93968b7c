/*
 * Rewrites, as an AutoMapper mapping action, a parametric cross section of one of three supported
 * shapes into a general cross section described by one outline polygon. Unsupported shapes leave
 * the destination as already mapped. For a supported shape the destination is switched to the
 * General type, its shape and parameters are cleared, and it receives a composite profile built
 * from the positional parameters using the destination's already mapped material.
 */
using AutoMapper;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Subtypes.CrossSectionShape;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;
using System.Linq;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters
{
    public sealed class ParametricToGeneralCrossSectionConverter : IMappingAction<StructuralParametricCrossSection, NordevanStructuralCrossSection>
    {
        /// <summary>
        /// Process converts only the shapes listed here; adding one also needs a branch in
        /// CreateDefinition and a builder method.
        /// </summary>
        private readonly ProfileLibraryId[] SupportedShapes = new ProfileLibraryId[] { ProfileLibraryId.Trapezoid, ProfileLibraryId.ISectionWithHaunchAsymmetric, ProfileLibraryId.TSectionWithHaunch };

        public void Process(StructuralParametricCrossSection source, NordevanStructuralCrossSection destination, ResolutionContext context)
        {
            Guard.IsNotNull(source, nameof(source));
            Guard.IsNotNull(destination, nameof(destination));
            // Parameters is checked before the shape test, so a null list throws even for shapes
            // that would otherwise be skipped.
            Guard.IsNotNull(source.Parameters, nameof(source.Parameters));
            if (!SupportedShapes.Contains(source.Shape))
            {
                return;
            }
            // Material comes from the destination, so the mapping that runs before this action
            // must already have set it.
            UpdateCrossSection(destination);
            destination.Definition = CreateDefinition(source, destination.Material);
        }

        private void UpdateCrossSection(NordevanStructuralCrossSection destination)
        {
            destination.CrossSectionType = CrossSectionType.General;
            destination.Shape = null;
            destination.Parameters = Enumerable.Empty<double>();
        }

        private NordevanCompositeProfileDefinition CreateDefinition(StructuralParametricCrossSection source, NordevanStructuralMaterial material)
        {
            if (source.Shape == ProfileLibraryId.Trapezoid)
                return this.CreateTrapezoidProfile(source, material);
            if (source.Shape == ProfileLibraryId.ISectionWithHaunchAsymmetric)
                return this.CreateISectionWithHaunchAsymmetricProfile(source, material);
            if (source.Shape == ProfileLibraryId.TSectionWithHaunch)
                return this.CreateTSectionWithHaunchProfile(source, material);
            return null;
        }

        private NordevanCompositeProfileDefinition CreateTrapezoidProfile(StructuralParametricCrossSection source, NordevanStructuralMaterial material)
        {
            // Parameters are read in the order H, Bh, Bs; any other count throws through the guard
            // rather than producing a partial outline.
            Guard.HasExactlyNElements(source.Parameters, 3, nameof(source.Parameters), "A parametric cross section with a Trapezoid shape should have 3 parameters: H; Bh; Bs");
            var h = source.Parameters[0];
            var bh = source.Parameters[1];
            var bs = source.Parameters[2];
            // Half is the overhang of the top edge beyond the bottom edge on each side, which
            // centres the top width Bh over the bottom width Bs. Example: H 0.5, Bh 0.4, Bs 0.2
            // give half 0.1 and corners (0,0), (0.2,0), (0.3,0.5), (-0.1,0.5), a top edge 0.4
            // wide.
            var half = (bh - bs) / 2;

            // The bottom-left corner is the origin, and the points run counter-clockwise.
            var point1 = new Point2D(Length.Zero, Length.Zero);
            var point2 = new Point2D(bs, Length.Zero);
            var point3 = new Point2D(half + bs, h);
            var point4 = new Point2D(-half, h);

            var trapezoid = new NordevanCompositeProfileDefinition()
            {
                Name = source.Name,
                PolygonDefinitions = new[]
                {
                    new NordevanPolygonDefinition()
                    {
                        Material = material,
                        Points = new []
                        {
                            point1,
                            point2,
                            point3,
                            point4,
                        }
                    }
                }
            };

            return trapezoid;
        }

        private NordevanCompositeProfileDefinition CreateISectionWithHaunchAsymmetricProfile(StructuralParametricCrossSection source, NordevanStructuralMaterial material)
        {
            // Parameters are read in the order H, Bt, tt, tth, Bb, tb, tbh, S.
            Guard.HasExactlyNElements(source.Parameters, 8, nameof(source.Parameters), "A parametric cross section with a I-Section with Haunch Asymmetric shape should have 8 parameters: H; Bt; tt; tth; Bb; tb; tbh; S");
            var h = source.Parameters[0];
            var bt = source.Parameters[1];
            var tt = source.Parameters[2];
            var tth = source.Parameters[3];
            var bb = source.Parameters[4];
            var tb = source.Parameters[5];
            var tbh = source.Parameters[6];
            var s = source.Parameters[7];
            // Bkb is the inset of the web from each edge of the bottom flange and bkt the inset of
            // the top flange, so the web and both flanges are centred on x = Bb/2. Example: Bb
            // 0.4, S 0.1, Bt 0.3 give bkb 0.15 and bkt 0.05, so the web runs from x 0.15 to 0.25
            // and the top flange from 0.05 to 0.35.
            var bkb = (bb - s) / 2;
            var bkt = (bb - bt) / 2;
            
            // Points run counter-clockwise from the origin: right edge of the bottom flange,
            // haunch up to the web, web, top haunch, top flange, then the mirrored left side back
            // down to x = 0 at height tb.
            var point1 = new Point2D(Length.Zero, Length.Zero);
            var point2 = new Point2D(bb, Length.Zero);
            var point3 = new Point2D(bb, tb);
            var point4 = new Point2D(bb - bkb, tb + tbh);
            
            var point5 = new Point2D(bb - bkb, h - tt - tth);
            var point6 = new Point2D(bb - bkt, h - tt);
            var point7 = new Point2D(bb - bkt, h);
            
            var point8 = new Point2D(bkt, h);
            var point9 = new Point2D(bkt, h - tt);
            var point10 = new Point2D(bkb, h - tt - tth);
            
            var point11 = new Point2D(bkb, tb + tbh);
            var point12 = new Point2D(Length.Zero, tb);

            var isectionhaunch = new NordevanCompositeProfileDefinition()
            {
                Name = source.Name,
                PolygonDefinitions = new[]
                {
                    new NordevanPolygonDefinition()
                    {
                        Material = material,
                        Points = new []
                        {
                            point1,
                            point2,
                            point3,
                            point4,
                            point5,
                            point6,
                            point7,
                            point8,
                            point9,
                            point10,
                            point11,
                            point12,
                        }
                    }
                }
            };

            return isectionhaunch;
        }

        private NordevanCompositeProfileDefinition CreateTSectionWithHaunchProfile(StructuralParametricCrossSection source, NordevanStructuralMaterial material)
        {
            // Parameters are read in the order H, Bh, Bs, Bw, th.
            Guard.HasExactlyNElements(source.Parameters, 5, nameof(source.Parameters), "A parametric cross section with a T-section with Haunch shape should have 5 parameters: H; Bh; Bs; Bw; th");
            var h = source.Parameters[0];
            var bh = source.Parameters[1];
            var bs = source.Parameters[2];
            var bw = source.Parameters[3];
            var th = source.Parameters[4];

            // The web bottom spans x 0 to Bs and widens by Bw on each side up to height H - th,
            // where the flange of thickness th and width Bh, centred by half, begins. Example: H
            // 0.8, Bh 1.0, Bs 0.3, Bw 0.1, th 0.2 give half 0.35 and corners (0,0), (0.3,0),
            // (0.4,0.6), (0.65,0.6), (0.65,0.8), (-0.35,0.8), (-0.35,0.6), (-0.1,0.6).
            var half = (bh - bs) / 2;
            var point1 = new Point2D(Length.Zero, Length.Zero);
            var point2 = new Point2D(bs, Length.Zero);
            var point3 = new Point2D(bw + bs, h - th);
            var point4 = new Point2D(half + bs, h - th);
            var point5 = new Point2D(half + bs, h);
            var point6 = new Point2D(-half, h);
            var point7 = new Point2D(-half, h - th);
            var point8 = new Point2D(-bw, h - th);

            var tSection = new NordevanCompositeProfileDefinition()
            {
                Name = source.Name,
                PolygonDefinitions = new[]
                {
                    new NordevanPolygonDefinition()
                    {
                        Material = material,
                        Points = new []
                        {
                            point1,
                            point2,
                            point3,
                            point4,
                            point5,
                            point6,
                            point7,
                            point8
                        }
                    }
                }
            };
            return tSection;
        }
    }

}
