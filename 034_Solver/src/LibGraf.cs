/*
 * Draws the live calculation graph into an off-screen bitmap and copies it to a picture box.
 * ReDrawGrafButton is the entry point: Init builds a StateData for the current size, axis maxima
 * and visible series, and compares it with the state on screen. On a change, Init makes a new
 * bitmap, draws the grid, pushes axis labels and colours to the form through ILibFormGraph, and
 * plots each shown series from ManagerData. Draw turns values into points through LibDrawingTools
 * and strokes each series as a coloured band with a black centre line. DrawPercentOfForce paints a
 * force bar, and GetGrafValue maps a pixel back to step, u and fi values.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Solver
{
  /// <summary>
  /// Vykresluje grafy behem vypoctu
  /// </summary>
  public class LibGraf
  {
    /// <summary>
    /// Nove nastavi parametry grafu a z toho pak redraw detekuje jestli ma se neco prekreslovat
    /// </summary>
    public StateData state_data_new { set; get; }
    /// <summary>
    /// Aktualni na obrazovce
    /// </summary>
    public StateData state_data { set; get; }

    /// <summary>
    /// Set on each ReDrawGrafButton call. Init writes labels and colours to it, so Init must not
    /// run before it is set.
    /// </summary>
    public ILibFormGraph i_form_graph { set; get; }

    /// <summary>
    /// 0 - u
    /// 1 - ux uy uz
    /// 2 - fi
    /// </summary>
    public int par { set; get; }


    /// <summary>
    /// Griduje a zajistuje mapování souřadnic z okna na mapu
    /// </summary>
    public LibDrawingTools drawing_tools { set; get; }

    public ManagerData manager_data { set; get; }

    /// <summary>
    /// Grid line colour, a light grey.
    /// </summary>
    Color color_Top { set; get; }

    public string GRAPH_UNIT_U_NAME { set; get; }
    public string GRAPH_UNIT_FI_NAME { set; get; }
    public float GRAPH_UNIT_U_MULTIPLIER { set; get; }
    public float GRAPH_UNIT_FI_MULTIPLIER { set; get; }

    /// <summary>
    /// Divisions per axis. The grid draws count - 1 inner lines, so 10 gives 9 lines each way.
    /// </summary>
    int line_count_y { set; get; }
    int line_count_x { set; get; }

    /// <summary>
    /// The minima are not assigned in this class and stay 0 when passed to GetPointF. Draw sets the
    /// steps for each series.
    /// </summary>
    float value_min_y { set; get; }
    float value_max_y { set; get; }
    float step_y { set; get; }

    float value_min_x { set; get; }
    float value_max_x { set; get; }
    float step_x { set; get; }

    AxisValue axis_value { set; get; }
    int NINCR { set; get; }

    /// <summary>
    /// Recreated only when Init decides to redraw. Between redraws, series lines are added onto the
    /// same image.
    /// </summary>
    protected Bitmap bitmap { set; get; }
    Graphics graphics { set; get; }

    /// <summary>
    /// AxisValue takes p_MAXITER for the axis ranges, and p_NINCR is the increment total that
    /// DrawPercentOfForce divides by.
    /// </summary>
    public LibGraf(int p_MAXITER, int p_NINCR,
    string p_GRAPH_UNIT_U_NAME,
    string p_GRAPH_UNIT_FI_NAME,
    float p_GRAPH_UNIT_U_MULTIPLIER,
    float p_GRAPH_UNIT_FI_MULTIPLIER)
    {

      GRAPH_UNIT_U_NAME = p_GRAPH_UNIT_U_NAME;
      GRAPH_UNIT_FI_NAME = p_GRAPH_UNIT_FI_NAME;

      GRAPH_UNIT_U_MULTIPLIER = p_GRAPH_UNIT_U_MULTIPLIER;
      GRAPH_UNIT_FI_MULTIPLIER = p_GRAPH_UNIT_FI_MULTIPLIER;

      //take current - LibFormPageCalcNonlinear create -> set empty
      state_data = new StateData();
      //To najde a zalozi maximalni rozsahi pro osy
      axis_value = new AxisValue(p_MAXITER);
      NINCR = p_NINCR;
      par = 0;

      manager_data = new ManagerData();

      color_Top = Color.FromArgb(196, 196, 196);

      line_count_x = 10;
      line_count_y = 10;
    }

    /// <summary>
    /// Graph of a run set up from the project's PRO file (MAXITER, NINCR and the GRAPH_UNIT_ keys),
    /// with metres and radians when there is no PRO file.
    /// </summary>
    public LibGraf() : this(
      int.Parse(ReadPRO("MAXITER", "100")),
      int.Parse(ReadPRO("NINCR", "1")),
      ReadPRO("GRAPH_UNIT_U_NAME", "[m]"),
      ReadPRO("GRAPH_UNIT_FI_NAME", "[rad]"),
      LibGlob.MyConvertToFloat(ReadPRO("GRAPH_UNIT_U_MULTIPLIER", "1")),
      LibGlob.MyConvertToFloat(ReadPRO("GRAPH_UNIT_FI_MULTIPLIER", "1")))
    {
    }

    static string ReadPRO(string key, string default_value)
    {
      // With no PRO file loaded the default is returned; otherwise the default is passed on to the
      // file's own lookup.
      return LibGlob.pro == null ? default_value : LibGlob.pro.ReadPRO(key, default_value);
    }

    public void ToDataGridView(DataGridView dataGridView1)
    {
      manager_data.ToDataGridView(dataGridView1);

    }

    public void DrawPercentOfForce(Rectangle rectangle, Graphics picture_box_graphics, double percOfForce, long iIncr)
    {

      LibDrawingTools drawing_tools = new LibDrawingTools(picture_box_graphics);

      int y;
      Rectangle cast;
      Point point;
      Size size;

      Color color;

      // Two bars are filled from the bottom: red for iIncr of NINCR increments, then green for
      // percOfForce percent on top. With height 200 and iIncr 1 of NINCR 4, y = 150 gives a
      // 50-pixel red bar.
      y = rectangle.Height - (int)((float)rectangle.Height * iIncr / NINCR);
      point = new Point(0, y);
      size = new Size(rectangle.Width, rectangle.Height - y);
      cast = new Rectangle(point, size);

      color = System.Drawing.Color.FromArgb(255, 128, 128);
      drawing_tools.FillRectangle_SolidBrush_(cast, color);

      // With 30 percent, y = 140 gives a 60-pixel green bar that covers the red one where they
      // overlap.
      y = rectangle.Height - (int)((double)rectangle.Height * percOfForce / 100);
      point = new Point(0, y);
      size = new Size(rectangle.Width, rectangle.Height - y);
      cast = new Rectangle(point, size);

      color = System.Drawing.Color.FromArgb(144, 238, 144);

      drawing_tools.FillRectangle_SolidBrush_(cast, color);
    }

    public void DrawPercentOfForce(Rectangle rectangle, Graphics picture_box_graphics)
    {

      // Does nothing until data has been recorded; otherwise it uses the newest parameter set.
      if (manager_data.count_all < 1)
        return;

      var last_par = manager_data.list_par_glob[manager_data.list_par_glob.Count - 1];

      DrawPercentOfForce(rectangle, picture_box_graphics, last_par.percent_force, last_par.incr);

    }

    public bool GetGrafValue(int X, int Y, out int step, out float u, out float fi)
    {
      step = 1;
      u = 0;
      fi = 0;

      // Outside the plotted area the method returns false, with step 1 and zero values.
      if (X < 0 || X > state_data.width)
        return false;
      if (Y < 0 || Y > state_data.hight)
        return false;

      // Y is flipped so that the bottom edge is zero. With width 400, max_axis_x 100 and X = 100,
      // step is 25. With height 200 and Y = 50, YY is 150, giving 0.75 of each y maximum.
      if (state_data.width > 0)
        step = (int)(((float)X / (float)state_data.width) * state_data.max_axis_x);
      var YY = state_data.hight - Y;
      if (state_data.hight > 0)
        u = (float)YY / (float)state_data.hight * state_data.max_axis_y_u;
      if (state_data.hight > 0)
        fi = (float)YY / (float)state_data.hight * state_data.max_axis_y_fi;

      return true;
    }



    public void ReDrawGrafButton(ILibFormGraph p_i_form_graph,
      Rectangle bounds, Graphics picture_box_graphics, bool CellShowValueChanged, bool is_tab_control_page_change)
    {
      i_form_graph = p_i_form_graph;

      // The drawing area is two pixels smaller than bounds. Areas under 145 pixels in either
      // direction draw nothing.
      Rectangle rectangle = new Rectangle(0, 0, bounds.Width - 2, bounds.Height - 2);

      if (rectangle.Width < 145)
        return;

      if (rectangle.Height < 145)
        return;

      // When Init redraws, its bitmap is complete and is copied at once.
      if (Init(rectangle, CellShowValueChanged, manager_data.GetArrShowGraph(), is_tab_control_page_change))
      {
        picture_box_graphics.DrawImage(bitmap, 0, 0);
        return;
      }

      for (int ii = 0; ii < manager_data.arr_par_color.Length; ii++)
      {
        if (manager_data.arr_par_color[ii].is_show_graph == true)
        {
          // Otherwise each shown series from GetListPar2 is drawn again onto the existing bitmap.
          // Its x index starts two below the full GetListPar count.
          var list_par = manager_data.GetListPar2(ii);
          var Count = manager_data.GetListPar(ii).Count - 2;
          Draw(state_data, Count, list_par, rectangle, manager_data.arr_par_color[ii].color, ii);

        }

      }
      picture_box_graphics.DrawImage(bitmap, 0, 0);
    }





    /// <summary>
    /// Pribrda osu X, pokud pocet prvku presahuje max hodnotu
    /// </summary>
    /// <param name="rectangle"></param>
    /// <returns>true, pokud byl graf nove vykreslen</returns>
    public bool Init(Rectangle rectangle, bool CellShowValueChanged, bool[] p_show, bool is_tab_control_page_change)
    {
      bool is_draw = true;

      // A redraw happens when state_data.IsRedraw reports a difference from this new state, or
      // when the caller flags a cell or tab change.
      state_data_new = new StateData(p_show);

      state_data_new.hight = rectangle.Height;
      state_data_new.width = rectangle.Width;

      // Axis maxima come from AxisValue applied to the maxima currently held by ManagerData.
      state_data_new.max_axis_x = axis_value.GetCountAxisX(manager_data.max_axis_x);
      state_data_new.max_axis_y_u = axis_value.GetAxisY(manager_data.max_axis_y_u);
      state_data_new.max_axis_y_fi = axis_value.GetAxisY(manager_data.max_axis_y_fi);

      //Musme detekovat zda se neco zmenilo
      is_draw = state_data.IsRedraw(state_data_new);

      //Pokud doslo ke zmene parametru ve spodni sheri, pak zajistim novy redraw pro zmneu parametru
      if (CellShowValueChanged == true)
        is_draw = true;

      if (is_tab_control_page_change == true)
        is_draw = true;



      if (is_draw)
      {
        //Musim pokryt veskerou melco akci pro redraw
        state_data.Copy(state_data_new);

        // Each redraw gets a fresh white, antialiased bitmap and new drawing tools bound to it.
        bitmap = new Bitmap(rectangle.Width, rectangle.Height);
        graphics = Graphics.FromImage(bitmap);
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        graphics.Clear(Color.White);

        drawing_tools = new LibDrawingTools(graphics);

        for (int ii = 1; ii < line_count_y; ii += 1)
          drawing_tools.DrawLine_HorizontalVertical(
              rectangle,
              color_Top,
              LibDrawingTools.eLine.Horizontal,
              ii,
              line_count_y);

        for (int ii = 1; ii < line_count_x; ii += 1)
          drawing_tools.DrawLine_HorizontalVertical(
              rectangle,
              color_Top,
              LibDrawingTools.eLine.Vertical,
              ii,
              line_count_x);

        i_form_graph.SETtextBoxPAR(drawing_tools.GetParText(manager_data.arr_par_color));
        i_form_graph.SETtextBoxDeleniMax(state_data.max_axis_x.ToString());
        i_form_graph.SETtextBoxDeleniStred((state_data.max_axis_x / 2).ToString());

        i_form_graph.SETtextBoxU(state_data.max_axis_y_u.ToString());
        i_form_graph.SETtextBoxFI(state_data.max_axis_y_fi.ToString());

        i_form_graph.SETtextBoxU_NAME(GRAPH_UNIT_U_NAME);
        i_form_graph.SETtextBoxFI_NAME(GRAPH_UNIT_FI_NAME);

        i_form_graph.SETtextBoxBackColor(manager_data.arr_par_color);

        for (int ii = 0; ii < manager_data.arr_par_color.Length; ii++)
        {
          if (manager_data.arr_par_color[ii].is_show_graph == true)
          {
            List<LibGrafPar> list_par = manager_data.GetListPar(ii);

            // A shown series with fewer than two points ends Init early with true, so later series
            // are not drawn in this pass.
            if (list_par.Count < 2)
              return true;

            // Index 0 plots the whole series from the left edge.
            int count = 0;

            Draw(state_data, count, list_par, rectangle, manager_data.arr_par_color[ii].color, ii);



          }
        }
      }
      return is_draw;
    }

    private void Draw(StateData state_data, int ii, List<LibGrafPar> list_graf_data_par, Rectangle rectangle, Color color, int par)
    {


      // The width fraction per index: max_axis_x 50 gives 0.02. Next, step_y becomes the u or fi
      // axis maximum, chosen by casting the series index to eVector_u_fi.
      step_x = 1F / state_data.max_axis_x;

      switch ((eVector_u_fi)par)
      {
        case eVector_u_fi.u:
        case eVector_u_fi.ux:
        case eVector_u_fi.uy:
        case eVector_u_fi.uz:
          step_y = state_data.max_axis_y_u;
          break;

        case eVector_u_fi.fi:
        case eVector_u_fi.fix:
        case eVector_u_fi.fiy:
        case eVector_u_fi.fiz:
          step_y = state_data.max_axis_y_fi;
          break;
      };

      List<PointF> points = new List<PointF>

      ();
      // Each value becomes a point at x index ii, ii + 1, and so on, in list order.
      foreach (LibGrafPar data in list_graf_data_par)
      {
        var P = drawing_tools.GetPointF(rectangle, ii,
          value_min_x, step_x, data.value, value_min_y, step_y);

        points.Add(P);
        ii++;
      }

      // Fewer than two points cannot form a line.
      if (points.Count < 2)
        return;
      PointF[] pnts;

      pnts = new PointF[points.Count];

      // The series is drawn six times in its colour, shifted 1 to 3 pixels up and down, forming a
      // 7-pixel band. The unshifted copy is then drawn in black on top as the centre line.
      int p = 3;

      for (int i = -p; i <= p; i++)
      {
        points.CopyTo(pnts);
        for (int j = 0; j < pnts.Length; j++)
        {
          pnts[j].Y += i;
        }

        if (i != 0)
          drawing_tools.DrawLines_Graf(color, pnts);
      }

      points.CopyTo(pnts);

      drawing_tools.DrawLines_Graf(Color.Black, pnts);
    }




  }
}
