/*
 * A small topmost tool window that collects a search text and options and hands each search to
 * delegates supplied by its owner. The Backward and Forward buttons and the F2 and F3 keys call
 * findPrior and findNext with the text and the case-sensitive flag. The Callback constructor
 * routes both directions to one cbfind delegate, which reads the form's public controls itself.
 * Every close, whether from the button, Escape or the window frame, passes through Find_Closing,
 * which runs cbclose when one is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXTEREN.WareHouse.Common
{
	public class FindForm : System.Windows.Forms.Form
	{
		#region Delegates

		public delegate void FindPrior(string Target, bool CaseSensitive);
		public delegate void FindNext(string Target, bool CaseSensitive);
		public delegate void Callback();

		#endregion Delegates

		#region Controls

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnFindForward;
		private System.Windows.Forms.Button btnFindBackward;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chbCaseSensitive;
		private System.Windows.Forms.CheckBox chbOnlySelectedCol;
		private System.Windows.Forms.GroupBox groupBox;
		public System.Windows.Forms.TextBox tbFindText;
		public System.Windows.Forms.CheckBox cbFilter;
		/// <summary>
		/// Gives a second name to the same text box as tbFindText.
		/// </summary>
		public System.Windows.Forms.TextBox tbName { get { return this.tbFindText; } }

		#endregion Controls

		#region Private Attributes...

		/// <summary>
		/// Left null by the parameterless constructor, and then the buttons and keys do nothing.
		/// </summary>
		private FindPrior findPrior = null;
		private FindNext findNext = null;

		private Callback cbfind = null;
		/// <summary>
		/// Called from Find_Closing, so it runs on every close path.
		/// </summary>
		private Callback cbclose = null;

		#endregion Private Attributes...

		#region Constructor

		public FindForm()
		{
			InitializeComponent();
		}

		public FindForm(FindPrior fp, FindNext fn)
			:this()
		{
			this.findPrior = fp;
			this.findNext = fn;
		}

		public FindForm(Callback cbfind, Callback cbclose)
			:this()
		{
			this.cbfind = cbfind;
			this.cbclose = cbclose;
			// Both directions run the one search callback, which reads tbName and cbFilter.
			this.findPrior = (t, c) => this.cbfind();
			this.findNext = (t, c) => this.cbfind();
		}

		#endregion Constructor

		#region Methods...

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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FindForm));
			this.tbFindText = new System.Windows.Forms.TextBox();
			this.btnFindForward = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnFindBackward = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.chbCaseSensitive = new System.Windows.Forms.CheckBox();
			this.chbOnlySelectedCol = new System.Windows.Forms.CheckBox();
			this.cbFilter = new System.Windows.Forms.CheckBox();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbFindText
			// 
			this.tbFindText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbFindText.Location = new System.Drawing.Point(59, 4);
			this.tbFindText.Name = "tbFindText";
			this.tbFindText.Size = new System.Drawing.Size(229, 20);
			this.tbFindText.TabIndex = 0;
			this.tbFindText.Text = "";
			// 
			// btnFindForward
			// 
			this.btnFindForward.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnFindForward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFindForward.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnFindForward.ImageIndex = 1;
			this.btnFindForward.ImageList = this.imageList;
			this.btnFindForward.Location = new System.Drawing.Point(200, 64);
			this.btnFindForward.Name = "btnFindForward";
			this.btnFindForward.Size = new System.Drawing.Size(88, 26);
			this.btnFindForward.TabIndex = 1;
			this.btnFindForward.Text = "Вперед (F3)";
			this.btnFindForward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnFindForward.Click += new System.EventHandler(this.btnFindForward_Click);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// btnCancel
			// 
			this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.ImageIndex = 2;
			this.btnCancel.ImageList = this.imageList;
			this.btnCancel.Location = new System.Drawing.Point(200, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 26);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Закрыть";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnFindBackward
			// 
			this.btnFindBackward.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnFindBackward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFindBackward.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btnFindBackward.ImageIndex = 0;
			this.btnFindBackward.ImageList = this.imageList;
			this.btnFindBackward.Location = new System.Drawing.Point(200, 32);
			this.btnFindBackward.Name = "btnFindBackward";
			this.btnFindBackward.Size = new System.Drawing.Size(88, 26);
			this.btnFindBackward.TabIndex = 5;
			this.btnFindBackward.Text = "Назад (F2)";
			this.btnFindBackward.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnFindBackward.Click += new System.EventHandler(this.btnFindBackward_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Искать:";
			// 
			// chbCaseSensitive
			// 
			this.chbCaseSensitive.Location = new System.Drawing.Point(8, 40);
			this.chbCaseSensitive.Name = "chbCaseSensitive";
			this.chbCaseSensitive.Size = new System.Drawing.Size(168, 24);
			this.chbCaseSensitive.TabIndex = 7;
			this.chbCaseSensitive.Text = "С учетом регистра";
			// 
			// chbOnlySelectedCol
			// 
			this.chbOnlySelectedCol.Checked = true;
			this.chbOnlySelectedCol.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbOnlySelectedCol.Location = new System.Drawing.Point(8, 16);
			this.chbOnlySelectedCol.Name = "chbOnlySelectedCol";
			this.chbOnlySelectedCol.Size = new System.Drawing.Size(168, 24);
			this.chbOnlySelectedCol.TabIndex = 8;
			this.chbOnlySelectedCol.Text = "Только в текущей колонке";
			// 
			// cbFilter
			// 
			this.cbFilter.Location = new System.Drawing.Point(8, 62);
			this.cbFilter.Name = "cbFilter";
			this.cbFilter.Size = new System.Drawing.Size(168, 22);
			this.cbFilter.TabIndex = 9;
			this.cbFilter.Text = "Только найденные строки";
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.cbFilter);
			this.groupBox.Controls.Add(this.chbOnlySelectedCol);
			this.groupBox.Controls.Add(this.chbCaseSensitive);
			this.groupBox.Location = new System.Drawing.Point(8, 32);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(184, 88);
			this.groupBox.TabIndex = 9;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Режим";
			// 
			// FindForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(298, 130);
			this.Controls.Add(this.groupBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnFindBackward);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnFindForward);
			this.Controls.Add(this.tbFindText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Поиск";
			this.TopMost = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FindForm_KeyDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Find_Closing);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FindForm_KeyUp);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void tabControl1_Enter(object sender, System.EventArgs e)
		{
			this.tbFindText.Focus();
		}

		private void Find_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.cbclose != null) this.cbclose();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// KeyPreview is true, so this also fires while focus is in the text box.
		/// </summary>
		private void FindForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) this.Close();
		}

		private void btnFindBackward_Click(object sender, System.EventArgs e)
		{
			if (this.findPrior != null) this.findPrior(this.tbFindText.Text, this.chbCaseSensitive.Checked);
		}

		private void btnFindForward_Click(object sender, System.EventArgs e)
		{
			if (this.findNext != null) this.findNext(this.tbFindText.Text, this.chbCaseSensitive.Checked);
		}

		/// <summary>
		/// F2 searches backward and F3 forward, matching the button captions; all other keys are
		/// ignored here.
		/// </summary>
		private void FindForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.F2:
				{
					if (this.findPrior != null) this.findPrior(this.tbFindText.Text, this.chbCaseSensitive.Checked);
					break;
				}
				case Keys.F3:
				{
					if (this.findNext != null) this.findNext(this.tbFindText.Text, this.chbCaseSensitive.Checked);
					break;
				}
			}
		}

		#endregion Methods...
	}
}
