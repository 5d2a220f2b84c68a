// Typed DataSet dsReestrRozn: the retail-price registers of ReestrRoznCen (registers of the period, the lines of the current register, the register figures of the planned costings).
namespace Calculation {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsReestrRozn : global::System.Data.DataSet {
        
        private tbReestrCenRozCaptionDataTable tabletbReestrCenRozCaption;
        private tbReestrCenRozStringDataTable tabletbReestrCenRozString;
        private tbDataRaschDataTable tabletbDataRasch;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsReestrRozn() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbReestrCenRozCaptionDataTable tbReestrCenRozCaption {
            get {
                return this.tabletbReestrCenRozCaption;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbReestrCenRozStringDataTable tbReestrCenRozString {
            get {
                return this.tabletbReestrCenRozString;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbDataRaschDataTable tbDataRasch {
            get {
                return this.tabletbDataRasch;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            dsReestrRozn cln = ((dsReestrRozn)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tabletbReestrCenRozCaption = ((tbReestrCenRozCaptionDataTable)(base.Tables["tbReestrCenRozCaption"]));
            if ((this.tabletbReestrCenRozCaption != null)) {
                this.tabletbReestrCenRozCaption.InitVars();
            }
            this.tabletbReestrCenRozString = ((tbReestrCenRozStringDataTable)(base.Tables["tbReestrCenRozString"]));
            if ((this.tabletbReestrCenRozString != null)) {
                this.tabletbReestrCenRozString.InitVars();
            }
            this.tabletbDataRasch = ((tbDataRaschDataTable)(base.Tables["tbDataRasch"]));
            if ((this.tabletbDataRasch != null)) {
                this.tabletbDataRasch.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsReestrRozn";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.tabletbReestrCenRozCaption = new tbReestrCenRozCaptionDataTable();
            base.Tables.Add(this.tabletbReestrCenRozCaption);
            this.tabletbReestrCenRozString = new tbReestrCenRozStringDataTable();
            base.Tables.Add(this.tabletbReestrCenRozString);
            this.tabletbDataRasch = new tbDataRaschDataTable();
            base.Tables.Add(this.tabletbDataRasch);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbReestrCenRozCaptionDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdReestrCenRoz;
            private global::System.Data.DataColumn columnIdEnterprise;
            private global::System.Data.DataColumn columnNumReestr;
            private global::System.Data.DataColumn columnDateReestr;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbReestrCenRozCaptionDataTable() {
                this.TableName = "tbReestrCenRozCaption";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbReestrCenRozCaptionRow AddtbReestrCenRozCaptionRow(int IdEnterprise, int NumReestr, global::System.DateTime DateReestr) {
                tbReestrCenRozCaptionRow rowtbReestrCenRozCaptionRow = ((tbReestrCenRozCaptionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        IdEnterprise,
                        NumReestr,
                        DateReestr};
                rowtbReestrCenRozCaptionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbReestrCenRozCaptionRow);
                return rowtbReestrCenRozCaptionRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbReestrCenRozCaptionDataTable cln = ((tbReestrCenRozCaptionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdReestrCenRoz = base.Columns["IdReestrCenRoz"];
                this.columnIdEnterprise = base.Columns["IdEnterprise"];
                this.columnNumReestr = base.Columns["NumReestr"];
                this.columnDateReestr = base.Columns["DateReestr"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdReestrCenRoz = new global::System.Data.DataColumn("IdReestrCenRoz", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdReestrCenRoz);
                this.columnIdEnterprise = new global::System.Data.DataColumn("IdEnterprise", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdEnterprise);
                this.columnNumReestr = new global::System.Data.DataColumn("NumReestr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumReestr);
                this.columnDateReestr = new global::System.Data.DataColumn("DateReestr", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateReestr);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdReestrCenRoz}, true));
                this.columnIdReestrCenRoz.AutoIncrement = true;
                this.columnIdReestrCenRoz.AutoIncrementSeed = -1;
                this.columnIdReestrCenRoz.AutoIncrementStep = -1;
                this.columnIdReestrCenRoz.AllowDBNull = false;
                this.columnIdReestrCenRoz.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbReestrCenRozCaptionRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbReestrCenRozCaptionRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbReestrCenRozStringDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdReestrCenRozStr;
            private global::System.Data.DataColumn columnIdReestrCenRoz;
            private global::System.Data.DataColumn columnFasov;
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnIdRaschPlanCalc;
            private global::System.Data.DataColumn columnDatePlanCalc;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbReestrCenRozStringDataTable() {
                this.TableName = "tbReestrCenRozString";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn PNTColumn {
                get {
                    return this.columnPNT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbReestrCenRozStringRow this[int index] {
                get {
                    return ((tbReestrCenRozStringRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbReestrCenRozStringDataTable cln = ((tbReestrCenRozStringDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdReestrCenRozStr = base.Columns["IdReestrCenRozStr"];
                this.columnIdReestrCenRoz = base.Columns["IdReestrCenRoz"];
                this.columnFasov = base.Columns["Fasov"];
                this.columnPNT = base.Columns["PNT"];
                this.columnNameT = base.Columns["NameT"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnIdRaschPlanCalc = base.Columns["IdRaschPlanCalc"];
                this.columnDatePlanCalc = base.Columns["DatePlanCalc"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdReestrCenRozStr = new global::System.Data.DataColumn("IdReestrCenRozStr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdReestrCenRozStr);
                this.columnIdReestrCenRoz = new global::System.Data.DataColumn("IdReestrCenRoz", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdReestrCenRoz);
                this.columnFasov = new global::System.Data.DataColumn("Fasov", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFasov);
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnIdRaschPlanCalc = new global::System.Data.DataColumn("IdRaschPlanCalc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdRaschPlanCalc);
                this.columnDatePlanCalc = new global::System.Data.DataColumn("DatePlanCalc", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDatePlanCalc);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdReestrCenRozStr}, true));
                this.columnIdReestrCenRozStr.AutoIncrement = true;
                this.columnIdReestrCenRozStr.AutoIncrementSeed = -1;
                this.columnIdReestrCenRozStr.AutoIncrementStep = -1;
                this.columnIdReestrCenRozStr.AllowDBNull = false;
                this.columnIdReestrCenRozStr.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbReestrCenRozStringRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbReestrCenRozStringRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbDataRaschDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdRaschPlanCalc;
            private global::System.Data.DataColumn columnIdStatPlan;
            private global::System.Data.DataColumn columnNameStatPlan;
            private global::System.Data.DataColumn columnResult;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbDataRaschDataTable() {
                this.TableName = "tbDataRasch";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbDataRaschDataTable cln = ((tbDataRaschDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdRaschPlanCalc = base.Columns["IdRaschPlanCalc"];
                this.columnIdStatPlan = base.Columns["IdStatPlan"];
                this.columnNameStatPlan = base.Columns["NameStatPlan"];
                this.columnResult = base.Columns["Result"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdRaschPlanCalc = new global::System.Data.DataColumn("IdRaschPlanCalc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdRaschPlanCalc);
                this.columnIdStatPlan = new global::System.Data.DataColumn("IdStatPlan", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdStatPlan);
                this.columnNameStatPlan = new global::System.Data.DataColumn("NameStatPlan", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameStatPlan);
                this.columnResult = new global::System.Data.DataColumn("Result", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResult);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbDataRaschRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbDataRaschRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbReestrCenRozCaptionRow : global::System.Data.DataRow {
            
            private tbReestrCenRozCaptionDataTable tabletbReestrCenRozCaption;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbReestrCenRozCaptionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbReestrCenRozCaption = ((tbReestrCenRozCaptionDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbReestrCenRozStringRow : global::System.Data.DataRow {
            
            private tbReestrCenRozStringDataTable tabletbReestrCenRozString;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbReestrCenRozStringRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbReestrCenRozString = ((tbReestrCenRozStringDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PNT {
                get {
                    try {
                        return ((string)(this[this.tabletbReestrCenRozString.PNTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PNT\' in table \'tbReestrCenRozString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbReestrCenRozString.PNTColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbDataRaschRow : global::System.Data.DataRow {
            
            private tbDataRaschDataTable tabletbDataRasch;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbDataRaschRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbDataRasch = ((tbDataRaschDataTable)(this.Table));
            }
        }
    }
}
