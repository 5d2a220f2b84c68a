/*
 * A centred text box that only keeps text convertible to an int. Empty text becomes "0", and text
 * that fails to convert is replaced by the last accepted text in sOldValue, which Value then reads
 * back.
 */
using System;
using System.Windows.Forms;

namespace Fenrator.Controls
{
	public class IntegerBox : TextBox
	{
		private string sOldValue;


		public IntegerBox ()
		{
			this.Text = "0";
			this.TextAlign = HorizontalAlignment.Center;
		}


		[System.ComponentModel.Category("Value")] 
			[System.ComponentModel.Description("Устанавливает значение IntegerBox")]
		public int Value
		{
			get
			{
				return Convert.ToInt32 (this.Text);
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
				this.Text = "0";
				sOldValue = this.Text;
				return;
			} // if 
			try {
				int i = Convert.ToInt32 (this.Text);
				sOldValue = this.Text;
			} catch {
				// Assigning Text here runs OnTextChanged again with the previous value.
				this.Text = sOldValue;
			} // try

			base.OnTextChanged(e);

		}


	} // class
} // namespace
