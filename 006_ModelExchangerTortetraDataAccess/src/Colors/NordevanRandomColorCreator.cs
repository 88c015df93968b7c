/*
 * Supplies colours for model elements in two ways. Create2DColor maps an integer key to one of two
 * fixed colours. CreateRandomColor picks from a list of named colours built in the constructor and
 * avoids repeating the previous pick. The random path keeps state across calls (the generator and
 * the last index), so its results depend on the order of calls made on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Colors
{
	public class NordevanRandomColorCreator
	{
		/// <summary>
		/// Filled once in the constructor from CreateColorsForConversion, in that list's order, so
		/// an index drawn in CreateRandomColor maps to the name at the same position.
		/// </summary>
		private readonly List<Color> possibleColors = new List<Color>();
		/// <summary>
		/// Fixed seed: every new instance yields the same sequence of picks for the same sequence
		/// of calls, which keeps the random colouring repeatable.
		/// </summary>
		private readonly Random rnd = new Random(0);
		/// <summary>
		/// -1 marks that no colour has been picked yet, so the first call accepts any index without
		/// redrawing.
		/// </summary>
		private int lastColorId = -1;

		/// <summary>
		/// Each name is resolved with Color.FromName; names that denote system colours, such as
		/// Control or Desktop, resolve to system colours rather than fixed RGB values.
		/// </summary>
		public NordevanRandomColorCreator()
		{
			var colorNames = CreateColorsForConversion();
			foreach (var name in colorNames)
			{
				possibleColors.Add(Color.FromName(name));
			}
		}

		/// <summary>
		/// Only a threshold on the key is used: keys below 100 give LightGoldenrodYellow and all
		/// others give Yellow. With the default scale of 1000 used by NordevanElementColorDataService, a
		/// value of 0.05 gives key 50 and the lighter colour, while 0.2 gives key 200 and Yellow.
		/// </summary>
		public Color Create2DColor(int thickness)
		{
			// The comparison is strict, so a key of exactly 100 already gives Yellow; negative
			// keys fall in the lighter branch.
			if (thickness < 100)
			{
				return Color.FromName("LightGoldenrodYellow");
			}
			else
			{
				return Color.FromName("Yellow");
			}
		}

		/// <summary>
		/// Creates random color from list of possible colors  - uses rand function.
		/// Do note that this method is not thread safe because it needs support for lastColor memory.
		/// </summary>
		public Color CreateRandomColor()
		{
			// The draw uses the shared generator, so every call advances its sequence and changes
			// what later calls return.
			int id = rnd.Next(0, possibleColors.Count - 1);
			// The first call only records the drawn index; every later call goes through the
			// redraw loop below.
			if (lastColorId == -1)
			{
				lastColorId = id;
			}
			else
			{
				// Redraws until the index differs from the previous one, so two calls in a row
				// never return the same list position.
				while (id == lastColorId)
				{
					id = rnd.Next(0, possibleColors.Count - 1);
				}
				lastColorId = id;
			}
			// lastColorId now holds the index just chosen, so it serves both as the position
			// returned and as the memory for the next call.
			var col = possibleColors.ElementAt(lastColorId);
			return col;
		}

		/// <summary>
		/// Builds a new list on each call in the fixed order shown. The constructor depends on that
		/// order, so adding, removing or moving a name changes which colour a given index selects.
		/// </summary>
		public IList<string> CreateColorsForConversion()
		{
			IList<string> selectedColors = new List<string>();
			selectedColors.Add("AliceBlue");
			selectedColors.Add("AppWorkspace");
			selectedColors.Add("Aqua");
			selectedColors.Add("Aquamarine");
			selectedColors.Add("Azure");
			selectedColors.Add("Beige");
			selectedColors.Add("Bisque");
			selectedColors.Add("Black");
			selectedColors.Add("BlanchedAlmond");
			selectedColors.Add("Blue");
			selectedColors.Add("BlueViolet");
			selectedColors.Add("Brown");
			selectedColors.Add("BurlyWood");
			selectedColors.Add("ButtonFace");
			selectedColors.Add("ButtonHighlight");
			selectedColors.Add("ButtonShadow");
			selectedColors.Add("CadetBlue");
			selectedColors.Add("Chartreuse");
			selectedColors.Add("Chocolate");
			selectedColors.Add("Control");
			selectedColors.Add("ControlDark");
			selectedColors.Add("ControlDarkDark");
			selectedColors.Add("ControlLight");
			selectedColors.Add("ControlLightLight");
			selectedColors.Add("ControlText");
			selectedColors.Add("Coral");
			selectedColors.Add("CornflowerBlue");
			selectedColors.Add("Cornsilk");
			selectedColors.Add("Crimson");
			selectedColors.Add("Cyan");
			selectedColors.Add("DarkBlue");
			selectedColors.Add("DarkCyan");
			selectedColors.Add("DarkGoldenrod");
			selectedColors.Add("DarkGray");
			selectedColors.Add("DarkGreen");
			selectedColors.Add("DarkKhaki");
			selectedColors.Add("DarkMagenta");
			selectedColors.Add("DarkOliveGreen");
			selectedColors.Add("DarkOrange");
			selectedColors.Add("DarkOrchid");
			selectedColors.Add("DarkSalmon");
			selectedColors.Add("DarkSeaGreen");
			selectedColors.Add("DarkSlateBlue");
			selectedColors.Add("DarkSlateGray");
			selectedColors.Add("DarkTurquoise");
			selectedColors.Add("DarkViolet");
			selectedColors.Add("DeepPink");
			selectedColors.Add("DeepSkyBlue");
			selectedColors.Add("Desktop");
			selectedColors.Add("DimGray");
			selectedColors.Add("DodgerBlue");
			selectedColors.Add("Firebrick");
			selectedColors.Add("FloralWhite");
			selectedColors.Add("ForestGreen");
			selectedColors.Add("Fuchsia");
			selectedColors.Add("Gainsboro");
			selectedColors.Add("GhostWhite");
			selectedColors.Add("Gold");
			selectedColors.Add("Goldenrod");
			selectedColors.Add("Gray");
			selectedColors.Add("Green");
			selectedColors.Add("GreenYellow");
			selectedColors.Add("Highlight");
			selectedColors.Add("HighlightText");
			selectedColors.Add("Honeydew");
			selectedColors.Add("HotPink");
			selectedColors.Add("Info");
			selectedColors.Add("InfoText");
			selectedColors.Add("Ivory");
			selectedColors.Add("Khaki");
			selectedColors.Add("Lavender");
			selectedColors.Add("LavenderBlush");
			selectedColors.Add("LawnGreen");
			selectedColors.Add("LemonChiffon");
			selectedColors.Add("LightBlue");
			selectedColors.Add("LightCoral");
			selectedColors.Add("LightCyan");
			selectedColors.Add("LightGoldenrodYellow");
			selectedColors.Add("LightGray");
			selectedColors.Add("LightGreen");
			selectedColors.Add("LightPink");
			selectedColors.Add("LightSalmon");
			selectedColors.Add("LightSeaGreen");
			selectedColors.Add("LightSkyBlue");
			selectedColors.Add("LightSlateGray");
			selectedColors.Add("LightSteelBlue");
			selectedColors.Add("LightYellow");
			selectedColors.Add("Lime");
			selectedColors.Add("LimeGreen");
			selectedColors.Add("Magenta");
			selectedColors.Add("Maroon");
			selectedColors.Add("MediumAquamarine");
			selectedColors.Add("MediumBlue");
			selectedColors.Add("MediumOrchid");
			selectedColors.Add("MediumPurple");
			selectedColors.Add("MediumSeaGreen");
			selectedColors.Add("MediumSlateBlue");
			selectedColors.Add("MediumSpringGreen");
			selectedColors.Add("MediumTurquoise");
			selectedColors.Add("MidnightBlue");
			selectedColors.Add("MintCream");
			selectedColors.Add("MistyRose");
			selectedColors.Add("Moccasin");
			selectedColors.Add("NavajoWhite");
			selectedColors.Add("Navy");
			selectedColors.Add("Orange");
			selectedColors.Add("OrangeRed");
			selectedColors.Add("Orchid");
			selectedColors.Add("PapayaWhip");
			selectedColors.Add("PeachPuff");
			selectedColors.Add("Peru");
			selectedColors.Add("Pink");
			selectedColors.Add("Plum");
			selectedColors.Add("PowderBlue");
			selectedColors.Add("Purple");
			selectedColors.Add("RosyBrown");
			selectedColors.Add("RoyalBlue");
			selectedColors.Add("SaddleBrowned");
			selectedColors.Add("Salmon");
			selectedColors.Add("SandyBrown");
			selectedColors.Add("ScrollBar");
			selectedColors.Add("SeaGreen");
			selectedColors.Add("SeaShell");
			selectedColors.Add("Sienna");
			selectedColors.Add("Silver");
			selectedColors.Add("SkyBlue");
			selectedColors.Add("SlateBlue");
			selectedColors.Add("SlateGray");
			selectedColors.Add("Snow");
			selectedColors.Add("SpringGreen");
			selectedColors.Add("SteelBlue");
			selectedColors.Add("Tan");
			selectedColors.Add("Teal");
			selectedColors.Add("Thistle");
			selectedColors.Add("Transparent");
			selectedColors.Add("Turquoise");
			selectedColors.Add("Violet");
			selectedColors.Add("Wheat");
			selectedColors.Add("Yellow");
			selectedColors.Add("YellowGreen");
			return selectedColors;
		}
	}
}
