/*
 * Specializes the _Syrie raw-material form for calculation use. Constructors store the enterprise,
 * stock, valuation method and callbacks, and may switch the thread culture to en-US.
 * setRawMaterialSettings reads Calculation.xml and RawMaterialsReflection.xml to set grid editing
 * and column visibility. It then builds a WHERE fragment from the enterprise and configured groups
 * and fills dsSyrie.SprTovar through daTovar. Unlike the document form, the select always uses
 * today's date and operation -100.
 */
using System;
using System.Collections;
using System.Threading;
using System.Data.SqlClient;

using System.Data;

using System.Windows.Forms;
using DevExpress.XtraNavBar;
using Janus.Windows.GridEX;

using System.Globalization;

using IXTEREN.WareHouse.Settings;
using IXTEREN.WareHouse.Common;

namespace IXTEREN.WareHouse.Produce
{
    public class frmRawMaterialCalc : _Syrie
    {
        /// <summary>
        /// Stays true unless the eight-argument constructor overrides it. Together with IsAllSyrie,
        /// it decides whether the select ignores the stock.
        /// </summary>
        private bool manualMode = true;

        public frmRawMaterialCalc(bool  IsAllSyrie, bool officeEnglish, int idEnterprise, int idStock, int MetodOcenki, bool allowChoose) : base(allowChoose)
        {
            // This changes the culture of the whole current thread, not just this form, so later
            // number and date formatting on that thread follows en-US.
            if (officeEnglish)
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            this.IsAllSyrie = IsAllSyrie;
            this.idEnterprise = idEnterprise;
            this.idStock = idStock;
            this.MetodOcenki = MetodOcenki;
            // docType is always 0 for this form, whichever constructor is used.
            this.docType = 0;           
        }

        public frmRawMaterialCalc(bool officeEnglish, int idEnterprise, int idStock, int MetodOcenki, bool allowChoose)
            : base(allowChoose)
        {
            if (officeEnglish)
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            this.idEnterprise = idEnterprise;
            this.idStock = idStock;
            this.MetodOcenki = MetodOcenki;
            this.IsAllSyrie = IsAllSyrie;
            this.docType = 0;           
        }

        /// <summary>
        /// Only this constructor sets manualMode. The others keep the default of true.
        /// </summary>
        public frmRawMaterialCalc(Callback callback, bool IsAllSyrie, bool officeEnglish, int idEnterprise, int idStock, int MetodOcenki, bool allowChoose,bool manualMode)
            : base(allowChoose)
        {
            if (officeEnglish)
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            // A null callback leaves _callback as the base constructor left it.
            if (callback != null)
            {
                this._callback = callback;
            }
            this.idEnterprise = idEnterprise;
            this.idStock = idStock;
            this.MetodOcenki = MetodOcenki;
            this.IsAllSyrie = IsAllSyrie;
            this.docType = 0;
            this.manualMode = manualMode;
        }

        public frmRawMaterialCalc(Callback callback, bool IsAllSyrie, bool officeEnglish, int idEnterprise, int idStock, int MetodOcenki, bool allowChoose)
            : base(allowChoose)
        {
            if (officeEnglish)
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            
            if (callback != null)
            {
                this._callback = callback;
            }
            this.idEnterprise = idEnterprise;
            this.idStock = idStock;
            this.MetodOcenki = MetodOcenki;
            this.IsAllSyrie = IsAllSyrie;
            this.docType = 0;
        }

        public frmRawMaterialCalc(Callback2 callback2, bool IsAllSyrie, bool officeEnglish, int idEnterprise, int idStock, int MetodOcenki, bool allowChoose)
            : base(allowChoose)
        {
            if (officeEnglish)
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            
            if (callback2 != null)
            {
                this._callback2 = callback2;
            }
            this.idEnterprise = idEnterprise;
            this.idStock = idStock;
            this.MetodOcenki = MetodOcenki;
            this.IsAllSyrie = IsAllSyrie;
            this.docType = 0;
        }

        protected override ChangeSyrie returnChangeSyrie(dsSyrie dsSyrie, DataRowView drv, bool bAddNew, bool bThirdLevel, bool isNew)
        {
            // The price-fix argument is always false here.
            return new ChangeSyrie(dsSyrie, drv,  bAddNew, bThirdLevel, false, isNew);
        }

        /// <summary>
        /// Configures the grid from the XML settings, then fills SprTovar with a query filtered by
        /// a generated WHERE fragment.
        /// </summary>
        protected override void setRawMaterialSettings()
        {
            string groupsCommandExecute = "";
            string strItemsGroup1 = "";
            string strItemsGroup2 = "";

            this.AppSettings = new XMLini("Calculation.xml");

            XMLini xmlRawMaterialsReflection = new XMLini("RawMaterialsReflection.xml");

            string strSection = "ID_" + this.idEnterprise.ToString();
            // This local is separate from the manualMode field that is tested further down.
            bool manualMode = false;
            
            // Editing is allowed only when the ManualNamePredpr entry is read and is true. A
            // missing entry or a false value makes the grid read-only.
            if (AppSettings.ReadBoolean("Settings", "ManualNamePredpr", out manualMode, false))
            {
                if (manualMode) this.grid.AllowEdit = InheritableBoolean.True;
                else this.grid.AllowEdit = InheritableBoolean.False;
            }
            else this.grid.AllowEdit = InheritableBoolean.False;

            bool bChangeRawMaterialVisible;

            // The stored flag is inverted, so Sertif = true in the enterprise's ID_ section hides
            // the column. A missing entry leaves the column unchanged.
            if (xmlRawMaterialsReflection.ReadBoolean(strSection, "Sertif", out bChangeRawMaterialVisible))
                this.grid.RootTable.Columns["Sertif"].Visible = !bChangeRawMaterialVisible;

            if (xmlRawMaterialsReflection.ReadBoolean(strSection, "VlajnJirn", out bChangeRawMaterialVisible))
                this.grid.RootTable.Columns["VlajnJirn"].Visible = !bChangeRawMaterialVisible;

            ArrayList array = IXTEREN.WareHouse.Common._support.GetGroups("Syrie.xml");

            // With enterprise 5 and groups 3 and 7, the result is " WHERE  syr.IdEnterprise = 5
            // AND (st.KodGr = 3 OR st.KodGr = 7)".
            groupsCommandExecute = " WHERE  ";
            strItemsGroup2 = " syr.IdEnterprise = " + Convert.ToString(this.idEnterprise);

            if (array.Count != 0)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    strItemsGroup1 += (i == 0 ? "" : " OR ") + "st.KodGr = " + Convert.ToInt32(array[i]);
                }

                // The OR chain is parenthesized so the enterprise condition applies to every
                // group.
                groupsCommandExecute += strItemsGroup2 + " AND (" + strItemsGroup1 + ")";
            }
            else
            {
                // With no groups configured, only the enterprise condition filters rows.
                groupsCommandExecute += strItemsGroup2;
            }   

            // The stock filter is kept unless both IsAllSyrie and the manualMode field are true.
            if (!IsAllSyrie || !this.manualMode)
            {
                this.daTovar.SelectCommand.Parameters["@KodSkl"].Value = this.idStock;
            }
            else
            {
                // -1 is passed as @KodSkl in place of a stock code. The Remains column is hidden
                // here, since IsAllSyrie is true on this branch.
                this.daTovar.SelectCommand.Parameters["@KodSkl"].Value = -1;
                grid.RootTable.Columns["Remains"].Visible = !IsAllSyrie;
            }

            // When reverseMetodOcenki is set, the configured valuation method is replaced by 4.
            if (reverseMetodOcenki) daTovar.SelectCommand.Parameters["@IdMetodOcenki"].Value = 4;
            else daTovar.SelectCommand.Parameters["@IdMetodOcenki"].Value = this.MetodOcenki;

            // Here @Groups carries the full WHERE fragment, not a comma list as in the document
            // form.
            daTovar.SelectCommand.Parameters["@Groups"].Value = groupsCommandExecute;
            daTovar.SelectCommand.Parameters["@Oper"].Value = -100;
            daTovar.SelectCommand.Parameters["@DateDoc"].Value = DateTime.Now.Date;

            this.daTovar.Fill(this.dsSyrie.SprTovar);

            // Later inserts and updates through daTovar carry this enterprise's id.
            this.daTovar.UpdateCommand.Parameters["@IdEnterprise"].Value = idEnterprise;
            this.daTovar.InsertCommand.Parameters["@IdEnterprise"].Value = idEnterprise;
        }
    }
}
