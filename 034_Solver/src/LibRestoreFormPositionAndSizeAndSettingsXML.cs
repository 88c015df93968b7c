/*
 * Saves and restores a form's geometry, eight graph visibility flags and a STOP check box through
 * an XML file in the calculation's work directory. WriteFormSettings rebuilds the whole file on
 * each call: a root holds a screen element (position, size, window state) and an option element
 * (the eight is_show_graph flags and the check box state). LoadFormSettings reads the same element
 * names back, so both methods must change together. When the file is absent, loading records that
 * fact and clears all eight flags. Saved geometry is applied only after checks against the primary
 * screen's working area. Any exception in either public method is shown to the user, not rethrown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;

namespace Solver
{
    public static class LibRestoreFormPositionAndSizeAndSettingsXML
    {
        static void Get_xml_file_path(out string xml_file_path)
        {
            // No separator is inserted, so the work directory string must already end with one for
            // the file to land inside it.
            xml_file_path = LibGlob.calculation_data.data_ee.GetWorkDir() + "SolverExeCalculation.xml";
        }

        /// <summary>
        /// Metoda uloží pozici okna do xml souboru.
        /// </summary>
        public static void WriteFormSettings(Form form, CheckBox checkBoxSTOP)
        {
            // Save the form's location
            int  location_x = form.Location.X;
            // Geometry is captured before the try. For a maximized form Size is the maximized
            // size, but loading ignores size in that state.
            int  location_y = form.Location.Y;

            // Save the form's size
            int  width = form.Size.Width;
            int  height = form.Size.Height;

            // Save window state
            FormWindowState fws = form.WindowState;

            try
            {
                //vytvoreni noveho xml souboru
                XmlDocument xml_doc = new XmlDocument();
                // Starting from an empty root replaces the previous file wholesale; anything not
                // written here is lost on save.
                xml_doc.LoadXml("<root></root>");
                XmlNode root = xml_doc.DocumentElement;

                XmlElement el_screen = xml_doc.CreateElement("screen".Trim());
                XmlElement el_option = xml_doc.CreateElement("option".Trim());

                XmlElement el_location_x = xml_doc.CreateElement("location_x".Trim());
                XmlElement el_location_y = xml_doc.CreateElement("location_y".Trim());
                XmlElement el_width = xml_doc.CreateElement("width".Trim());
                XmlElement el_height = xml_doc.CreateElement("height".Trim());
                XmlElement el_windows_state = xml_doc.CreateElement("windows_state".Trim());

                el_location_x.InnerText = location_x.ToString();
                el_location_y.InnerText = location_y.ToString();
                el_width.InnerText = width.ToString();
                el_height.InnerText = height.ToString();
                el_windows_state.InnerText = fws.ToString();

                el_screen.AppendChild(el_location_x);
                el_screen.AppendChild(el_location_y);
                el_screen.AppendChild(el_width);
                el_screen.AppendChild(el_height);
                el_screen.AppendChild(el_windows_state);

                root.AppendChild(el_screen);

                // Trim strips the padding in the literals, so the element names are exactly u, ux,
                // uy, uz, fix, fiy, fiz and fi, matching the lookups in LoadFormSettings.
                XmlElement el_u = xml_doc.CreateElement("u  ".Trim());
                XmlElement el_ux = xml_doc.CreateElement("ux ".Trim());
                XmlElement el_uy = xml_doc.CreateElement("uy ".Trim());
                XmlElement el_uz = xml_doc.CreateElement("uz ".Trim());
                XmlElement el_fix = xml_doc.CreateElement("fix".Trim());
                XmlElement el_fiy = xml_doc.CreateElement("fiy".Trim());
                XmlElement el_fiz = xml_doc.CreateElement("fiz".Trim());
                XmlElement el_fi = xml_doc.CreateElement("fi ".Trim());
                XmlElement el_stop = xml_doc.CreateElement("stop".Trim());

                // Indices 0 to 7 of arr_par_color map to these eight elements in order. A shorter
                // array throws here, and the file is then not saved.
                el_u.InnerText  = LibGlob.graf_new.manager_data.arr_par_color[0].is_show_graph.ToString();
                el_ux.InnerText = LibGlob.graf_new.manager_data.arr_par_color[1].is_show_graph.ToString();
                el_uy.InnerText = LibGlob.graf_new.manager_data.arr_par_color[2].is_show_graph.ToString();
                el_uz.InnerText = LibGlob.graf_new.manager_data.arr_par_color[3].is_show_graph.ToString();
                el_fix.InnerText = LibGlob.graf_new.manager_data.arr_par_color[4].is_show_graph.ToString();
                el_fiy.InnerText = LibGlob.graf_new.manager_data.arr_par_color[5].is_show_graph.ToString();
                el_fiz.InnerText = LibGlob.graf_new.manager_data.arr_par_color[6].is_show_graph.ToString();
                el_fi.InnerText = LibGlob.graf_new.manager_data.arr_par_color[7].is_show_graph.ToString();

                el_stop.InnerText = checkBoxSTOP.Checked.ToString();
                
                el_option.AppendChild(el_u);
                el_option.AppendChild(el_ux);
                el_option.AppendChild(el_uy);
                el_option.AppendChild(el_uz);
                el_option.AppendChild(el_fix);
                el_option.AppendChild(el_fiy);
                el_option.AppendChild(el_fiz);
                el_option.AppendChild(el_fi);
                el_option.AppendChild(el_stop);

                root.AppendChild(el_option);


                string xml_file_path;
                Get_xml_file_path(out xml_file_path);
  
                // Save overwrites any existing file at this path.
                xml_doc.Save(xml_file_path);
            }
            catch (Exception ex)
            {
                LibGlob.MessageBoxShowException(ex);
            }
        }

        /// <summary>
        /// Metoda obnoví pozici a velikost okna po načtení z xml souboru.
        /// </summary>
        public static void LoadFormSettings(Form form, CheckBox checkBoxSTOP)
        {
            try
            {
                string xml_file_path;
                Get_xml_file_path(out xml_file_path);

                // A missing file is not treated as an error: the flag records that no settings
                // file exists, all graph flags start hidden, and the form keeps its default
                // geometry.
                if (!File.Exists(xml_file_path))
                {
                    LibGlob.graf_new.manager_data.IsExistFileSolverExeCalculationXml = false;
                    for (int i = 0; i < 8; i++) LibGlob.graf_new.manager_data.arr_par_color[i].is_show_graph = false;
                    return;
                }
                LibGlob.graf_new.manager_data.IsExistFileSolverExeCalculationXml = true;
                //vytvoreni noveho xml souboru
                XmlDocument xml_doc = new XmlDocument();
                xml_doc.Load(xml_file_path);

                // Indexer lookups return null for a missing element, so a file lacking an expected
                // element fails with a null reference, caught below. Settings applied before the
                // failure stay applied.
                XmlElement root = xml_doc["root"];

                XmlNode el_screen = root["screen"];
                XmlElement el_option = root["option"];

                XmlElement el_location_x = el_screen["location_x"];
                XmlElement el_location_y = el_screen["location_y"];
                XmlElement el_width = el_screen["width"];
                XmlElement el_height = el_screen["height"];
                string el_windows_state = el_screen["windows_state"].InnerText;

                // The parsers read back the text ToString wrote, e.g. location_x "120" becomes 120
                // and "True" becomes true.
                Point location_i = new Point(int.Parse(el_location_x.InnerText), int.Parse(el_location_y.InnerText));
                Size size_i = new Size(int.Parse(el_width.InnerText), int.Parse(el_height.InnerText));

                //prirazeni pozice
                GeometryFromString(location_i, size_i, el_windows_state, form);

                XmlElement el_u = el_option["u"];
                XmlElement el_ux = el_option["ux"];
                XmlElement el_uy = el_option["uy"];
                XmlElement el_uz = el_option["uz"];
                XmlElement el_fix = el_option["fix"];
                XmlElement el_fiy = el_option["fiy"];
                XmlElement el_fiz = el_option["fiz"];
                XmlElement el_fi = el_option["fi"];

                // Same index-to-element mapping as in WriteFormSettings: 0 is u, 7 is fi.
                LibGlob.graf_new.manager_data.arr_par_color[0].is_show_graph = bool.Parse(el_u.InnerText);
                LibGlob.graf_new.manager_data.arr_par_color[1].is_show_graph = bool.Parse(el_ux.InnerText);
                LibGlob.graf_new.manager_data.arr_par_color[2].is_show_graph = bool.Parse(el_uy.InnerText);
                LibGlob.graf_new.manager_data.arr_par_color[3].is_show_graph = bool.Parse(el_uz.InnerText);
                LibGlob.graf_new.manager_data.arr_par_color[4].is_show_graph = bool.Parse(el_fix.InnerText);
                LibGlob.graf_new.manager_data.arr_par_color[5].is_show_graph = bool.Parse(el_fiy.InnerText);
                LibGlob.graf_new.manager_data.arr_par_color[6].is_show_graph = bool.Parse(el_fiz.InnerText);
                LibGlob.graf_new.manager_data.arr_par_color[7].is_show_graph = bool.Parse(el_fi.InnerText);

                // The stop element is read last, so a file missing it still restores geometry and
                // all eight graph flags.
                XmlElement el_stop = el_option["stop"];
                checkBoxSTOP.Checked = bool.Parse(el_stop.InnerText);
            }
            catch (Exception ex)
            {
                LibGlob.MessageBoxShowException(ex);
            }
        }

        /// <summary>
        /// Acts only for the Normal and Maximized states; a saved Minimized state leaves the form
        /// untouched.
        /// </summary>
        static void GeometryFromString(Point point, Size size, string window_state, Form formIn)
        {
            // Position and size are applied together only when the whole window fits the primary
            // work area. For example, X=1500 with Width=600 on a 1920-wide area fails because 2100
            // > 1920, and then only the size is applied if it fits.
            if (window_state == FormWindowState.Normal.ToString())
            {
                bool IsLocationOK = LibRestoreFormPositionAndSizeAndSettingsXML.IsLocationOK(point, size);
                bool IsSizeOK = LibRestoreFormPositionAndSizeAndSettingsXML.IsSizeOK(size);

                if (IsLocationOK)
                {
                    if (IsSizeOK)
                    {
                        formIn.Location = point;
                        formIn.Size = size;

                        // Set starting position to manual.
                        formIn.StartPosition = FormStartPosition.Manual;

                        // Set the window state to normal. If the 
                        // form is maximized or minimized, the Location
                        // and Size of the form may be different from
                        // the RestoreBounds.
                        formIn.WindowState = FormWindowState.Normal;
                        return;
                    }
                }

                // Fallback for an off-screen position: keep the default position but still restore
                // a size that fits.
                if (IsSizeOK)
                    formIn.Size = size;
            }

            if (window_state == FormWindowState.Maximized.ToString())
            {
                // The saved size and position are not applied for a maximized window. The form is
                // placed at 100,100 with a manual start position, so its restored bounds use the
                // form's current size rather than the file.
                formIn.Location = new Point(100, 100);
                
                // Set starting position to manual.
                formIn.StartPosition = FormStartPosition.Manual;

                formIn.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Rejects negative coordinates and any window whose right or bottom edge passes the
        /// working area's width or height. Only the primary screen is considered, with edges
        /// measured from 0,0.
        /// </summary>
        public static bool IsLocationOK(Point loc, Size size)
        {
            if (loc.X < 0 || loc.Y < 0)
                return false;
            if ((loc.X + size.Width) > Screen.PrimaryScreen.WorkingArea.Width)
                return false;
            if ((loc.Y + size.Height) > Screen.PrimaryScreen.WorkingArea.Height)
                return false;
            
            return true;
        }

        /// <summary>
        /// The size alone must fit inside the primary working area; a size equal to it counts as
        /// fitting.
        /// </summary>
        static bool IsSizeOK(Size size)
        {
            if (size.Height > Screen.PrimaryScreen.WorkingArea.Height)
                return false;
            if (size.Width > Screen.PrimaryScreen.WorkingArea.Width)
                return false;
            return true;
        }
    }
}
