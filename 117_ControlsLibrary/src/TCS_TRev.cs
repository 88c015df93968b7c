/*
 * Builds a cross-section from a slab of width B and depth Hf at the bottom and a narrower web of
 * width Bw rising to total height H, centred on x = 0. The constructor sets default sizes and
 * attaches one reinforcement layout. Update rebuilds the outline and then that layout. PrepareGr
 * reads fixed outline indices, so it relies on Update having produced the nine-point outline
 * first.
 */
using Equations4;
using Equations4.DynamicGraphics;

namespace ControlsLibrary
{
    public class TCS_TRev : ConcreteCrossSection
    {
        [MyCategory("Dimension"), MyDescription("Height"), CSProperty(0, 999999, true)]
        public double H { get; set; }
        [MyCategory("Dimension"), MyDescription("Width"), CSProperty(0, 999999, true)]
        public double B { get; set; }
        [MyCategory("Dimension"), MyDescription("DeckHeight"), CSProperty(0, 999999, true)]
        public double Hf { get; set; }
        [MyCategory("Dimension"), MyDescription("WebWidth"), CSProperty(0, 999999, true)]
        public double Bw { get; set; }

        public TCS_TRev() : base()
        {
            H = 0.5d;
            B = 1d;
            Bw = 0.15d;
            Hf = 0.15d;
            Reinfs.Add(new TCS_TRev_Reinf1(this));
            SelectedReinf = 0;
            FormCode = eFormCodes.Joints2009;
        }

        public override void Update()
        {
            // The points run from the bottom-left corner around the shape and repeat the first
            // point to close it. PrepareGr depends on this order: index 1 is the bottom-right
            // corner, 3 and 6 are where the web meets the slab top, and 4 is the top-right of the
            // web.
            Outline = new PointD[] {
                  new PointD(-B/2d , 0),
                  new PointD( B/2d , 0),
                  new PointD( B/2d , Hf),
                  new PointD( Bw/2d, Hf),
                  new PointD( Bw/2d, H),
                  new PointD(-Bw/2d, H),
                  new PointD(-Bw/2d, Hf),
                  new PointD(-B/2d , Hf),
                  new PointD(-B/2d , 0)
                };

            Reinf.Update();
        }

        public override void PrepareGr(TDimStyle DimStyle, PointD? P, bool DrawReinf)
        {
            base.PrepareGr(DimStyle, P, DrawReinf);
            Gr.DefaultDimStyle.FixedDimLength = 20;
            // The chain measures left overhang, web width and right overhang. With the defaults
            // these are 0.425, 0.15 and 0.425.
            Gr.DrawChainDimX(new PointD[] { Outline[8], Outline[6], Outline[3], Outline[1] });
            Gr.DrawChainDimY(new PointD[] { Outline[1], Outline[3], Outline[4] });
            Gr.DrawDimX(new PointD(-B / 2d, 0), new PointD(B / 2d, 0), 60);
            Gr.DrawDimY(Outline[1], Outline[4], 60);
        }
    }
}
