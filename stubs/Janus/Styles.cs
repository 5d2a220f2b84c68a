// Stands in for the Janus GridEX control suite: format styles (header, focus cell, format
// conditions, named styles of a layout, single cells) and the editors' control style.
using System.Collections.Generic;
using System.Drawing;

namespace Janus.Windows.GridEX
{
	/// <summary>Colours, bold and alignment; unset values leave the grid's own look.</summary>
	public class GridEXFormatStyle
	{
		internal bool alignmentSet;
		TextAlignment textAlignment = TextAlignment.Near;

		public TextAlignment TextAlignment
		{
			get { return textAlignment; }
			set { textAlignment = value; alignmentSet = true; }
		}

		public TriState FontBold { get; set; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
	}

	/// <summary>GridEX.EditorsControlStyle, MultiColumnCombo.ControlStyle.</summary>
	public class GridEXControlStyle
	{
		public ButtonAppearance ButtonAppearance { get; set; }
	}

	/// <summary>GridEX.FormatStyles: the named styles a layout defines, by key.</summary>
	public class GridEXFormatStyleCollection
	{
		readonly Dictionary<string, GridEXFormatStyle> styles = new Dictionary<string, GridEXFormatStyle>(System.StringComparer.OrdinalIgnoreCase);

		internal GridEXFormatStyleCollection() { }

		/// <summary>A key the layout does not define gets a new, empty style (nothing changes on screen).</summary>
		public GridEXFormatStyle this[string key]
		{
			get
			{
				GridEXFormatStyle style;
				if (!styles.TryGetValue(key ?? "", out style))
				{
					style = new GridEXFormatStyle();
					styles[key ?? ""] = style;
				}
				return style;
			}
		}

		internal void Clear() { styles.Clear(); }
		internal void Set(string key, GridEXFormatStyle style) { styles[key ?? ""] = style; }
	}
}
