/*
 * Lets a user pick an enterprise by drilling down a chain of country, area, region and town combo
 * boxes, each list filtered by the choice above it. getGeographicalLocationHierarchy loads five
 * tables into one DataSet through caller-supplied SqlDataAdapters and binds each combo to its
 * table; it must run before any Leave handler, because those handlers read the tables by name.
 * Leaving a combo calls selLocation.ProcessLocations with that combo's level, which runs that
 * level's filter step and every step below it in order. Each step filters the next table's
 * DefaultView by the current selection and stores the matching row count, which the following step
 * checks before trusting its own selection.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace GeographicalLocationEnterprise
{
    /// <summary>
    /// Holds the four filter steps in hierarchy order, so one call can cascade from any level down
    /// to the enterprise list.
    /// </summary>
    public class selLocation
    {
        private EnterprisesControl control = null;

        public selLocation(EnterprisesControl control)
        {
            this.control = control;
            this.control.locationsSequence = new EnterprisesControl.selectLocation[4];
            control.locationCountry = new EnterprisesControl.selectLocation(control.cbCountry_Leave1);
            control.locationArea = new EnterprisesControl.selectLocation(control.cbArea_Leave1);
            control.locationRegion = new EnterprisesControl.selectLocation(control.cbRegion_Leave1);
            control.locationTown = new EnterprisesControl.selectLocation(control.cbCity_Leave1);
            // Index order matters: the Leave handlers pass 0 for country through 3 for town, and
            // ProcessLocations walks upward from there.
            control.locationsSequence[0] = control.locationCountry;
            control.locationsSequence[1] = control.locationArea;
            control.locationsSequence[2] = control.locationRegion;
            control.locationsSequence[3] = control.locationTown;
        }
        /// <summary>
        /// Runs steps i through 3 in order; for example, i = 1 runs the area, region and town
        /// steps, refreshing the region, town and enterprise lists. An i of 4 or more runs nothing.
        /// </summary>
        public void ProcessLocations(int i)
        {
            while (i < control.locationsSequence.Length)
            {
                control.locationsSequence[i].Invoke();
                i++;
            }
        }
    }
    public class EnterprisesControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ComboBox cbCountry;
        private System.Windows.Forms.Label lRegion;
        private System.Windows.Forms.Label lArea;
        private System.Windows.Forms.Label lCountry;
        private System.Windows.Forms.Label lCity;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cbCity;
        private System.Windows.Forms.ComboBox cbRegion;
        private System.Windows.Forms.ComboBox cbArea;
        private System.Windows.Forms.Label lbEnterprise;
        private System.Windows.Forms.ComboBox cbEnterprise;

        /// <summary>
        /// A parameterless step type, so the four ...Leave1 methods fit one array.
        /// </summary>
        public delegate void selectLocation();
        public selectLocation[] locationsSequence;
        public selectLocation locationCountry;
        public selectLocation locationArea;
        public selectLocation locationRegion;
        public selectLocation locationTown;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbCountry = new System.Windows.Forms.ComboBox();
            this.lRegion = new System.Windows.Forms.Label();
            this.lArea = new System.Windows.Forms.Label();
            this.lCountry = new System.Windows.Forms.Label();
            this.lCity = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbCity = new System.Windows.Forms.ComboBox();
            this.cbRegion = new System.Windows.Forms.ComboBox();
            this.cbArea = new System.Windows.Forms.ComboBox();
            this.lbEnterprise = new System.Windows.Forms.Label();
            this.cbEnterprise = new System.Windows.Forms.ComboBox();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbCountry
            // 
            this.cbCountry.Location = new System.Drawing.Point(16, 40);
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.Size = new System.Drawing.Size(168, 21);
            this.cbCountry.TabIndex = 16;
            // 
            // lRegion
            // 
            this.lRegion.Location = new System.Drawing.Point(16, 104);
            this.lRegion.Name = "lRegion";
            this.lRegion.Size = new System.Drawing.Size(40, 16);
            this.lRegion.TabIndex = 14;
            this.lRegion.Text = "Район";
            // 
            // lArea
            // 
            this.lArea.Location = new System.Drawing.Point(16, 64);
            this.lArea.Name = "lArea";
            this.lArea.Size = new System.Drawing.Size(56, 16);
            this.lArea.TabIndex = 13;
            this.lArea.Text = "Область";
            // 
            // lCountry
            // 
            this.lCountry.Location = new System.Drawing.Point(16, 16);
            this.lCountry.Name = "lCountry";
            this.lCountry.Size = new System.Drawing.Size(48, 16);
            this.lCountry.TabIndex = 12;
            this.lCountry.Text = "Страна";
            // 
            // lCity
            // 
            this.lCity.Location = new System.Drawing.Point(16, 152);
            this.lCity.Name = "lCity";
            this.lCity.Size = new System.Drawing.Size(48, 16);
            this.lCity.TabIndex = 15;
            this.lCity.Text = "Город";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbCity);
            this.groupBox3.Controls.Add(this.cbRegion);
            this.groupBox3.Controls.Add(this.cbArea);
            this.groupBox3.Controls.Add(this.cbCountry);
            this.groupBox3.Controls.Add(this.lCity);
            this.groupBox3.Controls.Add(this.lRegion);
            this.groupBox3.Controls.Add(this.lArea);
            this.groupBox3.Controls.Add(this.lCountry);
            this.groupBox3.Location = new System.Drawing.Point(18, 22);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(288, 200);
            this.groupBox3.TabIndex = 26;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Географическое местонахождение предприятия";
            // 
            // cbCity
            // 
            this.cbCity.Location = new System.Drawing.Point(16, 168);
            this.cbCity.Name = "cbCity";
            this.cbCity.Size = new System.Drawing.Size(168, 21);
            this.cbCity.TabIndex = 19;
            // 
            // cbRegion
            // 
            this.cbRegion.Location = new System.Drawing.Point(16, 120);
            this.cbRegion.Name = "cbRegion";
            this.cbRegion.Size = new System.Drawing.Size(168, 21);
            this.cbRegion.TabIndex = 18;
            // 
            // cbArea
            // 
            this.cbArea.Location = new System.Drawing.Point(16, 80);
            this.cbArea.Name = "cbArea";
            this.cbArea.Size = new System.Drawing.Size(168, 21);
            this.cbArea.TabIndex = 17;
            // 
            // lbEnterprise
            // 
            this.lbEnterprise.Location = new System.Drawing.Point(322, 94);
            this.lbEnterprise.Name = "lbEnterprise";
            this.lbEnterprise.Size = new System.Drawing.Size(100, 16);
            this.lbEnterprise.TabIndex = 25;
            this.lbEnterprise.Text = "ПРЕДПРИЯТИЕ";
            // 
            // cbEnterprise
            // 
            this.cbEnterprise.Location = new System.Drawing.Point(314, 118);
            this.cbEnterprise.Name = "cbEnterprise";
            this.cbEnterprise.Size = new System.Drawing.Size(248, 21);
            this.cbEnterprise.TabIndex = 24;
            // 
            // EnterprisesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.lbEnterprise);
            this.Controls.Add(this.cbEnterprise);
            this.Name = "EnterprisesControl";
            this.Size = new System.Drawing.Size(596, 325);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Data.DataSet ds = null;
        private SqlConnection sqlCon = null;
        private SqlDataAdapter daCountry = null;
        private SqlDataAdapter daArea = null;
        private SqlDataAdapter daRegion = null;
        private SqlDataAdapter daCity = null;
        private SqlDataAdapter daEnterprise = null;

        /// <summary>
        /// Row counts left by each filter step; a step that finds zero in the previous count
        /// filters its own table by -1, so an empty upper list empties every list below it.
        /// </summary>
        private int recordFilterCountry = 0;
        private int recordFilterArea = 0;
        private int recordFilterRaion = 0;
        private int recordFilterTown = 0;

        private selLocation chooseLocation = null;

        /// <summary>
        /// With this constructor alone the adapters stay null, so they must be set through the Da
        /// properties before getGeographicalLocationHierarchy.
        /// </summary>
        public EnterprisesControl()
        {
            InitializeComponent();
            ds = new DataSet();

            cbCity.Leave += new EventHandler(cbCity_Leave);
            cbRegion.Leave += new EventHandler(cbRegion_Leave);
            cbArea.Leave += new EventHandler(cbArea_Leave);
            cbCountry.Leave += new EventHandler(cbCountry_Leave);

            // Created after the controls exist, because selLocation reads this control's Leave1
            // methods and fills its delegate fields.
            chooseLocation = new selLocation(this);
        }

        public SqlDataAdapter DaCountry
        {
            set { daCountry = value; }
        }

        public SqlDataAdapter DaArea
        {
            set { daArea = value; }
        }

        public SqlDataAdapter DaRegion
        {
            set { daRegion = value; }
        }

        public SqlDataAdapter DaCity
        {
            set { daCity = value; }
        }

        public SqlDataAdapter DaEnterprise
        {
            set { daEnterprise = value; }
        }

        /// <summary>
        /// Chains to this() so the controls, handlers and selLocation exist before the adapters are
        /// stored.
        /// </summary>
        public EnterprisesControl(SqlDataAdapter daCountry, 
                                  SqlDataAdapter daArea, 
                                  SqlDataAdapter daRegion, 
                                  SqlDataAdapter daCity, 
                                  SqlDataAdapter daEnterprise,
                                  SqlConnection sqlCon)
            :this()
        {
            this.sqlCon = sqlCon;
            this.daCountry = daCountry;
            this.daArea = daArea;
            this.daRegion = daRegion;
            this.daCity = daCity;
            this.daEnterprise = daEnterprise;
        }

        /// <summary>
        /// Leaving the country combo refreshes all four dependent lists, from area through
        /// enterprise.
        /// </summary>
        private void cbCountry_Leave(object sender, EventArgs e)
        {
            chooseLocation.ProcessLocations(0);
        }

        private void cbArea_Leave(object sender, EventArgs e)
        {
            chooseLocation.ProcessLocations(1);
        }

        private void cbRegion_Leave(object sender, EventArgs e)
        {
            chooseLocation.ProcessLocations(2);
        }

        private void cbCity_Leave(object sender, EventArgs e)
        {
            chooseLocation.ProcessLocations(3);
        }



        public void cbCountry_Leave1()
        {      
            // Convert.ToString turns a null SelectedValue into an empty string, so with no country
            // chosen the filter becomes idCountry = -1.
            string _iD = Convert.ToString(cbCountry.SelectedValue);
            if (_iD.Length == 0)
                _iD = "-1";

            // cbArea is bound to this table, and a bound DataTable shows its DefaultView, so
            // setting RowFilter here changes which areas the combo lists.
            DataView dataView = ds.Tables["TbObl"].DefaultView; 
            dataView.RowFilter = "idCountry = " + _iD;
            // Mono's ComboBox drops its selection when the view it is bound to is filtered again;
            // select the row its CurrencyManager stands on, as .NET does.
            cbArea.SelectedIndex = BindingContext[dataView.Table].Position;
            recordFilterCountry = dataView.Count;
        }

        public void cbArea_Leave1()
        {
            DataView dataView = ds.Tables["TbRaion"].DefaultView;
            // This uses the row count from the step before. If the area list matched no rows for
            // the chosen country, or no area is chosen, filter by -1 instead of the area combo's
            // current value.
            if (recordFilterCountry>0 && cbArea.SelectedValue != null)
                dataView.RowFilter = "idObl = " + Convert.ToString(cbArea.SelectedValue);
            else
                dataView.RowFilter = "idObl = -1";
            cbRegion.SelectedIndex = BindingContext[dataView.Table].Position;

            recordFilterArea = dataView.Count;
        }

        public void cbRegion_Leave1()
        {
            // Same pattern one level down: towns are filtered by the chosen region, gated on the
            // area count.
            DataView dataView = ds.Tables["TbTown"].DefaultView;
            
            if (recordFilterArea>0 && cbRegion.SelectedValue != null)
                dataView.RowFilter = "idRaion = " + Convert.ToString(cbRegion.SelectedValue);
            else
                dataView.RowFilter = "idRaion = -1";
            cbCity.SelectedIndex = BindingContext[dataView.Table].Position;

            recordFilterRaion = dataView.Count;
        }

        public void cbCity_Leave1()
        {
            DataView dataView = ds.Tables["TbPredpr"].DefaultView;
            
            // Last step: enterprises are filtered by the chosen town, gated on the region count.
            if (recordFilterRaion>0 && cbCity.SelectedValue != null)
            {
                dataView.RowFilter = "idTown = " + Convert.ToString(cbCity.SelectedValue);
            }
            else
            {
                dataView.RowFilter = "idTown = -1";
            }
            cbEnterprise.SelectedIndex = BindingContext[dataView.Table].Position;
            recordFilterTown = dataView.Count;
        }

        public DataSet getGeographicalLocationHierarchy()
        {
            // FillSchema runs before Fill so each table gets the source columns and key before
            // rows arrive; these table names are the ones the filter steps and setCB look up.
            daCountry.FillSchema(ds, SchemaType.Source, "TbCountry");
            daCountry.Fill(ds, "TbCountry");

            daArea.FillSchema(ds, SchemaType.Source, "TbObl");
            daArea.Fill(ds, "TbObl");

            daRegion.FillSchema(ds, SchemaType.Source, "TbRaion");
            daRegion.Fill(ds, "TbRaion");

            daCity.FillSchema(ds, SchemaType.Source, "TbTown");
            daCity.Fill(ds, "TbTown");

            daEnterprise.FillSchema(ds, SchemaType.Source, "TbPredpr");
            daEnterprise.Fill(ds, "TbPredpr");

            // Binding happens only after all five tables are loaded, so no combo is pointed at a
            // missing table.
            setCB();
            return ds;
        }

        private void setCB()
        {
            // ValueMember names the id column that the filter steps read back through
            // SelectedValue; DisplayMember names the text shown.
            cbCountry.DataSource = ds.Tables["TbCountry"];
            cbCountry.ValueMember = "IdCountry";
            cbCountry.DisplayMember = "nameCountry";

            cbArea.DataSource = ds.Tables["TbObl"];
            cbArea.ValueMember = "idObl";
            cbArea.DisplayMember = "nameObl";

            cbRegion.DataSource = ds.Tables["TbRaion"];
            cbRegion.ValueMember = "idRaion";
            cbRegion.DisplayMember = "nameRaion";

            cbCity.DataSource = ds.Tables["TbTown"];
            cbCity.ValueMember = "idTown";
            cbCity.DisplayMember = "nameTown";

            cbEnterprise.DataSource = ds.Tables["TbPredpr"];
            cbEnterprise.ValueMember = "IdPredpr";
            cbEnterprise.DisplayMember = "namePredprShort";
        }

        public void setEnterprise(int enterprise)
        {
            // Builds a filter expression from the integer id, for example IdPredpr = 7, and uses
            // the first match.
            DataRow[] rows = ds.Tables["TbPredpr"].Select("IdPredpr = " + enterprise.ToString());
            if (rows.Length>0)
            {
                cbCountry.SelectedValue = rows[0]["IdCountry"];
                // Each Leave call cascades to every level below, so the next combo is already
                // filtered when its value is set. For example, if the row holds IdCountry 2 and
                // IdObl 5, the area list is narrowed to idCountry = 2, area 5 is then selected,
                // and the region list is narrowed to idObl = 5.
                cbCountry_Leave(cbCountry,new EventArgs());
                cbArea.SelectedValue = rows[0]["IdObl"];
                cbArea_Leave(cbArea, new EventArgs());
                cbRegion.SelectedValue = rows[0]["IdRaion"];
                cbRegion_Leave(cbRegion, new EventArgs());
                cbCity.SelectedValue = rows[0]["IdTown"];
                cbCity_Leave(cbCity, new EventArgs());
            }

            // Runs even when no row matched; the enterprise combo then only holds whatever the
            // last filter left.
            cbEnterprise.SelectedValue = enterprise;
        }

        public int getEnterprise()
        {
            // Unboxes SelectedValue, so this throws when no enterprise is selected or the key is
            // not stored as int.
            return (int)cbEnterprise.SelectedValue;
        }
    }
}
