// Stands in for the Janus GridEX control suite: MultiColumnCombo (Janus.Windows.GridEX.EditControls),
// a drop-down list bound to a table that shows DisplayMember and holds the ValueMember of the chosen
// row in Value (bindable: Value with ValueChanged).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
	public class MultiColumnCombo : Control
	{
		readonly ComboBox combo;
		readonly List<object> values = new List<object>();
		object dataSource;
		IBindingList hookedList;
		string displayMember;
		string valueMember;
		object value = DBNull.Value;
		GridEXLayout designTimeLayout;
		bool filling;

		public MultiColumnCombo()
		{
			SetStyle(ControlStyles.Selectable, false);
			ControlStyle = new GridEXControlStyle();
			// The list is a plain WinForms ComboBox that shows one text per row (DisplayMember,
			// else ValueMember); the Janus MultiColumnCombo drops down a grid that can show
			// several columns.
			combo = new ComboBox();
			combo.Dock = DockStyle.Fill;
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.SelectedIndexChanged += Combo_SelectedIndexChanged;
			combo.KeyDown += (s, e) => OnKeyDown(e);
			combo.KeyUp += (s, e) => OnKeyUp(e);
			combo.KeyPress += (s, e) => OnKeyPress(e);
			Controls.Add(combo);
		}

		/// <summary>
		/// The inner ComboBox stays DropDownList whatever this is set to; in Janus, ComboStyle
		/// chooses between a box whose text can be typed and a fixed list.
		/// </summary>
		public ComboStyle ComboStyle { get; set; }
		public GridEXControlStyle ControlStyle { get; private set; }
		public ImageVerticalAlignment ImageVerticalAlignment { get; set; }

		/// <summary>The layout of the list; its DisplayMember/ValueMember apply where none is set.</summary>
		public GridEXLayout DesignTimeLayout
		{
			get { return designTimeLayout; }
			set
			{
				designTimeLayout = value;
				if (value == null || string.IsNullOrEmpty(value.LayoutString)) return;
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.LoadXml(value.LayoutString);
				if (string.IsNullOrEmpty(displayMember)) displayMember = LayoutReader.Text(doc.DocumentElement, "DisplayMember");
				if (string.IsNullOrEmpty(valueMember)) valueMember = LayoutReader.Text(doc.DocumentElement, "ValueMember");
				Fill();
			}
		}

		/// <summary>A DataTable (or DataView / list) whose rows are offered.</summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				if (hookedList != null) hookedList.ListChanged -= List_ListChanged;
				dataSource = value;
				hookedList = Items() as IBindingList;
				if (hookedList != null) hookedList.ListChanged += List_ListChanged;
				Fill();
			}
		}

		public string DisplayMember
		{
			get { return displayMember; }
			set { displayMember = value; Fill(); }
		}

		public string ValueMember
		{
			get { return valueMember; }
			set { valueMember = value; Fill(); }
		}

		/// <summary>The ValueMember of the chosen row; DBNull.Value when nothing is chosen.</summary>
		[Bindable(true)]
		public object Value
		{
			get { return value; }
			set
			{
				object v = value ?? DBNull.Value;
				if (GridEX.ValuesEqual(this.value, v)) return;
				this.value = v;
				SelectValue();
				OnValueChanged(EventArgs.Empty);
			}
		}

		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null) ValueChanged(this, e);
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			combo.BackColor = BackColor;
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			combo.ForeColor = ForeColor;
		}

		IList Items()
		{
			if (dataSource is DataTable) return ((DataTable)dataSource).DefaultView;
			if (dataSource is IListSource) return ((IListSource)dataSource).GetList();
			return dataSource as IList;
		}

		static object Read(object item, string member)
		{
			if (item == null || string.IsNullOrEmpty(member)) return null;
			DataRowView drv = item as DataRowView;
			if (drv != null)
			{
				DataColumn c = drv.Row.Table.Columns[member];
				return c == null ? null : drv[c.Ordinal];
			}
			PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(member, true);
			return pd == null ? null : pd.GetValue(item);
		}

		void List_ListChanged(object sender, ListChangedEventArgs e)
		{
			Fill();
		}

		void Fill()
		{
			filling = true;
			try
			{
				combo.BeginUpdate();
				combo.Items.Clear();
				values.Clear();
				IList items = Items();
				if (items != null)
					foreach (object item in items)
					{
						values.Add(Read(item, valueMember));
						combo.Items.Add(Convert.ToString(Read(item, string.IsNullOrEmpty(displayMember) ? valueMember : displayMember), CultureInfo.CurrentCulture));
					}
				combo.EndUpdate();
				SelectValue();
			}
			finally
			{
				filling = false;
			}
		}

		void SelectValue()
		{
			int index = GridEX.IsNull(value) ? -1 : values.FindIndex(v => GridEX.ValuesEqual(v, value));
			if (combo.SelectedIndex == index) return;
			bool before = filling;
			filling = true;
			try { combo.SelectedIndex = index; }
			finally { filling = before; }
		}

		void Combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (filling || combo.SelectedIndex < 0) return;
			object v = values[combo.SelectedIndex] ?? DBNull.Value;
			if (GridEX.ValuesEqual(value, v)) return;
			value = v;
			OnValueChanged(EventArgs.Empty);
		}
	}
}
