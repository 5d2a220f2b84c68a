/*
 * Specializes the _Syrie raw-material form for document work. setRawMaterialSettings loads
 * SprTovar through daTovar, filtered by stock, document date, valuation method, operation and the
 * enterprise's configured groups. showHideGridColumns then reads the @ValueOut output of that same
 * select command to choose which grid columns show and to set ibChangeStatus. The first must
 * therefore fill before the second reads @ValueOut. returnChangeSyrie passes this form's
 * calcPriceFix into every ChangeSyrie it creates.
 */
namespace IXTEREN.WareHouse.Produce
{
    using IXTEREN.WareHouse.Common;
    using IXTEREN.WareHouse.Settings;
    using DevExpress.XtraNavBar;
    using Janus.Windows.GridEX;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    public class frmRawMaterial : _Syrie
    {
        public frmRawMaterial(bool officeEnglish, byte doctype) : base(officeEnglish, doctype)
        {
            this.calcPriceFix = this.calcPriceFix;
        }

        public frmRawMaterial(_Syrie.Callback callback, bool IsAllSyrie, bool officeEnglish, byte doctype) : base(callback, IsAllSyrie, officeEnglish, doctype)
        {
        }

        public frmRawMaterial(_Syrie.Callback2 callback2, bool IsAllSyrie, bool officeEnglish, byte doctype) : base(callback2, IsAllSyrie, officeEnglish, doctype)
        {
        }

        public frmRawMaterial(bool IsAllSyrie, bool officeEnglish, byte doctype) : base(officeEnglish, doctype)
        {
        }

        public frmRawMaterial(_Syrie.Callback2 callback2, bool IsAllSyrie, bool officeEnglish, int oper, DateTime endDate, byte doctype) : base(callback2, IsAllSyrie, officeEnglish, oper, endDate, doctype)
        {
        }

        public frmRawMaterial(_Syrie.Callback callback, bool IsAllSyrie, bool officeEnglish, int oper, DateTime endDate, byte doctype) : base(callback, IsAllSyrie, officeEnglish, oper, endDate, doctype)
        {
        }

        /// <summary>
        /// The calcPriceFix flag goes to the editor as its price-fix argument, unlike the
        /// calculation form, which always passes false.
        /// </summary>
        protected override ChangeSyrie returnChangeSyrie(dsSyrie dsSyrie, DataRowView drv, bool bAddNew, bool bThirdLevel, bool isNew)
        {
            return new ChangeSyrie(dsSyrie, drv, bAddNew, bThirdLevel, this.calcPriceFix, isNew);
        }

        /// <summary>
        /// Fills dsSyrie.SprTovar and prepares the adapter's write commands for the current
        /// enterprise.
        /// </summary>
        protected override void setRawMaterialSettings()
        {
            ArrayList groups = _support.GetGroups("Syrie.xml", this.idEnterprise);
            string groupsCommandExecute = "";
            string strItemsGroup1 = " ";
            string strItemsGroup2 = "";
            // Joins the group codes into a comma-separated list. For example, groups 3, 7 and 12
            // become "3,7,12", and no groups give an empty string.
            for (int i = 0; i < groups.Count; i++)
            {
                if (i != 0)
                {
                    strItemsGroup2 = strItemsGroup2 + ",";
                }
                // Convert.ToInt32 throws if a stored group entry is not numeric.
                strItemsGroup2 = strItemsGroup2 + Convert.ToInt32(groups[i]);
            }
            this.daTovar.SelectCommand.Parameters["@KodSkl"].Value = this.idStock;
            this.daTovar.SelectCommand.Parameters["@DateDoc"].Value = this.dateVal;
            groupsCommandExecute = groupsCommandExecute + strItemsGroup1 + strItemsGroup2;
            this.daTovar.SelectCommand.Parameters["@IdMetodOcenki"].Value = this.MetodOcenki;
            // Only the comma-separated list reaches the query as @Groups.
            this.daTovar.SelectCommand.Parameters["@Groups"].Value = strItemsGroup2;
            this.daTovar.SelectCommand.Parameters["@Oper"].Value = this.accountOper;
            this.daTovar.Fill(this.dsSyrie.SprTovar);
            // The connection is closed explicitly after the fill.
            this.daTovar.SelectCommand.Connection.Close();
            // Later inserts and updates through daTovar carry this enterprise's id.
            this.daTovar.UpdateCommand.Parameters["@IdEnterprise"].Value = this.idEnterprise;
            this.daTovar.InsertCommand.Parameters["@IdEnterprise"].Value = this.idEnterprise;
        }

        protected override void showHideGridColumns()
        {
            base.showHideGridColumns();
            // The cast requires an int in @ValueOut. A DBNull value or a missing fill makes it
            // throw InvalidCastException.
            int outIndex = (int) this.daTovar.SelectCommand.Parameters["@ValueOut"].Value;
            // flag is true only for values outside 0, 2, 3 and 4. So ibChangeStatus is cleared
            // first for those four codes, and for 0 the switch then sets it back to true.
            bool flag = (((outIndex != 0) && (outIndex != 2)) && (outIndex != 3)) && (outIndex != 4);
            if (!flag && this.ibChangeStatus)
            {
                this.ibChangeStatus = false;
            }
            // Values other than 0 to 4 leave every column and ibChangeStatus as they were. Value 1
            // also skips the earlier reset.
            switch (outIndex)
            {
                // Codes 0 and 1 show CenO, EdIz and Sertif, hide Remains and enable
                // ibChangeStatus.
                case 0:
                case 1:
                    this.grid.RootTable.Columns["CenO"].Visible = true;
                    this.grid.RootTable.Columns["EdIz"].Visible = true;
                    this.grid.RootTable.Columns["Sertif"].Visible = true;
                    this.grid.RootTable.Columns["Remains"].Visible = false;
                    this.ibChangeStatus = true;
                    return;

                // Code 2 shows CenO and Remains only.
                case 2:
                    this.grid.RootTable.Columns["CenO"].Visible = true;
                    this.grid.RootTable.Columns["EdIz"].Visible = false;
                    this.grid.RootTable.Columns["Sertif"].Visible = false;
                    this.grid.RootTable.Columns["Remains"].Visible = true;
                    this.ibChangeStatus = false;
                    return;

                // Code 3 shows only Sertif.
                case 3:
                    this.grid.RootTable.Columns["CenO"].Visible = false;
                    this.grid.RootTable.Columns["EdIz"].Visible = false;
                    this.grid.RootTable.Columns["Sertif"].Visible = true;
                    this.grid.RootTable.Columns["Remains"].Visible = false;
                    this.ibChangeStatus = false;
                    return;

                // Code 4 shows only Remains.
                case 4:
                    this.grid.RootTable.Columns["CenO"].Visible = false;
                    this.grid.RootTable.Columns["EdIz"].Visible = false;
                    this.grid.RootTable.Columns["Sertif"].Visible = false;
                    this.grid.RootTable.Columns["Remains"].Visible = true;
                    this.ibChangeStatus = false;
                    break;
            }
        }
    }
}
