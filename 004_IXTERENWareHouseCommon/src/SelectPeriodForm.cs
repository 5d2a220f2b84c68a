/*
 * Lets the user pick a date range by quarter, month, single day or free interval, and returns it
 * through the public DateBegin and DateEnd fields. The caller seeds the range through the
 * constructor. On Load the quarter and month lists are built around DateBegin's year, the pickers
 * are filled, and the radio button that matches the shape of the range is chosen. After that, each
 * control's handler rewrites DateBegin and DateEnd, can pull the start back to the beginning of
 * the year, quarter or month, and refreshes the summary label. All handlers share the bAllowChange
 * flag, which stays false until Load finishes and is dropped around programmatic picker updates so
 * those updates do not feed back into the range.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

namespace IXTEREN.WareHouse.Common
{
	/// <summary>
	/// Summary description for SelectPeriodForm.
	/// </summary>
	public class SelectPeriodForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelPeriod;
		private System.Windows.Forms.RadioButton rbQuarter;
		private System.Windows.Forms.RadioButton rbMonth;
		private System.Windows.Forms.RadioButton rbDay;
		private System.Windows.Forms.RadioButton rbInterval;
		private System.Windows.Forms.ComboBox cbQuarters;
		private System.Windows.Forms.ComboBox cbMonth;
		private System.Windows.Forms.DateTimePicker dtpDay;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtpDateBegin;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtpDateEnd;
		private System.Windows.Forms.CheckBox chbYearBegin;
		private System.Windows.Forms.CheckBox chbQuarterBegin;
		private System.Windows.Forms.CheckBox chbMonthBegin;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// The dialog's result, read by the caller. Both fields default to today's date with no
		/// time part. They are rewritten on every change, so they still hold the last edited range
		/// if the dialog is cancelled.
		/// </summary>
		public DateTime DateBegin = DateTime.Now.Date;
		public DateTime DateEnd = DateTime.Now.Date;
		/// <summary>
		/// Guards every value-change handler. It is false during construction and Load, when
		/// setting SelectedIndex or picker values would otherwise recompute the range from
		/// half-filled controls. It is also set false briefly while handlers push values back into
		/// the pickers.
		/// </summary>
		private bool bAllowChange =false;
	
		private System.ComponentModel.Container components = null;

		public SelectPeriodForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The values are stored after InitializeComponent but before Load runs, so Load builds the
		/// lists and chooses the mode from them.
		/// </summary>
		public SelectPeriodForm(DateTime _dateBegin, DateTime _dateEnd):this()
		{
			DateBegin = _dateBegin;
			DateEnd = _dateEnd;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectPeriodForm));
			this.labelPeriod = new System.Windows.Forms.Label();
			this.rbQuarter = new System.Windows.Forms.RadioButton();
			this.rbMonth = new System.Windows.Forms.RadioButton();
			this.rbDay = new System.Windows.Forms.RadioButton();
			this.rbInterval = new System.Windows.Forms.RadioButton();
			this.cbQuarters = new System.Windows.Forms.ComboBox();
			this.cbMonth = new System.Windows.Forms.ComboBox();
			this.dtpDay = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpDateBegin = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpDateEnd = new System.Windows.Forms.DateTimePicker();
			this.chbYearBegin = new System.Windows.Forms.CheckBox();
			this.chbQuarterBegin = new System.Windows.Forms.CheckBox();
			this.chbMonthBegin = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPeriod
			// 
			this.labelPeriod.BackColor = System.Drawing.SystemColors.Window;
			this.labelPeriod.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelPeriod.Location = new System.Drawing.Point(8, 8);
			this.labelPeriod.Name = "labelPeriod";
			this.labelPeriod.Size = new System.Drawing.Size(416, 20);
			this.labelPeriod.TabIndex = 0;
			this.labelPeriod.Text = "label1";
			this.labelPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rbQuarter
			// 
			this.rbQuarter.Checked = true;
			this.rbQuarter.Location = new System.Drawing.Point(16, 40);
			this.rbQuarter.Name = "rbQuarter";
			this.rbQuarter.Size = new System.Drawing.Size(80, 24);
			this.rbQuarter.TabIndex = 1;
			this.rbQuarter.TabStop = true;
			this.rbQuarter.Text = "Квартал";
			this.rbQuarter.Click += new System.EventHandler(this.rbutton_Click);
			// 
			// rbMonth
			// 
			this.rbMonth.Location = new System.Drawing.Point(16, 64);
			this.rbMonth.Name = "rbMonth";
			this.rbMonth.Size = new System.Drawing.Size(64, 24);
			this.rbMonth.TabIndex = 2;
			this.rbMonth.Text = "Месяц";
			this.rbMonth.Click += new System.EventHandler(this.rbutton_Click);
			// 
			// rbDay
			// 
			this.rbDay.Location = new System.Drawing.Point(16, 88);
			this.rbDay.Name = "rbDay";
			this.rbDay.Size = new System.Drawing.Size(64, 24);
			this.rbDay.TabIndex = 4;
			this.rbDay.Text = "День";
			this.rbDay.Click += new System.EventHandler(this.rbutton_Click);
			// 
			// rbInterval
			// 
			this.rbInterval.Location = new System.Drawing.Point(16, 120);
			this.rbInterval.Name = "rbInterval";
			this.rbInterval.Size = new System.Drawing.Size(80, 24);
			this.rbInterval.TabIndex = 5;
			this.rbInterval.Text = "Интервал";
			this.rbInterval.Click += new System.EventHandler(this.rbutton_Click);
			// 
			// cbQuarters
			// 
			this.cbQuarters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbQuarters.Location = new System.Drawing.Point(120, 40);
			this.cbQuarters.Name = "cbQuarters";
			this.cbQuarters.Size = new System.Drawing.Size(136, 21);
			this.cbQuarters.TabIndex = 6;
			this.cbQuarters.SelectedIndexChanged += new System.EventHandler(this.cbQuarters_SelectedIndexChanged);
			// 
			// cbMonth
			// 
			this.cbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMonth.Enabled = false;
			this.cbMonth.Location = new System.Drawing.Point(120, 64);
			this.cbMonth.Name = "cbMonth";
			this.cbMonth.Size = new System.Drawing.Size(136, 21);
			this.cbMonth.TabIndex = 7;
			this.cbMonth.SelectedIndexChanged += new System.EventHandler(this.cbMonth_SelectedIndexChanged);
			// 
			// dtpDay
			// 
			this.dtpDay.Enabled = false;
			this.dtpDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDay.Location = new System.Drawing.Point(120, 88);
			this.dtpDay.Name = "dtpDay";
			this.dtpDay.Size = new System.Drawing.Size(88, 20);
			this.dtpDay.TabIndex = 9;
			this.dtpDay.CloseUp += new System.EventHandler(this.dtpDay_CloseUp);
			this.dtpDay.ValueChanged += new System.EventHandler(this.dtpDay_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(96, 114);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "c:";
			// 
			// dtpDateBegin
			// 
			this.dtpDateBegin.Enabled = false;
			this.dtpDateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDateBegin.Location = new System.Drawing.Point(120, 112);
			this.dtpDateBegin.Name = "dtpDateBegin";
			this.dtpDateBegin.Size = new System.Drawing.Size(88, 20);
			this.dtpDateBegin.TabIndex = 11;
			this.dtpDateBegin.ValueChanged += new System.EventHandler(this.dtpDateBegin_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(95, 138);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(20, 16);
			this.label2.TabIndex = 12;
			this.label2.Text = "по:";
			// 
			// dtpDateEnd
			// 
			this.dtpDateEnd.Enabled = false;
			this.dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDateEnd.Location = new System.Drawing.Point(120, 136);
			this.dtpDateEnd.Name = "dtpDateEnd";
			this.dtpDateEnd.Size = new System.Drawing.Size(88, 20);
			this.dtpDateEnd.TabIndex = 13;
			this.dtpDateEnd.ValueChanged += new System.EventHandler(this.dtpDateEnd_ValueChanged);
			// 
			// chbYearBegin
			// 
			this.chbYearBegin.Location = new System.Drawing.Point(272, 40);
			this.chbYearBegin.Name = "chbYearBegin";
			this.chbYearBegin.Size = new System.Drawing.Size(104, 22);
			this.chbYearBegin.TabIndex = 14;
			this.chbYearBegin.Text = " С начала года";
			this.chbYearBegin.CheckedChanged += new System.EventHandler(this.chbYearBegin_CheckedChanged);
			// 
			// chbQuarterBegin
			// 
			this.chbQuarterBegin.Location = new System.Drawing.Point(272, 64);
			this.chbQuarterBegin.Name = "chbQuarterBegin";
			this.chbQuarterBegin.Size = new System.Drawing.Size(128, 24);
			this.chbQuarterBegin.TabIndex = 15;
			this.chbQuarterBegin.Text = "С начала квартала";
			this.chbQuarterBegin.CheckedChanged += new System.EventHandler(this.chbQuarterBegin_CheckedChanged);
			// 
			// chbMonthBegin
			// 
			this.chbMonthBegin.Location = new System.Drawing.Point(272, 88);
			this.chbMonthBegin.Name = "chbMonthBegin";
			this.chbMonthBegin.Size = new System.Drawing.Size(120, 24);
			this.chbMonthBegin.TabIndex = 16;
			this.chbMonthBegin.Text = "С начала месяца";
			this.chbMonthBegin.CheckedChanged += new System.EventHandler(this.chbMonthBegin_CheckedChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(272, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 17;
			this.btnOK.Text = "ОК";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(352, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 18;
			this.btnCancel.Text = "Отмена";
			// 
			// SelectPeriodForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(434, 167);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chbMonthBegin);
			this.Controls.Add(this.chbQuarterBegin);
			this.Controls.Add(this.chbYearBegin);
			this.Controls.Add(this.dtpDateEnd);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtpDateBegin);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtpDay);
			this.Controls.Add(this.cbMonth);
			this.Controls.Add(this.cbQuarters);
			this.Controls.Add(this.rbInterval);
			this.Controls.Add(this.rbDay);
			this.Controls.Add(this.rbMonth);
			this.Controls.Add(this.rbQuarter);
			this.Controls.Add(this.labelPeriod);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectPeriodForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Выбор периода";
			this.Load += new System.EventHandler(this.SelectPeriodForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		private void UpdateLabelText()
		{
			// Uses the current culture's short date format, so the text follows the machine's
			// regional settings.
			labelPeriod.Text="Выбран период с "+DateBegin.Date.ToShortDateString()+
				" по "+DateEnd.Date.ToShortDateString()+"г.";
		}

		private void SelectPeriodForm_Load(object sender, System.EventArgs e)
		{
			// Must run before bAllowChange is set. Filling the lists sets SelectedIndex, which
			// fires the selection handlers, and those return early while the flag is false.
			FillQuareters();
			FillMonthes();
			dtpDay.Value=DateBegin;
			dtpDateBegin.Value=DateBegin;
			dtpDateEnd.Value=DateEnd;
			UpdateLabelText();
			SetInitialRadioButton();
			// Only from here on do user edits change DateBegin and DateEnd.
			bAllowChange = true;
		}

		private void FillQuareters()
		{
			int current_year = DateBegin.Year;
			int current_quarter = 0;
			int current_index=0;
			if(DateBegin.Month<=3)current_quarter=1;
			if(DateBegin.Month>=4 && DateBegin.Month<=6)current_quarter=2;
			if(DateBegin.Month>=7 && DateBegin.Month<=9)current_quarter=3;
			if(DateBegin.Month>=10)current_quarter=4;
			// Seven years, from three before to three after DateBegin's year, with four entries
			// each, give 28 items. With DateBegin in month 5 the quarter is 2, and the selected
			// index is 3*4 + 1 = 13.
			for(int year =current_year-3;year<=current_year+3;year++)
			{
				for(int quarter =1;quarter<=4;quarter++)
				{
					// cbQuarters_SelectedIndexChanged parses this text back, reading the quarter
					// digit at position 0 and the four-digit year starting at position 10, so the
					// wording here and there must change together.
					cbQuarters.Items.Add(quarter.ToString() + " Квартал "+year.ToString()+"г.");
					if(year==current_year && quarter==current_quarter)
						current_index=cbQuarters.Items.Count-1;
				}
			}
			cbQuarters.SelectedIndex=current_index;
		}
		/// <summary>
		/// The names must match the case labels in cbMonth_SelectedIndexChanged exactly, because
		/// the selected month is recovered by comparing these strings. A value outside 1 to 12
		/// gives an empty string.
		/// </summary>
		private string MonthName(int Month)
		{
			string MonthStr="";
			switch(Month)
			{
				case 1:MonthStr="Январь";break;
				case 2:MonthStr="Февраль";break;
				case 3:MonthStr="Март";break;
				case 4:MonthStr="Апрель";break;
				case 5:MonthStr="Май";break;
				case 6:MonthStr="Июнь";break;
				case 7:MonthStr="Июль";break;
				case 8:MonthStr="Август";break;
				case 9:MonthStr="Сентябрь";break;
				case 10:MonthStr="Октябрь";break;
				case 11:MonthStr="Ноябрь";break;
				case 12:MonthStr="Декабрь";break;
			}
			return MonthStr;
		}

		private void FillMonthes()
		{
			int current_year = DateBegin.Year;
			int current_month = DateBegin.Month;
			int current_index=0;
			// Uses the same seven-year window as the quarter list, giving 84 items. The current
			// month lands at index 36 + month - 1, for example 43 for month 8.
			for(int year =current_year-3;year<=current_year+3;year++)
			{
				for(int month =1;month<=12;month++)
				{
					cbMonth.Items.Add(MonthName(month) +" "+year.ToString()+"г.");
					if(year==current_year && month==current_month)
						current_index=cbMonth.Items.Count-1;
				}
			}
			cbMonth.SelectedIndex=current_index;
		}
		
		/// <summary>
		/// Runs when a mode radio button is clicked and uses Focused to tell which one it was,
		/// since the click gives that button focus. It enables only that mode's inputs and re-runs
		/// that mode's handler, so the range is recomputed from the control now in charge.
		/// </summary>
		private void CheckCE()
		{
			if(rbQuarter.Focused)
			{
				cbQuarters.Enabled=true;
				cbMonth.Enabled=dtpDateBegin.Enabled=dtpDateEnd.Enabled=dtpDay.Enabled=false;
				cbQuarters_SelectedIndexChanged(null,null);
			}
			else if(rbMonth.Focused)
			{
				cbMonth.Enabled=true;
				cbQuarters.Enabled=dtpDateBegin.Enabled=dtpDateEnd.Enabled=dtpDay.Enabled=false;
				cbMonth_SelectedIndexChanged(null,null);
			}
			else if(rbDay.Focused)
			{
				dtpDay.Enabled=true;
				cbQuarters.Enabled=cbMonth.Enabled=dtpDateBegin.Enabled=dtpDateEnd.Enabled=false;
				// The flag is dropped so that moving the end picker to the start date does not run
				// the end-picker handler and its clamping.
				bAllowChange=false;
				dtpDateEnd.Value=DateBegin;
				bAllowChange=true;
				dtpDay_ValueChanged(null,null);
			}
			else if(rbInterval.Focused)
			{
				dtpDateBegin.Enabled=dtpDateEnd.Enabled=true;
				cbQuarters.Enabled=cbMonth.Enabled=dtpDay.Enabled=false;
				// Takes the end from the interval picker first, so the begin handler clamps the
				// start against the interval's own end rather than the previous mode's end.
				DateEnd=dtpDateEnd.Value;
				dtpDateBegin_ValueChanged(null,null);
			}
		}
		private void rbutton_Click(object sender, System.EventArgs e)
		{
			CheckCE();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			 DialogResult = DialogResult.OK;
			 Close();
		}
		/// <summary>
		/// Widens the start only for the checkbox that belongs to the active mode: year start in
		/// quarter mode, quarter start in month mode and month start in day mode. Other checkboxes
		/// are ignored, and the end is left alone. For example, month 8 with the quarter box ticked
		/// runs from the first of month 7 to the end of month 8.
		/// </summary>
		private void SetDateBegin()
		{
			if(rbQuarter.Checked)
			{
				if(chbYearBegin.Checked)
				{
					DateBegin = new DateTime(DateBegin.Year,1,1);
				}
			}
			else if(rbMonth.Checked)
			{
				if(chbQuarterBegin.Checked)
				{
					int Month=1;
					if(DateBegin.Month<=3)Month=1;
					if(DateBegin.Month>=4 && DateBegin.Month<=6)Month=4;
					if(DateBegin.Month>=7 && DateBegin.Month<=9)Month=7;
					if(DateBegin.Month>=10)Month=10;
					DateBegin = new DateTime(DateBegin.Year,Month,1);
				}
			}
			else if(rbDay.Checked)
			{
				if(chbMonthBegin.Checked)
					DateBegin = new DateTime(DateBegin.Year,DateBegin.Month,1);
			}
		}

		/// <summary>
		/// For the second-quarter item, the range runs from the first of month 4 to the 30th of
		/// month 6. SetDateBegin runs before the end is set and only ever moves the start.
		/// </summary>
		private void cbQuarters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!bAllowChange)return;
			string QuarterStr = cbQuarters.SelectedItem.ToString();
			int year = Convert.ToInt32(QuarterStr.Substring(10,4));
			int quarter = Convert.ToInt32(QuarterStr.Substring(0,1));
			int BeginMonth =1;
			int EndMonth =1;
			switch(quarter)
			{
				case 1:BeginMonth=1; EndMonth=3; break;
				case 2:BeginMonth=4; EndMonth=6; break;
				case 3:BeginMonth=7; EndMonth=9; break;
				case 4:BeginMonth=10; EndMonth=12; break;
			}
			DateBegin = new DateTime(year,BeginMonth,1);
			SetDateBegin();			
			// Quarter-end months 6 and 9 have 30 days and months 3 and 12 have 31, so no calendar
			// lookup is needed.
			DateEnd =new DateTime(year,EndMonth,(EndMonth==6 || EndMonth==9)?30:31);
			// The flag is dropped while the pickers are synced, so their ValueChanged handlers do
			// not overwrite the range just computed.
			bAllowChange=false;
			dtpDay.Value=DateBegin;
			dtpDateBegin.Value=DateBegin;
			dtpDateEnd.Value=DateEnd;
			bAllowChange = true;
			UpdateLabelText();
		}

		/// <summary>
		/// Classifies the incoming range in this order: the same day, then a whole calendar month,
		/// then a whole calendar quarter, and otherwise a free interval. Setting Checked in code
		/// raises no Click, so the enabled state of each input is set here by hand.
		/// </summary>
		private void SetInitialRadioButton()
		{
			this.dtpDay.Value=DateBegin;
			this.dtpDateBegin.Value=DateBegin;
			this.dtpDateEnd.Value=DateEnd;
			Calendar cal = CultureInfo.InvariantCulture.Calendar;
			if(DateBegin.Date==DateEnd.Date)
			{
				dtpDay.Enabled=true;
				rbDay.Checked=true;
				cbQuarters.Enabled=cbMonth.Enabled=dtpDateBegin.Enabled=dtpDateEnd.Enabled=false;
			}
			else if(DateBegin.Date.Year==DateEnd.Date.Year && 
				DateBegin.Date.Month==DateEnd.Date.Month &&
				DateBegin.Date.Day==1 &&
				DateEnd.Date.Day==cal.GetDaysInMonth(DateEnd.Date.Year,DateEnd.Date.Month))
			{
				cbMonth.Enabled=true;
				rbMonth.Checked=true;
				cbQuarters.Enabled=dtpDay.Enabled=dtpDateBegin.Enabled=dtpDateEnd.Enabled=false;
			}
			else if(DateBegin.Date.Year==DateEnd.Date.Year && 
				((DateBegin.Date.Month==1 && DateEnd.Date.Month==3) ||
				 (DateBegin.Date.Month==4 && DateEnd.Date.Month==6) ||
				 (DateBegin.Date.Month==7 && DateEnd.Date.Month==9) ||
				 (DateBegin.Date.Month==10 && DateEnd.Date.Month==12)) &&
				DateBegin.Date.Day==1 &&
				DateEnd.Date.Day==cal.GetDaysInMonth(DateEnd.Date.Year,DateEnd.Date.Month))
			{
				cbQuarters.Enabled=true;
				rbQuarter.Checked=true;
				cbMonth.Enabled=dtpDay.Enabled=dtpDateBegin.Enabled=dtpDateEnd.Enabled=false;
			}
			else
			{
				rbInterval.Checked=true;
				cbQuarters.Enabled=cbMonth.Enabled=dtpDay.Enabled=false;
				dtpDateBegin.Enabled=dtpDateEnd.Enabled=true;
			}
		}
		

		private void dtpDay_ValueChanged(object sender, System.EventArgs e)
		{
			if(!bAllowChange)return;
			// The end comes from the picker rather than from DateBegin, so with the month box
			// ticked the range runs from the first of the month to the picked day.
			DateBegin = dtpDay.Value;			
			SetDateBegin();
			DateEnd=dtpDay.Value;
			UpdateLabelText();
		}

		private void dtpDateBegin_ValueChanged(object sender, System.EventArgs e)
		{
			if(!bAllowChange)return;
			DateBegin = dtpDateBegin.Value;
			// Keeps the start no later than the end. Writing back to the picker re-enters this
			// handler once, and that second pass finds no conflict.
			if(DateBegin>DateEnd)
			{
				DateBegin = DateEnd;
				dtpDateBegin.Value=DateBegin;
			}
			UpdateLabelText();
		}

		private void dtpDateEnd_ValueChanged(object sender, System.EventArgs e)
		{
			if(!bAllowChange)return;
			DateEnd = dtpDateEnd.Value;
			if(DateEnd<DateBegin)
			{
				DateEnd=DateBegin;
				dtpDateEnd.Value=DateBegin;
			}
			UpdateLabelText();
		}

		/// <summary>
		/// Re-applies the day even when the drop-down closes without a change of value.
		/// </summary>
		private void dtpDay_CloseUp(object sender, System.EventArgs e)
		{
			dtpDay_ValueChanged(null,null);
		}

		private void cbMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!bAllowChange)return;
			string MonthStr = cbMonth.SelectedItem.ToString();
			// The item text ends in a four-digit year followed by "г.", so the year starts six
			// characters from the end and the month name is everything before the space seven
			// characters from the end.
			int year = Convert.ToInt32(MonthStr.Substring(MonthStr.Length-6,4));
			string VMonth=MonthStr.Substring(0,MonthStr.Length-7);
			int month=1;
				switch(VMonth)
				{
					case "Январь":month=1;break;
					case "Февраль":month=2;break;
					case "Март":month=3;break;
					case "Апрель":month=4;break;
					case "Май":month=5;break;
					case "Июнь":month=6;break;
					case "Июль":month=7;break;
					case "Август":month=8;break;
					case "Сентябрь":month=9;break;
					case "Октябрь":month=10;break;
					case "Ноябрь":month=11;break;
					case "Декабрь":month=12;break;

				}
			Calendar cal = CultureInfo.InvariantCulture.Calendar;
			DateBegin=new DateTime(year,month,1);
			SetDateBegin();
			DateEnd =new DateTime(year,month,cal.GetDaysInMonth(year,month));
			bAllowChange=false;
			dtpDay.Value=DateBegin;
			dtpDateBegin.Value=DateBegin;
			dtpDateEnd.Value=DateEnd;
			bAllowChange = true;
			UpdateLabelText();
		}

		/// <summary>
		/// Each checkbox recomputes only when its own mode is active. Unticking it re-runs the
		/// handler from the combo or picker, which restores the unwidened start.
		/// </summary>
		private void chbYearBegin_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbQuarter.Checked)
				cbQuarters_SelectedIndexChanged(null,null);
		}

		private void chbQuarterBegin_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbMonth.Checked)
				cbMonth_SelectedIndexChanged(null,null);
		}

		private void chbMonthBegin_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbDay.Checked)
				dtpDay_ValueChanged(null,null);
		}
	}
}
