/*
 * Water-calculation dialog: the id constructor loads the recipe's raw materials into tbCalcWater
 * and shows them in a read-only grid. btnCalc validates the dough moisture, computes the masses
 * and sets bCalculated. Any edit of the moisture clears that flag, and btnOK accepts only after a
 * fresh calculation that gives positive water. The caller reads the result from the public
 * lblMasWater.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Common;
using Fenrator.Controls;

namespace Fenrator.Reception
{
	/// <summary>
	/// Water calculation of a production recipe. tchCalcWaterBegin has put the raw materials that
	/// count (consumption and moisture) into the work table tbCalcWater; the dialog sums their dry
	/// matter and gives the water that brings the dough to the entered moisture:
	/// dough = dry matter * 100 / (100 - dough moisture), water = dough - raw materials.
	/// Flour 100 at 14,5 % and sugar 10 at 0,15 % give dry matter 95,485; at 45 % the dough is
	/// 173,609 and the water 63,609.
	/// </summary>
	public class CalcWater : Form
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Button btnCalc;
		private Button btnOK;
		private Button btnCancel;
		private Janus.Windows.GridEX.GridEX grid;
		private Fenrator.Controls.DoubleBox dbVlajnTesta;
		private Label lblMasSuh;
		private Label lblMasTesta;
		public Label lblMasWater;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Data.SqlClient.SqlDataAdapter daCalcWater;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.DataTable tbCalcWater;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This flag is set only by btnCalc and cleared by any moisture edit, so OK always refers
		/// to the moisture now on screen.
		/// </summary>
		private bool bCalculated = false;

		/// <summary>
		/// Used alone, this constructor leaves tbCalcWater empty, so btnCalc stops with the
		/// no-raw-materials message.
		/// </summary>
		public CalcWater()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The table has no predefined schema, so Fill creates PNT, NameT, Rash and Vlajn from the
		/// SELECT, and these match the grid's layout keys.
		/// </summary>
		public CalcWater(int IdFactRec)
			: this()
		{
			daCalcWater.SelectCommand.Parameters["@IdFactRec"].Value = IdFactRec;
			daCalcWater.Fill(tbCalcWater);
			grid.SetDataBinding(tbCalcWater, "");
			// The base moisture of the settings is offered as the dough moisture.
			dbVlajnTesta.Value = _Common.BaseVlajn;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.grid = new Janus.Windows.GridEX.GridEX();
			this.label1 = new System.Windows.Forms.Label();
			this.dbVlajnTesta = new Fenrator.Controls.DoubleBox();
			this.btnCalc = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lblMasSuh = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblMasTesta = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblMasWater = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.daCalcWater = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.tbCalcWater = new System.Data.DataTable();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowColumnDrag = false;
			this.grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			grid_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"NameT\"><Caption>Наименование сырья</Caption>" +
				"<DataMember>NameT</DataMember><Key>NameT</Key><Position>0</Position><Width>250</Width></Column0>" +
				"<Column1 ID=\"Rash\"><Caption>Расход</Caption><DataMember>Rash</DataMember><FormatString>0.000</FormatString><Key>Rash</Key>" +
				"<Position>1</Position><TextAlignment>Far</TextAlignment><Width>80</Width></Column1>" +
				"<Column2 ID=\"Vlajn\"><Caption>Влажность, %</Caption><DataMember>Vlajn</DataMember><FormatString>0.00</FormatString><Key>Vlajn</Key>" +
				"<Position>2</Position><TextAlignment>Far</TextAlignment><Width>80</Width></Column2>" +
				"</Columns><GroupCondition ID=\"\" /></RootTable></GridEXLayoutData>";
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grid.GroupByBoxVisible = false;
			this.grid.Location = new System.Drawing.Point(8, 8);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(432, 150);
			this.grid.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 170);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(150, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Влажность теста, %";
			// 
			// dbVlajnTesta
			// 
			this.dbVlajnTesta.Location = new System.Drawing.Point(160, 168);
			this.dbVlajnTesta.Name = "dbVlajnTesta";
			this.dbVlajnTesta.Size = new System.Drawing.Size(80, 20);
			this.dbVlajnTesta.TabIndex = 2;
			this.dbVlajnTesta.Text = "0";
			this.dbVlajnTesta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dbVlajnTesta.TextChanged += new System.EventHandler(this.dbVlajnTesta_TextChanged);
			// 
			// btnCalc
			// 
			this.btnCalc.Location = new System.Drawing.Point(248, 166);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.Size = new System.Drawing.Size(100, 23);
			this.btnCalc.TabIndex = 3;
			this.btnCalc.Text = "Рассчитать";
			this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 198);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(150, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Масса сухих веществ";
			// 
			// lblMasSuh
			// 
			this.lblMasSuh.Location = new System.Drawing.Point(160, 198);
			this.lblMasSuh.Name = "lblMasSuh";
			this.lblMasSuh.Size = new System.Drawing.Size(80, 16);
			this.lblMasSuh.TabIndex = 5;
			this.lblMasSuh.Text = "0";
			this.lblMasSuh.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 218);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(150, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Масса теста";
			// 
			// lblMasTesta
			// 
			this.lblMasTesta.Location = new System.Drawing.Point(160, 218);
			this.lblMasTesta.Name = "lblMasTesta";
			this.lblMasTesta.Size = new System.Drawing.Size(80, 16);
			this.lblMasTesta.TabIndex = 7;
			this.lblMasTesta.Text = "0";
			this.lblMasTesta.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 238);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(150, 16);
			this.label4.TabIndex = 8;
			this.label4.Text = "Масса воды";
			// 
			// lblMasWater
			// 
			this.lblMasWater.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblMasWater.Location = new System.Drawing.Point(160, 238);
			this.lblMasWater.Name = "lblMasWater";
			this.lblMasWater.Size = new System.Drawing.Size(80, 16);
			this.lblMasWater.TabIndex = 9;
			this.lblMasWater.Text = "0";
			this.lblMasWater.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(284, 264);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "ОК";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(364, 264);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Отмена";
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// daCalcWater
			// 
			this.daCalcWater.SelectCommand = this.sqlSelectCommand1;
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT PNT, NameT, Rash, Vlajn FROM tbCalcWater WHERE (IdFactRec = @IdFactRec) ORDER BY IdCalcWater";
			this.sqlSelectCommand1.Connection = this.Connection;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4));
			// 
			// tbCalcWater
			// 
			this.tbCalcWater.TableName = "tbCalcWater";
			// 
			// CalcWater
			// 
			this.AcceptButton = this.btnCalc;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(448, 295);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblMasWater);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblMasTesta);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblMasSuh);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnCalc);
			this.Controls.Add(this.dbVlajnTesta);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.grid);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalcWater";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Расчет воды";
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnCalc_Click(object sender, System.EventArgs e)
		{
			double vlajnTesta = dbVlajnTesta.Value;
			if (vlajnTesta <= 0 || vlajnTesta >= 100)
			{
				MessageBox.Show("Влажность теста введена некорректно !!!");
				return;
			}
			if (tbCalcWater.Rows.Count == 0)
			{
				MessageBox.Show("В рецептуре нет сырья, учитываемого при расчете воды !!!");
				return;
			}
			double masSyrie = 0.0;
			double masSuh = 0.0;
			foreach (DataRow dr in tbCalcWater.Rows)
			{
				double rash = Convert.ToDouble(dr["Rash"]);
				masSyrie += rash;
				masSuh += rash * (100 - Convert.ToDouble(dr["Vlajn"])) / 100;
			}
			// With one row of 100 at 14.5 % and a dough moisture of 50 %, masSuh is 85.5, masTesta
			// is 171 and the water is 71.
			double masTesta = masSuh * 100 / (100 - vlajnTesta);
			lblMasSuh.Text = masSuh.ToString("0.###");
			lblMasTesta.Text = masTesta.ToString("0.###");
			// The result is negative when the dough moisture is below that of the raw materials
			// together.
			lblMasWater.Text = (masTesta - masSyrie).ToString("0.###");
			bCalculated = true;
		}

		private void dbVlajnTesta_TextChanged(object sender, System.EventArgs e)
		{
			// A changed moisture needs a new calculation before OK.
			bCalculated = false;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (!bCalculated)
			{
				MessageBox.Show("Необходимо рассчитать воду !!!");
				return;
			}
			// The check reads the rounded label text: a value of 0.0004 shows as "0" and is
			// rejected.
			if (Convert.ToDouble(lblMasWater.Text) <= 0)
			{
				MessageBox.Show("При такой влажности теста вода не требуется !!!");
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
