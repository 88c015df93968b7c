/*
 * Describes an I-shaped concrete section by total height, overall width, web width, and the depth
 * and haunch of each flange. Update turns those values into a closed outline polygon and then
 * updates the selected reinforcement. PrepareGr uses fixed outline indices to place overall and
 * chained dimensions, so its indices depend on the vertex order that Update builds.
 */
using Equations4;
using System.Collections.Generic;
using Equations4.DynamicGraphics;

namespace ControlsLibrary
{
    public class TCS_I : ConcreteCrossSection
    {
        #region Parameters

        [MyCategory("Dimension")]
        [MyDescription("Height")]
        [CSProperty(0, 999999, true)]
        public double H { get; set; }
        [MyCategory("Dimension")]
        [MyDescription("HeightUpperDeck")]
        [CSProperty(0, 999999, true)]
        public double H1 { get; set; }
        [MyCategory("Dimension")]
        [MyDescription("HeightUpperHaunch")]
        [CSProperty(0, 999999, true)]
        public double h1 { get; set; }
        [MyCategory("Dimension")]
        [MyDescription("HeightLowerDeck")]
        [CSProperty(0, 999999, true)]
        public double H2 { get; set; }
        [MyCategory("Dimension")]
        [MyDescription("HeightLowerHaunch")]
        [CSProperty(0, 999999, true)]
        public double h2 { get; set; }
        [MyCategory("Dimension")]
        [MyDescription("Width")]
        [CSProperty(0, 999999, true)]
        public double B { get; set; }
        [MyCategory("Dimension")]
        [MyDescription("WebWidth")]
        [CSProperty(0, 999999, true)]
        public double Bw { get; set; }
        #endregion

        public TCS_I() : base()
        {
            // Defaults make a 0.6 high, 0.4 wide section with a 0.15 web, 0.15 flanges and no
            // haunches.
            H = 0.6;
            B = 0.4;
            Bw = 0.15;
            H1 = 0.15;
            h1 = 0d;
            H2 = 0.15;
            h2 = 0d;
            // One reinforcement is added and index 0 selected before the first Update runs.
            Reinfs.Add(new TCS_I_Reinf1(this));
            SelectedReinf = 0;
            FormCode = eFormCodes.Eurocode;
        }
        public override void Update()
        {
            // The polygon starts at the bottom-left corner, runs counterclockwise and repeats the
            // first point to close it; with the defaults the right side goes (0.2, 0), (0.2,
            // 0.15), (0.075, 0.15), (0.075, 0.45), (0.2, 0.45), (0.2, 0.6). With a haunch height
            // of zero, the haunch point sits level with the flange corner.
            Outline = new PointD[] { new PointD(-B/2, 0),
                                     new PointD(B/2, 0),
                                     new PointD(B/2, H2),
                                     new PointD(Bw/2, H2 + h2),
                                     new PointD(Bw/2, H - H1 - h1),
                                     new PointD(B/2, H - H1),
                                     new PointD(B/2, H),
                                     new PointD(-B/2, H),
                                     new PointD(-B/2, H - H1),
                                     new PointD(-Bw/2, H - H1 - h1),
                                     new PointD(-Bw/2, H2 + h2),
                                     new PointD(-B/2, H2),
                                     new PointD(-B/2, 0)};
            // Runs after Outline is replaced, so the reinforcement update comes after the new
            // geometry is set.
            Reinf.Update();
        }

        public override void PrepareGr(TDimStyle DimStyle = null, PointD? P = null, bool DrawReinf = true)
        {
            base.PrepareGr(DimStyle, P, DrawReinf);
            Gr.DefaultDimStyle.FixedDimLength = 20;


            // Outline[0] to Outline[1] is the full bottom width, and Outline[1] to Outline[6] is
            // the right edge from bottom to top, giving total height.
            Gr.DrawDimX(Outline[0], Outline[1], 60);
            Gr.DrawDimY(Outline[1], Outline[6], 60);

            // The chain splits the bottom into left overhang, web width and right overhang, using
            // the web faces projected onto y = 0.
            Gr.DrawChainDimX(new[] { Outline[0], new PointD(-Bw / 2, 0), new PointD(Bw / 2, 0), Outline[1] });
            
            List<PointD> P2 = new List<PointD>();
            P2.Add(Outline[1]);
            P2.Add(Outline[2]);
            // Haunch vertices are included only when their height is positive, which keeps a
            // zero-length segment out of the vertical chain.
            if (h2 > 0)
                P2.Add(Outline[3]);
            P2.Add(Outline[4]);
            if (h1 > 0)
                P2.Add(Outline[5]);
            P2.Add(Outline[6]);
            Gr.DrawChainDimY(P2.ToArray());
        }
    }
}
