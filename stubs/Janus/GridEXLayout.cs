// Stands in for the Janus GridEX control suite: GridEXLayout, the grid layout given as an XML string
// (GridEXLayout.LayoutString, inline in designer code or from a form's .resx), and the reader that
// turns it into the grid's tables, columns, sort keys, drop-downs and named styles.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace Janus.Windows.GridEX
{
	/// <summary>
	/// Holds a grid layout as an XML string and raises Changed on every assignment, even when the
	/// value is unchanged. LayoutReader.Apply returns false for null, empty or blank text and lets
	/// XmlDocument.LoadXml throw on malformed XML. Otherwise it writes grid-level flags and
	/// members, then reads the root table's columns, sort keys, child tables and header style, the
	/// named format styles, and the drop-downs, each of which is read as a grid of its own. It
	/// returns whether a RootTable element was present.
	/// </summary>
	public class GridEXLayout
	{
		string layoutString;

		public string LayoutString
		{
			get { return layoutString; }
			set
			{
				layoutString = value;
				if (Changed != null) Changed(this, EventArgs.Empty);
			}
		}

		internal event EventHandler Changed;
	}

	/// <summary>
	/// Reads the layout XML: &lt;GridEXLayoutData&gt; with &lt;RootTable&gt; (Key, Caption, DataMember,
	/// Columns/ColumnN, SortKeys/SortKeyN, ChildTables/TableN, HeaderFormatStyle, RowHeaders), grid-level
	/// AllowEdit/AllowAddNew/AllowDelete/RowHeaders/DisplayMember/ValueMember/Key, DropDowns/DropDownN
	/// (each a small grid layout of its own) and FormatStyles. Element names are matched without regard
	/// to case, unknown elements are skipped, and collection items are taken in the order of their
	/// number (Column0, Column1, ...), so hand-written layouts of the same shape read the same.
	/// </summary>
	internal static class LayoutReader
	{
		internal static bool Apply(GridEX grid, string layout)
		{
			if (string.IsNullOrEmpty(layout) || layout.Trim().Length == 0) return false;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(layout);
			ReadGrid(grid, doc.DocumentElement);
			return Child(doc.DocumentElement, "RootTable") != null;
		}

		static void ReadGrid(GridEX grid, XmlElement root)
		{
			InheritableBoolean ib;
			if (TryEnum(Text(root, "AllowEdit"), out ib)) grid.allowEdit = ib;
			if (TryEnum(Text(root, "AllowAddNew"), out ib)) grid.allowAddNew = ib;
			if (TryEnum(Text(root, "AllowDelete"), out ib)) grid.allowDelete = ib;
			if (TryEnum(Text(root, "RowHeaders"), out ib)) grid.rowHeaders = ib;
			string s = Text(root, "DisplayMember");
			if (s != null) grid.layoutDisplayMember = s;
			s = Text(root, "ValueMember");
			if (s != null) grid.layoutValueMember = s;
			s = Text(root, "Key");
			if (s != null) grid.layoutKey = s;

			XmlElement table = Child(root, "RootTable");
			if (table != null) ReadTable(grid, grid.RootTable, table);

			foreach (XmlElement style in Items(Child(root, "FormatStyles")))
			{
				string key = Text(style, "Key") ?? style.GetAttribute("ID");
				grid.FormatStyles.Set(key, ReadStyle(style, new GridEXFormatStyle()));
			}

			foreach (XmlElement dd in Items(Child(root, "DropDowns")))
			{
				GridEXDropDown dropDown = new GridEXDropDown(grid);
				ReadGrid(dropDown, dd);
				if (dropDown.layoutKey == null) dropDown.layoutKey = dd.GetAttribute("ID");
				grid.DropDowns.Add(dropDown);
			}
		}

		static void ReadTable(GridEX grid, GridEXTable table, XmlElement el)
		{
			table.Key = Text(el, "Key") ?? el.GetAttribute("ID");
			table.Caption = Text(el, "Caption");
			table.DataMember = Text(el, "DataMember");

			foreach (XmlElement c in Items(Child(el, "Columns")))
				table.Columns.AddFromLayout(ReadColumn(c));

			foreach (XmlElement k in Items(Child(el, "SortKeys")))
			{
				int index;
				if (!int.TryParse(Text(k, "ColIndex"), out index) || index < 0 || index >= table.Columns.Count) continue;
				GridEXSortKey key = new GridEXSortKey(table.Columns[index]);
				key.descending = string.Equals(Text(k, "SortOrder"), "Descending", StringComparison.OrdinalIgnoreCase);
				table.SortKeys.AddSilently(key);
			}

			foreach (XmlElement t in Items(Child(el, "ChildTables")))
			{
				GridEXTable child = new GridEXTable(grid, table);
				ReadTable(grid, child, t);
				table.ChildTables.Add(child);
			}

			if (table.Parent == null)
			{
				XmlElement hfs = Child(el, "HeaderFormatStyle");
				if (hfs != null) ReadStyle(hfs, grid.HeaderFormatStyle);
				InheritableBoolean ib;
				if (TryEnum(Text(el, "RowHeaders"), out ib)) grid.rowHeaders = ib;
			}
		}

		static GridEXColumn ReadColumn(XmlElement c)
		{
			GridEXColumn col = new GridEXColumn();
			string id = c.GetAttribute("ID");
			col.key = Text(c, "Key") ?? id;
			col.caption = Text(c, "Caption") ?? "";
			col.dataMember = Text(c, "DataMember");
			bool b;
			int n;
			if (TryBool(Text(c, "Visible"), out b)) col.visible = b;
			if (TryBool(Text(c, "Bound"), out b)) col.bound = b;
			if (TryBool(Text(c, "Selectable"), out b)) col.selectable = b;
			if (TryBool(Text(c, "ActAsSelector"), out b)) col.actAsSelector = b;
			if (int.TryParse(Text(c, "Position"), out n)) col.position = n;
			if (int.TryParse(Text(c, "Width"), out n)) col.width = n;
			if (int.TryParse(Text(c, "DropDownIndex"), out n)) col.dropDownIndex = n;
			EditType et;
			if (TryEnum(Text(c, "EditType"), out et)) col.editType = et;
			ButtonStyle bs;
			if (TryEnum(Text(c, "ButtonStyle"), out bs)) col.buttonStyle = bs;
			TextAlignment ta;
			if (TryEnum(Text(c, "TextAlignment"), out ta)) { col.textAlignment = ta; col.alignmentSet = true; }
			col.formatString = Text(c, "FormatString");
			col.headerToolTip = Text(c, "HeaderToolTip");
			col.checkBox = string.Equals(Text(c, "ColumnType"), "CheckBox", StringComparison.OrdinalIgnoreCase);
			col.emptyAsString = string.Equals(Text(c, "TypeNameEmptyStringValue"), "System.String", StringComparison.OrdinalIgnoreCase);
			return col;
		}

		static GridEXFormatStyle ReadStyle(XmlElement el, GridEXFormatStyle style)
		{
			TriState ts;
			if (TryEnum(Text(el, "FontBold"), out ts)) style.FontBold = ts;
			TextAlignment ta;
			if (TryEnum(Text(el, "TextAlignment"), out ta)) style.TextAlignment = ta;
			Color color;
			if (TryColor(Text(el, "ForeColor"), out color)) style.ForeColor = color;
			if (TryColor(Text(el, "BackColor"), out color)) style.BackColor = color;
			return style;
		}

		internal static XmlElement Child(XmlElement el, string name)
		{
			if (el == null) return null;
			foreach (XmlNode n in el.ChildNodes)
				if (n is XmlElement && string.Equals(n.LocalName, name, StringComparison.OrdinalIgnoreCase))
					return (XmlElement)n;
			return null;
		}

		/// <summary>Text of a child element; null when the element is absent.</summary>
		internal static string Text(XmlElement el, string name)
		{
			XmlElement c = Child(el, name);
			return c == null ? null : c.InnerText;
		}

		/// <summary>The items of a collection element, ordered by the number at the end of their names.</summary>
		static List<XmlElement> Items(XmlElement collection)
		{
			List<XmlElement> items = new List<XmlElement>();
			if (collection == null) return items;
			foreach (XmlNode n in collection.ChildNodes)
				if (n is XmlElement) items.Add((XmlElement)n);
			List<XmlElement> ordered = new List<XmlElement>(items);
			ordered.Sort((a, b) =>
			{
				int c = Number(a.LocalName).CompareTo(Number(b.LocalName));
				return c != 0 ? c : items.IndexOf(a).CompareTo(items.IndexOf(b));
			});
			return ordered;
		}

		static int Number(string name)
		{
			int i = name.Length;
			while (i > 0 && char.IsDigit(name[i - 1])) i--;
			int n;
			return i < name.Length && int.TryParse(name.Substring(i), out n) ? n : int.MaxValue;
		}

		static bool TryEnum<T>(string text, out T value) where T : struct
		{
			value = default(T);
			return text != null && Enum.TryParse(text.Trim(), true, out value) && Enum.IsDefined(typeof(T), value);
		}

		static bool TryBool(string text, out bool value)
		{
			value = false;
			if (text == null) return false;
			text = text.Trim();
			if (text == "1") { value = true; return true; }
			if (text == "0") return true;
			return bool.TryParse(text, out value);
		}

		static bool TryColor(string text, out Color color)
		{
			color = Color.Empty;
			if (string.IsNullOrEmpty(text)) return false;
			text = text.Trim();
			string[] parts = text.Split(',');
			if (parts.Length == 3 || parts.Length == 4)
			{
				int[] v = new int[parts.Length];
				for (int i = 0; i < parts.Length; i++)
					if (!int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v[i])) return false;
				color = parts.Length == 3 ? Color.FromArgb(v[0], v[1], v[2]) : Color.FromArgb(v[0], v[1], v[2], v[3]);
				return true;
			}
			try
			{
				color = ColorTranslator.FromHtml(text);
				return !color.IsEmpty;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
