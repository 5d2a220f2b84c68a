/*
 * Shows a dialog for choosing a date range, then builds the data for the raw-material movement
 * report and passes it to the report preparer. The constructor reads the shared settings and
 * resolves the enterprise and warehouse names before it builds the controls. On Create,
 * calcMovingRawMaterialByName fills a new dsReportData and exposes the enterprise ids and group
 * codes it found. createReportParameters then fills the parameter, enterprise and group tables
 * before PrepareMovingRawReport receives the completed dataset.
 */
namespace Pririrex.Accounts
{
    using IXTEREN.WareHouse.Common;
    using IXTEREN.WareHouse.Settings;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using WareHouse.CalcAvrPrice;
    using WareHouse.Reports;

    public class repMovingRawMaterialByName : Form
    {
        private Label lStart;
        private Label lTill;
        private Button bCreate;
        private Button bCancel;
        private DateTimePicker dtpStartDate;
        private DateTimePicker dtpEndDate;
        private int warehouseId;
        private string enterprise;
        private string warehouse;
        private string conStr;
        private dsReportData dsR;
        private Hashtable hashEnterprises;
        private string groupCodes;
        private getSettings globalSettings;
        private Container components;

        /// <summary>
        /// The name lookups fill enterprise and warehouse through out parameters using conStr. Both
        /// run before InitializeComponent, so the names exist before the form is shown.
        /// </summary>
        public repMovingRawMaterialByName()
        {
            this.globalSettings = getSettings.GetInstance();
            this.conStr = this.globalSettings.ConStr;
            int idEnterprise = this.globalSettings.Enterprise;
            this.warehouseId = this.globalSettings.Warehouse;
            dataBaseConnect.getEnterprise(idEnterprise, out this.enterprise, this.conStr);
            dataBaseConnect.getWarehouse(this.warehouseId, out this.warehouse, this.conStr);
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dtpStartDate = new DateTimePicker();
            this.dtpEndDate = new DateTimePicker();
            this.lStart = new Label();
            this.lTill = new Label();
            this.bCreate = new Button();
            this.bCancel = new Button();
            base.SuspendLayout();
            this.dtpStartDate.Location = new Point(0x20, 0x18);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new Size(0x88, 20);
            this.dtpStartDate.TabIndex = 0;
            this.dtpEndDate.Location = new Point(0xd0, 0x18);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new Size(0x80, 20);
            this.dtpEndDate.TabIndex = 1;
            this.lStart.Location = new Point(8, 0x20);
            this.lStart.Name = "lStart";
            this.lStart.Size = new Size(0x10, 0x10);
            this.lStart.TabIndex = 2;
            this.lStart.Text = "с";
            this.lTill.Location = new Point(0xb0, 0x20);
            this.lTill.Name = "lTill";
            this.lTill.Size = new Size(0x18, 0x10);
            this.lTill.TabIndex = 3;
            this.lTill.Text = "по";
            this.bCreate.Location = new Point(0x48, 0x40);
            this.bCreate.Name = "bCreate";
            this.bCreate.Size = new Size(0x60, 0x17);
            this.bCreate.TabIndex = 4;
            this.bCreate.Text = "Формирование";
            this.bCreate.Click += new EventHandler(this.bCreate_Click);
            this.bCancel.Location = new Point(0xb8, 0x40);
            this.bCancel.Name = "bCancel";
            this.bCancel.TabIndex = 5;
            this.bCancel.Text = "Отмена";
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            base.AutoScaleBaseSize = new Size(5, 13);
            base.ClientSize = new Size(0x178, 0x75);
            base.Controls.Add(this.bCancel);
            base.Controls.Add(this.bCreate);
            base.Controls.Add(this.lTill);
            base.Controls.Add(this.lStart);
            base.Controls.Add(this.dtpEndDate);
            base.Controls.Add(this.dtpStartDate);
            base.Name = "repMovingRawMaterialByName";
            this.Text = "Отчет о движении сырья по наименованиям";
            base.Load += new EventHandler(this.repMovingRawMaterialByName_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Each click starts from an empty dataset. The calculator gets both dates with the time
        /// stripped by .Date. HashEnterprises and GroupCodes must be copied before
        /// createReportParameters runs, because getEnterprise and getGroups read them.
        /// </summary>
        private void bCreate_Click(object sender, EventArgs e)
        {
            this.dsR = new dsReportData();
            calcMovingRawMaterialByName calc = new calcMovingRawMaterialByName(dtpStartDate.Value.Date, this.dtpEndDate.Value.Date, true, this.warehouseId, this.dsR);
            this.hashEnterprises = calc.HashEnterprises;
            this.groupCodes = calc.GroupCodes;
            this.createReportParameters();
            new PrepareMovingRawReport(this.dsR);
        }

        private void createReportParameters()
        {
            // Clearing first keeps tbReportParam to exactly one row even after repeated clicks.
            this.dsR.tbReportParam.Rows.Clear();
            DataRow dr = this.dsR.tbReportParam.NewRow();
            dr["startDate"] = this.dtpStartDate.Value.Date;
            dr["endDate"] = this.dtpEndDate.Value.Date;
            dr["enterprise"] = this.enterprise;
            dr["wareHouse"] = this.warehouse;
            this.dsR.tbReportParam.Rows.Add(dr);
            this.dsR.tbEnterprise.Rows.Clear();
            this.getEnterprise();
            this.dsR.tbGroups.Rows.Clear();
            this.getGroups();
        }

        private void getGroups()
        {
            // An empty code string skips the query, so tbGroups stays empty.
            if (this.groupCodes.Length > 0)
            {
                dataBaseConnect.selectGroups(this.globalSettings.SqlConMainDB, this.groupCodes, this.dsR.tbGroups);
            }
        }

        private void getEnterprise()
        {
            // Builds a comma-separated id list from the hashtable keys. For example, keys 3 and 7
            // give "3,7", in Hashtable enumeration order. Keys must be boxed ints, or the cast
            // throws.
            StringBuilder idEnterprise = new StringBuilder();
            foreach (DictionaryEntry el in this.hashEnterprises)
            {
                if (idEnterprise.Length > 0)
                {
                    idEnterprise.Append(",");
                }
                idEnterprise.Append((int) el.Key);
            }
            string enterprise = idEnterprise.ToString();
            using (SqlDataReader reader = dataBaseConnect.getEnterprises_RawMaterialByName(this.globalSettings.SqlConTechnolog, enterprise))
            {
                // The table is cleared again here, and the reader's rows are then appended.
                this.dsR.tbEnterprise.Rows.Clear();
                try
                {
                    // The column ordinals are resolved once, outside the loop, and reused for
                    // every row.
                    int idOrdinal = reader.GetOrdinal("IdPredpr");
                    int nameOrdinal = reader.GetOrdinal("namepredprshort");
                    while (reader.Read())
                    {
                        DataRow row = this.dsR.tbEnterprise.NewRow();
                        row["ID_ENTERPRISE"] = reader.GetInt32(idOrdinal);
                        row["ENTERPRISE"] = reader.GetString(nameOrdinal);
                        this.dsR.tbEnterprise.Rows.Add(row);
                    }
                }
                finally
                {
                    reader.Close();
                }
            }
        }

        private void repMovingRawMaterialByName_Load(object sender, EventArgs e)
        {
            // Both pickers start at today's date, so the default range covers a single day.
            this.dtpStartDate.Value = DateTime.Now.Date;
            this.dtpEndDate.Value = DateTime.Now.Date;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
