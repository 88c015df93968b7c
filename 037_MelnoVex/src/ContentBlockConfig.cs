using System.Collections.Generic;
using System.Linq;

namespace MelnoVex
{
    /// <summary>
    /// Configuration class for two-column layout blocks
    /// </summary>
    public class ContentBlockConfig
    {
        /// <summary>
        /// Left column width (CSS value like "200px", "1fr", "30%", "auto")
        /// </summary>
        public string LeftWidth { get; set; } = "auto";

        /// <summary>
        /// Right column width (CSS value like "1fr", "70%", "auto")
        /// </summary>
        public string RightWidth { get; set; } = "auto";

        /// <summary>
        /// Gap between columns
        /// </summary>
        public string Gap { get; set; } = "20px";

        /// <summary>
        /// Vertical alignment of columns
        /// </summary>
        public string VerticalAlign { get; set; } = "flex-start"; // flex-start, center, stretch

        /// <summary>
        /// Preset with default settings
        /// </summary>
        public static ContentBlockConfig Auto => new ContentBlockConfig();

        /// <summary>
        /// Fixed 150px left column for a small picture; the right column takes its width from the
        /// content.
        /// </summary>
        public static ContentBlockConfig SmallImage => new ContentBlockConfig 
        { 
            LeftWidth = "150px",
            RightWidth = "auto"
        };

        /// <summary>
        /// Preset for icon and adjacent text layout
        /// </summary>
        public static ContentBlockConfig Icon => new ContentBlockConfig 
        { 
            LeftWidth = "auto", 
            RightWidth = "auto",
            Gap = "10px"
        };
        
        /// <summary>
        /// Preset for medium-sized image layout
        /// </summary>
        public static ContentBlockConfig MediumImage => new ContentBlockConfig 
        { 
            LeftWidth = "220px",
            RightWidth = "auto"
        };
        
        /// <summary>
        /// Preset for large image layout
        /// </summary>
        public static ContentBlockConfig LargeImage => new ContentBlockConfig 
        { 
            LeftWidth = "300px",
            RightWidth = "auto"
        };

        /// <summary>
        /// Two equal fr columns, which turns on grid layout.
        /// </summary>
        public static ContentBlockConfig Equal => new ContentBlockConfig 
        { 
            LeftWidth = "1fr", 
            RightWidth = "1fr" 
        };

        /// <summary>
        /// Values go in unvalidated; Ratio(3, 1) gives a 3fr/1fr grid, and zero or negative numbers
        /// produce widths the browser ignores.
        /// </summary>
        public static ContentBlockConfig Ratio(int left, int right) => new ContentBlockConfig
        {
            LeftWidth = $"{left}fr",
            RightWidth = $"{right}fr"
        };

        /// <summary>
        /// Matching is case-sensitive and on the suffix only, so "1FR" is not treated as a grid
        /// width.
        /// </summary>
        internal bool UsesGrid => LeftWidth.EndsWith("fr") || RightWidth.EndsWith("fr");

        internal string BuildContainerStyle()
        {
            // Only values that differ from the defaults are emitted, so Auto yields no container
            // style at all.
            var parts = new List<string>();
            // The check compares the text exactly, so "20 px" or "1.25rem" counts as custom and is
            // written out.
            if (Gap != "20px") parts.Add($"gap: {Gap}");
            if (VerticalAlign != "flex-start") parts.Add($"align-items: {VerticalAlign}");

            // Grid is switched on when either side uses fr; otherwise the container keeps its
            // stylesheet layout and each column sizes itself through BuildItemStyle.
            if (UsesGrid)
            {
                parts.Add("display: grid");
                // With a 2:1 Ratio this writes "grid-template-columns: 2fr 1fr"; a non-fr side
                // such as "150px" is passed through unchanged.
                parts.Add($"grid-template-columns: {LeftWidth} {RightWidth}");
            }

            // Null rather than an empty string tells the caller to omit the style attribute.
            return parts.Count > 0 ? string.Join("; ", parts) : null;
        }

        /// <summary>
        /// Returns a fixed flex basis for px or % widths, for example "flex: 0 0 150px; max-width:
        /// 150px"; max-width stops the column growing past that basis.
        /// </summary>
        internal static string BuildItemStyle(string width)
        {
            // Null, empty and "auto" leave the column to size from its content.
            if (string.IsNullOrEmpty(width) || width == "auto") return null;
            // fr values handled by grid - no inline style needed
            if (width.EndsWith("fr")) return null;
            if (width.EndsWith("px") || width.EndsWith("%"))
                return $"flex: 0 0 {width}; max-width: {width}";
            // Any other unit, such as em or rem, gets no inline style.
            return null;
        }
    }

}
