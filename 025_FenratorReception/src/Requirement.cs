/*
 * A form that lists, for each raw material, how much the current enterprise's production tasks
 * consume in a chosen period, the stock left at the period's end, and the shortage between them.
 * On load, both dates are set to today and the table is filled. Show checks the range and refills.
 * FillRequirement sets the query parameters, refills the one DataTable, adds the shortage column
 * on first use and rebinds the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Common;

namespace Fenrator.Reception
{
	/// <summary>
	/// Requirement of materials: the raw materials of the production tasks of the current
	/// enterprise dated within the period, summed per raw material, against the remains of the
	/// raw-material store at the end of the period; the shortage is what the store lacks.
	/// </summary>
	public class Requirement : Form
	{
		private Label label1;
		private Label label2;
		private System.Windows.Forms.DateTimePicker dtpDateBegin;
		private System.Windows.Forms.DateTimePicker dtpDateEnd;
		private Button btnShow;
		private Button btnOK;
		private Janus.Windows.GridEX.GridEX grid;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Data.SqlClient.SqlDataAdapter daRequirement;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		/// <summary>
		/// Every fill reuses this table, so it keeps the column added after the first query.
		/// </summary>
		private System.Data.DataTable tbRequirement;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Requirement()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.label1 = new System.Windows.Forms.Label();
			this.dtpDateBegin = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpDateEnd = new System.Windows.Forms.DateTimePicker();
			this.btnShow = new System.Windows.Forms.Button();
			this.grid = new Janus.Windows.GridEX.GridEX();
			this.btnOK = new System.Windows.Forms.Button();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.daRequirement = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.tbRequirement = new System.Data.DataTable();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Период:";
			// 
			// dtpDateBegin
			// 
			this.dtpDateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDateBegin.Location = new System.Drawing.Point(64, 8);
			this.dtpDateBegin.Name = "dtpDateBegin";
			this.dtpDateBegin.Size = new System.Drawing.Size(88, 20);
			this.dtpDateBegin.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(156, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(8, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "-";
			// 
			// dtpDateEnd
			// 
			this.dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDateEnd.Location = new System.Drawing.Point(168, 8);
			this.dtpDateEnd.Name = "dtpDateEnd";
			this.dtpDateEnd.Size = new System.Drawing.Size(88, 20);
			this.dtpDateEnd.TabIndex = 3;
			// 
			// btnShow
			// 
			this.btnShow.Location = new System.Drawing.Point(264, 7);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(100, 23);
			this.btnShow.TabIndex = 4;
			this.btnShow.Text = "Показать";
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// grid
			// 
			this.grid.AllowColumnDrag = false;
			this.grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			grid_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"NameTov\"><Caption>Наименование сырья</Caption>" +
				"<DataMember>NameTov</DataMember><Key>NameTov</Key><Position>0</Position><Width>250</Width></Column0>" +
				"<Column1 ID=\"EdIz\"><Caption>Ед.изм.</Caption><DataMember>EdIz</DataMember><Key>EdIz</Key><Position>1</Position>" +
				"<TextAlignment>Center</TextAlignment><Width>60</Width></Column1>" +
				"<Column2 ID=\"Rash\"><Caption>Потребность</Caption><DataMember>Rash</DataMember><FormatString>0.000</FormatString><Key>Rash</Key>" +
				"<Position>2</Position><TextAlignment>Far</TextAlignment><Width>90</Width></Column2>" +
				"<Column3 ID=\"Ostatok\"><Caption>Остаток</Caption><DataMember>Ostatok</DataMember><FormatString>0.000</FormatString><Key>Ostatok</Key>" +
				"<Position>3</Position><TextAlignment>Far</TextAlignment><Width>90</Width></Column3>" +
				"<Column4 ID=\"Nedostatok\"><Caption>Недостаток</Caption><DataMember>Nedostatok</DataMember><FormatString>0.000</FormatString><Key>Nedostatok</Key>" +
				"<Position>4</Position><TextAlignment>Far</TextAlignment><Width>90</Width></Column4>" +
				"</Columns><GroupCondition ID=\"\" /></RootTable></GridEXLayoutData>";
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grid.GroupByBoxVisible = false;
			this.grid.Location = new System.Drawing.Point(8, 36);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(600, 260);
			this.grid.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(532, 304);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "ОК";
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// daRequirement
			// 
			this.daRequirement.SelectCommand = this.sqlSelectCommand1;
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = @"SELECT pzs.PNT, dbo.GetTovName(pzs.PNT) AS NameTov, e.EdIz, SUM(pzs.Rash) AS Rash, dbo.GetOstatok(@IdMetodOcenki, @KodSkl, pzs.PNT, @DateEnd) AS Ostatok FROM tbProizvZadanProduceString pzs INNER JOIN tbProizvZadanProduceCaption pzc ON pzs.IdProizvZadanProduceCaption = pzc.IdProizvZadanProduceCaption INNER JOIN tbProizvZadan pz ON pzc.IdProizvZadan = pz.IdProizvZadan LEFT OUTER JOIN MainDatabase.dbo.SprTovar t ON t.PNT = pzs.PNT LEFT OUTER JOIN MainDatabase.dbo.SprEdIz e ON e.EdIzID = t.EdIzID WHERE (pz.IdEnterprise = @IdEnterprise) AND (pz.DateProizvZadan >= @DateBegin) AND (pz.DateProizvZadan < @DateNext) GROUP BY pzs.PNT, e.EdIz ORDER BY NameTov";
			this.sqlSelectCommand1.Connection = this.Connection;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int, 4));
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateEnd", System.Data.SqlDbType.DateTime, 8));
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4));
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateBegin", System.Data.SqlDbType.DateTime, 8));
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateNext", System.Data.SqlDbType.DateTime, 8));
			// 
			// tbRequirement
			// 
			this.tbRequirement.TableName = "tbRequirement";
			// 
			// Requirement
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(616, 335);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.btnShow);
			this.Controls.Add(this.dtpDateEnd);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtpDateBegin);
			this.Controls.Add(this.label1);
			this.MinimizeBox = false;
			this.Name = "Requirement";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Потребность материалов";
			this.Load += new System.EventHandler(this.Requirement_Load);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Requirement_Load(object sender, System.EventArgs e)
		{
			dtpDateBegin.Value = DateTime.Now.Date;
			dtpDateEnd.Value = DateTime.Now.Date;
			FillRequirement();
		}

		private void btnShow_Click(object sender, System.EventArgs e)
		{
			// Equal dates are allowed and cover a single day.
			if (dtpDateBegin.Value.Date > dtpDateEnd.Value.Date)
			{
				MessageBox.Show("Начало периода не может быть позже его конца !!!");
				return;
			}
			FillRequirement();
		}

		/// <summary>
		/// The tasks of the whole end day count; the remains are those of the enterprise's
		/// raw-material store at the end of the period, by the enterprise's valuation method.
		/// </summary>
		private void FillRequirement()
		{
			daRequirement.SelectCommand.Parameters["@IdMetodOcenki"].Value = _Common.MetodOcenki;
			daRequirement.SelectCommand.Parameters["@KodSkl"].Value = _Common.IdStock;
			daRequirement.SelectCommand.Parameters["@DateEnd"].Value = dtpDateEnd.Value.Date;
			daRequirement.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
			daRequirement.SelectCommand.Parameters["@DateBegin"].Value = dtpDateBegin.Value.Date;
			// The query keeps tasks dated before @DateNext. For a period ending on day D,
			// @DateNext is midnight of D+1, so tasks timed anywhere on D are included.
			daRequirement.SelectCommand.Parameters["@DateNext"].Value = dtpDateEnd.Value.Date.AddDays(1);
			// Without Clear, Fill would append the new rows to the previous result.
			tbRequirement.Clear();
			daRequirement.Fill(tbRequirement);
			// Adding a column that already exists throws, so the column is added only on the first
			// fill.
			if (!tbRequirement.Columns.Contains("Nedostatok"))
				tbRequirement.Columns.Add("Nedostatok", typeof(double));
			// The shortage is need minus remains, floored at zero. A need of 10.5 with remains of
			// 4 gives 6.5; remains of 12 give 0.
			foreach (DataRow dr in tbRequirement.Rows)
				dr["Nedostatok"] = Math.Max(0.0, Convert.ToDouble(dr["Rash"]) - Convert.ToDouble(dr["Ostatok"]));
			grid.SetDataBinding(tbRequirement, "");
		}
	}
}
