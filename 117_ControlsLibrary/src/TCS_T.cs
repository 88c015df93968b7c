/*
 * Describes a T-shaped concrete section: a web of width Bw rising from y = 0 under a flange of
 * width B and depth Hf, for a total height H. Update rebuilds the outline and then refreshes the
 * reinforcement, and PrepareGr draws dimensions from fixed outline indices.
 */
using Equations4;
using Equations4.DynamicGraphics;
using System;
using Properties = ControlsLibrary.Properties;

namespace ControlsLibrary
{
    public class TCS_T : ConcreteCrossSection
    {
        [MyCategory("Dimension")]
        [MyDescription("Height")]
        [CSProperty(0, 999999, true)]
        public Double H { get; set; }

        [MyCategory("Dimension")]
        [MyDescription("Width")]
        [CSProperty(0, 999999, true)]
        public Double B { get; set; }

        [MyCategory("Dimension")]
        [MyDescription("DeckHeight")]
        [CSProperty(0, 999999, true)]
        public Double Hf { get; set; }

        [MyCategory("Dimension")]
        [MyDescription("WebWidth")]
        [CSProperty(0, 999999, true)]
        public Double Bw { get; set; }

        public TCS_T() : base()
        {
            H = 0.50;
            B = 1.00;
            Bw = 0.15;
            Hf = 0.15;
            // Two reinforcement layouts are offered, and the first is selected by default.
            Reinfs.Add(new TCS_T_Reinf1(this));
            Reinfs.Add(new TCS_T_Reinf2(this));
            SelectedReinf = 0;
            FormCode = eFormCodes.EC2_2009;
       }

        public override void Update()
        {
            // Nine points run counter-clockwise from the web's bottom-left, and the last repeats
            // the first. PrepareGr reads indices 1, 3, 4, 6 and 8, so reordering the points breaks
            // the dimensions.
            Outline = new PointD[]{
          new PointD(-Bw / 2, 0),
          new PointD(Bw / 2, 0),
          new PointD(Bw / 2, H - Hf),
          new PointD(B / 2, H - Hf),
          new PointD(B / 2, H),
          new PointD(-B / 2, H),
          new PointD(-B / 2, H - Hf),
          new PointD(-Bw / 2, H - Hf),
          new PointD(-Bw / 2, 0)
        };
            Reinf.Update();
        }

        public override void PrepareGr(TDimStyle DimStyle, PointD? P, Boolean DrawReinf)
        {
            base.PrepareGr(DimStyle, P, DrawReinf);
            Gr.DefaultDimStyle.FixedDimLength = 20f;
            // Chain dimensions along x give the left flange overhang, web width and right overhang
            // (points 6, 8, 1, 3). Along y they give the web height H − Hf and the flange depth
            // Hf.
            Gr.DrawChainDimX(new PointD[] { Outline[6], Outline[8], Outline[1], Outline[3] });
            Gr.DrawChainDimY(new PointD[] { Outline[1], Outline[3], Outline[4] });
            Gr.DrawDimX(new PointD(-B / 2, 0), new PointD(B / 2, 0), 60);
            Gr.DrawDimY(Outline[1], Outline[4], 60);
        }
    }
}
