/*
 * Builds the outline of a rounded section from four quarter arcs of radius R centred at (±B/2,
 * ±H/2), and adds dimension lines for drawing. Update fills Outline first and then calls
 * Reinf.Update, so the reinforcement is rebuilt after each outline change.
 */
using Equations4;
using System;

namespace ControlsLibrary
{
    public class TCS_Oval : ConcreteCrossSection
    {
        [MyCategory("Dimension")]
        [MyDescription("Radius")]
        [CSProperty(0, 999999, true)]
        public double R { get; set; }
        [MyCategory("Dimension")]
        [MyDescription("OvalHeight")]
        [CSProperty(0, 999999, true)]
        public double H { get; set; }
        [MyCategory("Dimension")]
        [MyDescription("OvalWidth")]
        [CSProperty(0, 999999, true)]
        public double B { get; set; }

        /// <summary>
        /// Ten degrees in radians; nine steps of it make a quarter turn.
        /// </summary>
        private double Alpha = Math.PI / 180 * 10;


        public TCS_Oval() : base()
        {
            this.R = 100e-3;
            this.H = 200e-3;
            this.B = 200e-3;
            this.Reinfs.Add(new TCS_Oval_Reinf1(this));
            this.SelectedReinf = 0;
            this.FormCode = eFormCodes.VkCourse;
        }


        public override void Update()
        {
            // 40 points: four arcs of 10 points each. Each loop starts at the angle where the
            // previous one ended, and the index shifts of +1, +2 and +3 keep that shared angle in
            // separate slots. For example, i = 9 gives Outline[9] = (B/2, H/2 + R) and Outline[10]
            // = (-B/2, H/2 + R), joined by the straight top edge.
            Outline = new PointD[40];

            for (int i = 0; i <= 9; i++)
            {
                Outline[i] = new PointD(R * Math.Cos(Alpha * i) + B / 2, R * Math.Sin(Alpha * i) + H / 2);
            }

            for (int i = 9; i <= 18; i++)
            {
                Outline[i + 1] = new PointD(R * Math.Cos(Alpha * i) - B / 2, R * Math.Sin(Alpha * i) + H / 2);
            }

            for (int i = 18; i <= 27; i++)
            {
                Outline[i + 2] = new PointD(R * Math.Cos(Alpha * i) - B / 2, R * Math.Sin(Alpha * i) - H / 2);
            }

            for (int i = 27; i <= 36; i++)
            {
                Outline[i + 3] = new PointD(R * Math.Cos(Alpha * i) + B / 2, R * Math.Sin(Alpha * i) - H / 2);
            }

            Reinf.Update();
        }

        /// <summary>
        /// Подготавливает графику поперечного сечения 
        /// </summary>
        /// <param name="DimStyle">Стиль размеров</param>
        /// <param name="P">Смещение сечения в графике</param>
        /// <param name="DrawReinf">Отрисовывать арматуру</param>
        public override void PrepareGr(Equations4.DynamicGraphics.TDimStyle DimStyle, PointD? P, bool DrawReinf)
        {
            base.PrepareGr(DimStyle, P, DrawReinf);

            // Top chain: arc radius, straight part B, arc radius. The middle dimension is skipped
            // when B is 0.
            Gr.DrawDimX(new PointD(B / 2 + R, H / 2 + R), new PointD(B / 2, H / 2 + R));
            if (B > 0) Gr.DrawDimX(new PointD(B / 2, H / 2 + R), new PointD(- B / 2, H / 2 + R));
            Gr.DrawDimX(new PointD(- B / 2, H / 2 + R), new PointD(- B / 2 - R, H / 2 + R));
            
            // Left chain from bottom to top, following the same rule for H.
            Gr.DrawDimY(new PointD(- B / 2 - R, - H / 2), new PointD(- B / 2 - R, - H / 2 - R));
            if (H > 0) Gr.DrawDimY(new PointD(- B / 2 - R, H / 2), new PointD(- B / 2 - R, - H / 2));
            Gr.DrawDimY(new PointD(- B / 2 - R, H / 2 + R), new PointD(- B / 2 - R, H / 2));
        }
    }
}
