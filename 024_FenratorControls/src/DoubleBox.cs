/*
 * A centred text box that only keeps text convertible to a double. Empty text resets to "0,0", and
 * text that fails to convert is replaced by the last accepted text held in sOldValue. Clicking or
 * entering the box selects all of its text.
 */
using System;
using System.Windows.Forms;

namespace Fenrator.Controls
{
	public class DoubleBox : TextBox
	{
		private string sOldValue;

		public DoubleBox ()
		{
			this.Text = "0,0";
			sOldValue = this.Text;
			this.TextAlign = HorizontalAlignment.Center;
		}


		[System.ComponentModel.Category("Value")] 
		[System.ComponentModel.Description("Устанавливает значение DoubleBox")] 
			public double Value
		{
			get
			{
				// Both '.' and ',' become the current culture's decimal separator, so "2.5" and
				// "2,5" both read as 2.5.
				return Convert.ToDouble(this.Text.Replace(".",",").Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
			}

			set
			{
				this.Text = value.ToString();
			}
		}
		
		protected override void OnClick (EventArgs e)
		{
			base.OnClick (e);
			this.SelectAll();
		}

		
		protected override void OnEnter (EventArgs e)
		{
			base.OnEnter (e);
			this.SelectAll();
		}


		protected override void OnTextChanged (EventArgs e)
		{
			if (this.Text.Trim() == "") {
				this.Text = "0,0";
				sOldValue = this.Text;
				return;
			} // if 
			try {
				String s = this.Text.Replace (".", ",");
				double i = Convert.ToDouble (s);
				sOldValue = s;
			} catch {
				this.Text = sOldValue;
			} // try

			base.OnTextChanged(e);

		}	// OnTextChanged


	} // class

} // namespace
