/*
 * Edits one element of an actual recipe, either a recipe element or a raw material, directly in a
 * DataRowView supplied by the caller. The four-argument constructor sets up the dialog for its
 * mode and wires the "..." button to one of two pickers. The pickers' callbacks copy the chosen
 * item's name, id, sort and fat or moisture value into the row, and the Load handler binds the
 * name, id, consumption and water-flag controls to that same row. The OK button closes the dialog
 * with OK only after validation passes. When the name equals a fixed water entry, a button runs a
 * begin procedure, a water-calculation dialog and an end procedure, then copies the computed mass
 * into consumption.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Handbook;
using IXTEREN.WareHouse.Produce;

namespace Fenrator.Reception
{
	/// <summary>
	/// Форма добавления и изменения элемента фактической рецептуры.
	/// </summary>
	public class ChangeFactRecElements : System.Windows.Forms.Form
	{
    public System.Windows.Forms.TextBox tbNameElRec;
    private System.Windows.Forms.Label label3;
    public System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    public Label label;
    private Button btnCalcWater;
    private System.Data.SqlClient.SqlCommand spCalcWaterEnd;
    private System.Data.SqlClient.SqlCommand spCalcWaterBegin;
    private System.Data.SqlClient.SqlConnection Connection;
    private CheckBox cbPriznakCalcWater;
    private TextBox tbSort;
    private Label label2;
    private Label label1;
    public ComboBox cbPriznSyria;
    private System.Data.SqlClient.SqlDataAdapter daPriznSyria;
    private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
    private dsChangeFactRecElements ds;
    /// <summary>
    /// Only passed on to the raw-material picker.
    /// </summary>
    private bool officeEnglish;
    private Label lblData;
    /// <summary>
    /// Edits the fat or moisture value; which one depends on the row's KodGr.
    /// </summary>
    private Fenrator.Controls.DoubleBox dbData;
    private Fenrator.Controls.DoubleBox dbRash;

    /// <summary>
		/// Required designer variable.
		/// </summary>
    private System.ComponentModel.Container components = null;

    private ElReception elrec = null;
    private _Syrie syrie = null;
    /// <summary>
    /// The edited row; every binding and picker callback writes into it.
    /// </summary>
    private DataRowView drv = null;

    /// <summary>
    /// The four-argument constructor chains here, so all controls exist before it touches them.
    /// </summary>
    public ChangeFactRecElements(bool officeEnglish)
    {
      this.officeEnglish = officeEnglish;

      //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
    }

    /// <summary>
    /// Инициализация формы, если вызывается из детальных форм
    ///  , добавляемые в документ закладки - элементы рецептуры или сырье
    /// <param>drv - DataRowView</param>
    /// <param>bAddNew - признак добавления элемента</param> 
    /// <param>bElRec - признак для которого элемента добавляется закладка - true - элемент рецептуры,false - элемент сырья</param>
    /// <param>officeEnglish - признак английской раскладки</param>
    /// </summary>
    public ChangeFactRecElements(DataRowView drv, bool bAddNew, bool bElRec, bool officeEnglish):this(officeEnglish)
    {
      this.drv = drv;

      string typeName = "";
      // For recipe elements the water-calculation flag is forced off both on screen and in the
      // row, and the checkbox is locked. The checkbox binding added in Load therefore also reads
      // false.
      if (bElRec)
      {
        cbPriznakCalcWater.Checked = false;
        drv["PriznakCalcWater"] = false;
        cbPriznakCalcWater.Enabled = false;
        typeName = "элемента рецептуры";
      }
      else
        typeName = "сырья";
      label.Text = "Наименование "  + typeName;

      // In add mode the "..." button opens a picker. In edit mode it stays disabled, so the chosen
      // item cannot be replaced.
      if (bAddNew)
      {
        this.Text = "Добавление " + typeName;
        btnAdd.Enabled = true;
        if (bElRec)
          btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
        else
        {
          cbPriznSyria.Visible = true;
          // Fills the SprPriznSyria table that the combo uses as its DataSource before
          // SelectedValue is bound to the row's IdPriznSyria.
          daPriznSyria.Fill(ds);
          cbPriznSyria.DataBindings.Add("SelectedValue", drv, "IdPriznSyria");
          
          btnAdd.Click += new System.EventHandler(this.btnAddSyrie_Click);
        }
      }
      else
      {
          this.Text = "Изменение " + typeName;
          btnAdd.Enabled = false;
      }

      // KodGr picks which value dbData edits: 8 shows fat content and 21 shows moisture, both
      // bound to the row's Data column. Any other code blanks and disables the field, and the
      // resulting empty lblData.Text makes validation skip it.
      int DiametrTruba = System.Convert.ToInt32(drv["KodGr"]);
      lblData.Enabled = true;
      dbData.Enabled = true;
      switch(DiametrTruba)
      {
        case 8:
          lblData.Text = "Жирность";
          dbData.DataBindings.Add("Text", drv, "Data");
          break;
        case 21:
          lblData.Text = "Влажноcть";
          dbData.DataBindings.Add("Text", drv, "Data");
          break;
        default:
          lblData.Text = "";
          dbData.Text = "";
          lblData.Enabled = false;
          dbData.Enabled = false;
          break;
      }

      tbSort.DataBindings.Add("Text", drv, "NameSort");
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
      System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
      this.label = new System.Windows.Forms.Label();
      this.tbNameElRec = new System.Windows.Forms.TextBox();
      this.btnAdd = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.btnCalcWater = new System.Windows.Forms.Button();
      this.spCalcWaterEnd = new System.Data.SqlClient.SqlCommand();
      this.Connection = new System.Data.SqlClient.SqlConnection();
      this.spCalcWaterBegin = new System.Data.SqlClient.SqlCommand();
      this.cbPriznakCalcWater = new System.Windows.Forms.CheckBox();
      this.tbSort = new System.Windows.Forms.TextBox();
      this.lblData = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.cbPriznSyria = new System.Windows.Forms.ComboBox();
      this.ds = new dsChangeFactRecElements();
      this.daPriznSyria = new System.Data.SqlClient.SqlDataAdapter();
      this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
      this.dbData = new Fenrator.Controls.DoubleBox();
      this.dbRash = new Fenrator.Controls.DoubleBox();
      ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
      this.SuspendLayout();
      // 
      // label
      // 
      this.label.Location = new System.Drawing.Point(8, 8);
      this.label.Name = "label";
      this.label.Size = new System.Drawing.Size(208, 16);
      this.label.TabIndex = 0;
      // 
      // tbNameElRec
      // 
      this.tbNameElRec.Location = new System.Drawing.Point(8, 24);
      this.tbNameElRec.Name = "tbNameElRec";
      this.tbNameElRec.ReadOnly = true;
      this.tbNameElRec.Size = new System.Drawing.Size(276, 20);
      this.tbNameElRec.TabIndex = 1;
      this.tbNameElRec.TabStop = false;
      this.tbNameElRec.Tag = "0";
      this.tbNameElRec.Text = "";
      this.tbNameElRec.TextChanged += new System.EventHandler(this._OnChange);
      // 
      // btnAdd
      // 
      this.btnAdd.Enabled = false;
      this.btnAdd.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.btnAdd.Location = new System.Drawing.Point(284, 24);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(21, 20);
      this.btnAdd.TabIndex = 2;
      this.btnAdd.Text = "...";
      this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click_1);
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(152, 152);
      this.btnOK.Name = "btnOK";
      this.btnOK.TabIndex = 5;
      this.btnOK.Text = "ОК";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(232, 152);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.TabIndex = 6;
      this.btnCancel.Text = "Отмена";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(8, 88);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(100, 16);
      this.label3.TabIndex = 7;
      this.label3.Text = "Расход";
      // 
      // btnCalcWater
      // 
      this.btnCalcWater.Location = new System.Drawing.Point(8, 152);
      this.btnCalcWater.Name = "btnCalcWater";
      this.btnCalcWater.Size = new System.Drawing.Size(104, 23);
      this.btnCalcWater.TabIndex = 9;
      this.btnCalcWater.Text = "Рассчитать воду";
      this.btnCalcWater.Visible = false;
      this.btnCalcWater.Click += new System.EventHandler(this.tbCalcWater_Click);
      // 
      // spCalcWaterEnd
      // 
      this.spCalcWaterEnd.CommandText = "dbo.[tchCalcWaterEnd]";
      this.spCalcWaterEnd.CommandType = System.Data.CommandType.StoredProcedure;
      this.spCalcWaterEnd.Connection = this.Connection;
      this.spCalcWaterEnd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
      // 
      // Connection
      // 
      this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
      // 
      // spCalcWaterBegin
      // 
      this.spCalcWaterBegin.CommandText = "dbo.[tchCalcWaterBegin]";
      this.spCalcWaterBegin.CommandType = System.Data.CommandType.StoredProcedure;
      this.spCalcWaterBegin.Connection = this.Connection;
      this.spCalcWaterBegin.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
      this.spCalcWaterBegin.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4));
      // 
      // cbPriznakCalcWater
      // 
      this.cbPriznakCalcWater.Checked = true;
      this.cbPriznakCalcWater.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbPriznakCalcWater.Location = new System.Drawing.Point(8, 128);
      this.cbPriznakCalcWater.Name = "cbPriznakCalcWater";
      this.cbPriznakCalcWater.Size = new System.Drawing.Size(168, 24);
      this.cbPriznakCalcWater.TabIndex = 12;
      this.cbPriznakCalcWater.Text = "Учесть при расчете воды";
      // 
      // tbSort
      // 
      this.tbSort.Location = new System.Drawing.Point(8, 64);
      this.tbSort.Name = "tbSort";
      this.tbSort.ReadOnly = true;
      this.tbSort.Size = new System.Drawing.Size(120, 20);
      this.tbSort.TabIndex = 17;
      this.tbSort.TabStop = false;
      this.tbSort.Text = "";
      // 
      // lblData
      // 
      this.lblData.Location = new System.Drawing.Point(136, 48);
      this.lblData.Name = "lblData";
      this.lblData.Size = new System.Drawing.Size(128, 16);
      this.lblData.TabIndex = 16;
      this.lblData.Text = "Влажность/Жирность";
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(8, 48);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(100, 16);
      this.label2.TabIndex = 15;
      this.label2.Text = "Сорт";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(136, 88);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(100, 16);
      this.label1.TabIndex = 19;
      this.label1.Text = "Признак сырья";
      this.label1.Visible = false;
      // 
      // cbPriznSyria
      // 
      this.cbPriznSyria.DataSource = this.ds.SprPriznSyria;
      this.cbPriznSyria.DisplayMember = "NamePriznSyria";
      this.cbPriznSyria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbPriznSyria.Location = new System.Drawing.Point(136, 104);
      this.cbPriznSyria.Name = "cbPriznSyria";
      this.cbPriznSyria.Size = new System.Drawing.Size(168, 21);
      this.cbPriznSyria.TabIndex = 20;
      this.cbPriznSyria.ValueMember = "IDPriznSyria";
      this.cbPriznSyria.Visible = false;
      // 
      // ds
      // 
      this.ds.DataSetName = "dsChangeFactRecElements";
      this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
      // 
      // daPriznSyria
      // 
      this.daPriznSyria.SelectCommand = this.sqlSelectCommand1;
      this.daPriznSyria.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                                                                                           new System.Data.Common.DataTableMapping("Table", "SprPriznSyria", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                                          new System.Data.Common.DataColumnMapping("IDPriznSyria", "IDPriznSyria"),
                                                                                                                                                                                          new System.Data.Common.DataColumnMapping("NamePriznSyria", "NamePriznSyria")})});
      // 
      // sqlSelectCommand1
      // 
      this.sqlSelectCommand1.CommandText = "SELECT IDPriznSyria, NamePriznSyria FROM MainDatabase.dbo.SprPriznSyria";
      this.sqlSelectCommand1.Connection = this.Connection;
      // 
      // dbData
      // 
      this.dbData.Location = new System.Drawing.Point(136, 64);
      this.dbData.Name = "dbData";
      this.dbData.Size = new System.Drawing.Size(168, 20);
      this.dbData.TabIndex = 23;
      this.dbData.Text = "0";
      this.dbData.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.dbData.Value = 0;
      // 
      // dbRash
      // 
      this.dbRash.Location = new System.Drawing.Point(8, 104);
      this.dbRash.Name = "dbRash";
      this.dbRash.Size = new System.Drawing.Size(120, 20);
      this.dbRash.TabIndex = 24;
      this.dbRash.Text = "0";
      this.dbRash.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.dbRash.Value = 0;
      // 
      // ChangeFactRecElements
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(314, 183);
      this.Controls.Add(this.dbRash);
      this.Controls.Add(this.dbData);
      this.Controls.Add(this.tbSort);
      this.Controls.Add(this.tbNameElRec);
      this.Controls.Add(this.cbPriznSyria);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.cbPriznakCalcWater);
      this.Controls.Add(this.lblData);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.btnCalcWater);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnAdd);
      this.Controls.Add(this.label);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ChangeFactRecElements";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Load += new System.EventHandler(this.ChangeFactRecElements_Load);
      ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// Вызов справочника элеменов рецептуры
    /// если в справочнике сделан двойной щелчок в соответствующую форму заносится 
    /// информация об отобранном элементе
    /// </summary>
    private void btnAdd_Click(object sender, System.EventArgs e)
    {
      // Shown modally; when an item is chosen, the picker calls AddElRec through the callback.
      elrec = new ElReception(new ElReception.Callback(AddElRec));
      elrec.ShowDialog();
    }

    /// <summary>
    /// Заполнение формы данными об элементе рецептуры
    /// <param>_drv - DataRowView о выбранном в справочнике элементе</param>
    /// </summary>
    private void AddElRec(DataRowView _drv)
    {
      // Setting the text raises TextChanged, so _OnChange re-evaluates the water button and the OK
      // result.
      tbNameElRec.Text = _drv["NameElRec"].ToString();
      drv["NameT"] = _drv["NameElRec"];
      tbNameElRec.Tag = Convert.ToInt32( _drv["IdElRec"]);
      drv["PNT"] = _drv["IdElRec"];
      // Closing the picker here ends the ShowDialog call in btnAdd_Click.
      elrec.Close();
    }

    private void btnAddSyrie_Click(object sender, System.EventArgs e)
    {
      // The second argument is true only when MetodOcenki is 4; enterprise and stock come from
      // _Common.
      frmRawMaterialCalc frm = new frmRawMaterialCalc(new _Syrie.Callback(AddSyrie)
        , _Common.MetodOcenki == 4 ? true : false
        , officeEnglish
        , _Common.IdEnterprise
        , _Common.IdStock
        , _Common.MetodOcenki
        , true);
      frm.ShowDialog();
    }

    private void AddSyrie(DataRowView _drv, int emptyValue)
    {
      tbNameElRec.Text = _drv["NameT"].ToString();
      drv["NameT"] = _drv["NameT"];
      tbNameElRec.Tag = Convert.ToInt32( _drv["PNT"]);
      drv["PNT"] = _drv["PNT"];
      tbSort.Text = _drv["NameSort"].ToString();
      drv["NameSort"] = _drv["NameSort"];

      // Same code mapping as in the constructor, but the value comes from the picked row's Jirn or
      // Vlajn. It is written to both the control and Data, because dbData is bound only if the
      // row's original KodGr was 8 or 21.
      int DiametrTruba = System.Convert.ToInt32(_drv["KodGr"]);
      lblData.Enabled = true;
      dbData.Enabled = true;
      switch(DiametrTruba)
      {
        case 8:
          lblData.Text = "Жирность";
          dbData.Text = _drv["Jirn"].ToString();
          drv["Data"] = _drv["Jirn"];
          break;
        case 21:
          lblData.Text = "Влажноcть";
          dbData.Text = _drv["Vlajn"].ToString();
          drv["Data"] = _drv["Vlajn"];
          break;
        default:
          lblData.Text = "";
          dbData.Text = "";
          lblData.Enabled = false;
          dbData.Enabled = false;
          break;
      }

      if (syrie != null)
        syrie.Close();
    }

    private void _OnChange(object sender, System.EventArgs e)
    {
      if (tbNameElRec.Text == "Вода")
        btnCalcWater.Visible = true;
      else
        btnCalcWater.Visible = false;

      // Runs the same checks as btnOK_Click to preset the OK button's result. The cast truncates,
      // so a value of 0.7 becomes 0 and fails the last check. It runs only when the name text
      // changes.
      if (tbNameElRec.Text != "" && dbRash.Value > 0
        && (!cbPriznSyria.Visible || (cbPriznSyria.Visible && cbPriznSyria.SelectedValue.ToString() != "0"))
        && (("" == lblData.Text) || (int)dbData.Value > 0))
        btnOK.DialogResult = DialogResult.OK;
      else
        btnOK.DialogResult = DialogResult.None;
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      // Reset first, because the button may have preset OK; otherwise a failed check would still
      // close the dialog.
      DialogResult = DialogResult.None;
      if (tbNameElRec.Text == "")
      {
        System.Windows.Forms.MessageBox.Show("Необходимо выбрать наименование !!!");
        return;
      }

      if (dbRash.Value <= 0)
      {
        System.Windows.Forms.MessageBox.Show("Введите корректное значение расхода !!!");
        return;
      }

      // A selected value of "0" counts as no raw-material sign chosen.
      if (cbPriznSyria.Visible && cbPriznSyria.SelectedValue.ToString() == "0")
      {
        System.Windows.Forms.MessageBox.Show("Необходимо выбрать признак сырья !!!");
        return;
      }

      // The value is truncated to int, so for example moisture 0.4 is rejected as 0.
      if (("" != lblData.Text) && (int)dbData.Value <= 0)
      {
        System.Windows.Forms.MessageBox.Show(lblData.Text + " введена некорректно !!!");
        return;
      }

      DialogResult = DialogResult.OK;
      Close();
    }

    private void tbCalcWater_Click(object sender, System.EventArgs e)
    {
      // The same IdFactRec is passed to the begin procedure and to the CalcWater dialog.
      int IdFactRec = System.Convert.ToInt32(drv["IdFactRec"]);
      spCalcWaterBegin.Parameters["@IdFactRec"].Value = IdFactRec;
      int iRowAfected = 0;
      try
      {
        // The connection is opened and closed around each procedure call. If the begin call fails,
        // the error is shown and the dialog is never opened.
        _support.CheckAndOpenConnection(Connection);
        iRowAfected = spCalcWaterBegin.ExecuteNonQuery();
      }
      catch (SqlException er)
      {
        _MessageBox.MessageError("Ошибка внесения данных для расчета воды !!!\t\nMessage:" + er.Message);
        return;
      }
      finally
      {
        _support.CloseConnection(Connection);
      }
    
      CalcWater frmCalcWater = new CalcWater(IdFactRec);

      if (frmCalcWater.ShowDialog() == DialogResult.OK)
      {
        try
        {
          _support.CheckAndOpenConnection(Connection);
          // Runs only when the calculation dialog returns OK. The end procedure takes no input
          // parameters.
          spCalcWaterEnd.ExecuteNonQuery();

          // The computed mass is parsed from the dialog's label text with the current culture and
          // stored in both dbRash and the row's Rash.
          dbRash.Value = Convert.ToDouble(frmCalcWater.lblMasWater.Text);
          drv["Rash"] = dbRash.Value;
        }
        catch (SqlException er)
        {
          _MessageBox.MessageError(er.Message);
        }
        finally
        {
          _support.CloseConnection(Connection);
        }
      }
    }

    /// <summary>
    /// Binds the name to NameT, the id kept in Tag to PNT, consumption to Rash and the checkbox to
    /// PriznakCalcWater, so edits go straight into drv.
    /// </summary>
    private void ChangeFactRecElements_Load(object sender, System.EventArgs e)
    {
      tbNameElRec.DataBindings.Add("Text", drv, "NameT");
      tbNameElRec.DataBindings.Add("Tag", drv, "PNT");
      dbRash.DataBindings.Add("Text", drv, "Rash");
      cbPriznakCalcWater.DataBindings.Add("Checked", drv, "PriznakCalcWater");
    }

    private void btnAdd_Click_1(object sender, System.EventArgs e)
    {
    }
  }
}
