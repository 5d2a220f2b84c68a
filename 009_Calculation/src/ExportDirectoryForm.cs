/*
 * Shows a fixed dialog whose two buttons open the finished-product and raw-material directory
 * forms as MDI children of this form's own parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calculation
{
	/// <summary>
	/// Формирование справочников предприятия: открывает формирование справочника готовой продукции
	/// и справочника сырья и материалов в главном окне.
	/// </summary>
	public class ExportDirectoryForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnProduction;
		private System.Windows.Forms.Button btnRawMaterials;
		private System.Windows.Forms.Button btnClose;

		public ExportDirectoryForm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.btnProduction = new System.Windows.Forms.Button();
			this.btnRawMaterials = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 20);
			this.label1.Text = "Выберите справочник предприятия:";
			// 
			// btnProduction
			// 
			this.btnProduction.Location = new System.Drawing.Point(12, 40);
			this.btnProduction.Name = "btnProduction";
			this.btnProduction.Size = new System.Drawing.Size(320, 28);
			this.btnProduction.Text = "Справочник готовой продукции";
			this.btnProduction.Click += new System.EventHandler(this.btnProduction_Click);
			// 
			// btnRawMaterials
			// 
			this.btnRawMaterials.Location = new System.Drawing.Point(12, 76);
			this.btnRawMaterials.Name = "btnRawMaterials";
			this.btnRawMaterials.Size = new System.Drawing.Size(320, 28);
			this.btnRawMaterials.Text = "Справочник сырья и материалов";
			this.btnRawMaterials.Click += new System.EventHandler(this.btnRawMaterials_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(232, 116);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 24);
			this.btnClose.Text = "Закрыть";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ExportDirectoryForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 152);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnProduction);
			this.Controls.Add(this.btnRawMaterials);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ExportDirectoryForm";
			this.Text = "Формирование справочников предприятия";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Reuses an open child with the same Name: the new form is disposed unshown and the
		/// existing one activated. Without an MDI parent the form opens as a top-level window.
		/// </summary>
		private void ShowChild(Form frm)
		{
			if (this.MdiParent != null)
				foreach (Form child in this.MdiParent.MdiChildren)
					if (child.Name == frm.Name)
					{
						frm.Dispose();
						child.Activate();
						return;
					}
			frm.MdiParent = this.MdiParent;
			frm.Show();
		}

		/// <summary>
		/// Each click builds a new form; ShowChild decides whether it is kept.
		/// </summary>
		private void btnProduction_Click(object sender, System.EventArgs e)
		{
			ShowChild(new Production.ExportProductionForm());
		}

		private void btnRawMaterials_Click(object sender, System.EventArgs e)
		{
			ShowChild(new Production.ExportRawMaterialsForm());
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
