namespace Production {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsExport : global::System.Data.DataSet {
        
        private SprTovarDataTable tableSprTovar;
        private tbProdDataTable tabletbProd;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsExport() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SprTovarDataTable SprTovar {
            get {
                return this.tableSprTovar;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbProdDataTable tbProd {
            get {
                return this.tabletbProd;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            dsExport cln = ((dsExport)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tableSprTovar = ((SprTovarDataTable)(base.Tables["SprTovar"]));
            if ((this.tableSprTovar != null)) {
                this.tableSprTovar.InitVars();
            }
            this.tabletbProd = ((tbProdDataTable)(base.Tables["tbProd"]));
            if ((this.tabletbProd != null)) {
                this.tabletbProd.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsExport";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableSprTovar = new SprTovarDataTable();
            base.Tables.Add(this.tableSprTovar);
            this.tabletbProd = new tbProdDataTable();
            base.Tables.Add(this.tabletbProd);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SprTovarDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnKodGr;
            private global::System.Data.DataColumn columnKodPGr;
            private global::System.Data.DataColumn columnKodVid;
            private global::System.Data.DataColumn columnKodR1;
            private global::System.Data.DataColumn columnKodR2;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnEdIzID;
            private global::System.Data.DataColumn columnIdSort;
            private global::System.Data.DataColumn columnCenO;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnNamePriznNac;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SprTovarDataTable() {
                this.TableName = "SprTovar";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SprTovarDataTable cln = ((SprTovarDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPNT = base.Columns["PNT"];
                this.columnKodGr = base.Columns["KodGr"];
                this.columnKodPGr = base.Columns["KodPGr"];
                this.columnKodVid = base.Columns["KodVid"];
                this.columnKodR1 = base.Columns["KodR1"];
                this.columnKodR2 = base.Columns["KodR2"];
                this.columnNameT = base.Columns["NameT"];
                this.columnEdIzID = base.Columns["EdIzID"];
                this.columnIdSort = base.Columns["IdSort"];
                this.columnCenO = base.Columns["CenO"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnNamePriznNac = base.Columns["NamePriznNac"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnKodGr = new global::System.Data.DataColumn("KodGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodGr);
                this.columnKodPGr = new global::System.Data.DataColumn("KodPGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodPGr);
                this.columnKodVid = new global::System.Data.DataColumn("KodVid", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodVid);
                this.columnKodR1 = new global::System.Data.DataColumn("KodR1", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodR1);
                this.columnKodR2 = new global::System.Data.DataColumn("KodR2", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodR2);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnEdIzID = new global::System.Data.DataColumn("EdIzID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIzID);
                this.columnIdSort = new global::System.Data.DataColumn("IdSort", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdSort);
                this.columnCenO = new global::System.Data.DataColumn("CenO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenO);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnNamePriznNac = new global::System.Data.DataColumn("NamePriznNac", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznNac);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbProdDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnKodGr;
            private global::System.Data.DataColumn columnKodPGr;
            private global::System.Data.DataColumn columnKodVid;
            private global::System.Data.DataColumn columnKodR1;
            private global::System.Data.DataColumn columnKodR2;
            private global::System.Data.DataColumn columnIdEnterprise;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnCenO;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnNamePriznNac;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProdDataTable() {
                this.TableName = "tbProd";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProdRow AddtbProdRow(int PNT, byte KodGr, byte KodPGr, byte KodVid, byte KodR1, byte KodR2, int IdEnterprise, string NameT, decimal CenO, string EdIz, string NameSort, string NamePriznNac) {
                tbProdRow rowtbProdRow = ((tbProdRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                    PNT,
                    KodGr,
                    KodPGr,
                    KodVid,
                    KodR1,
                    KodR2,
                    IdEnterprise,
                    NameT,
                    CenO,
                    EdIz,
                    NameSort,
                    NamePriznNac};
                rowtbProdRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbProdRow);
                return rowtbProdRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbProdDataTable cln = ((tbProdDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPNT = base.Columns["PNT"];
                this.columnKodGr = base.Columns["KodGr"];
                this.columnKodPGr = base.Columns["KodPGr"];
                this.columnKodVid = base.Columns["KodVid"];
                this.columnKodR1 = base.Columns["KodR1"];
                this.columnKodR2 = base.Columns["KodR2"];
                this.columnIdEnterprise = base.Columns["IdEnterprise"];
                this.columnNameT = base.Columns["NameT"];
                this.columnCenO = base.Columns["CenO"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnNamePriznNac = base.Columns["NamePriznNac"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnKodGr = new global::System.Data.DataColumn("KodGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodGr);
                this.columnKodPGr = new global::System.Data.DataColumn("KodPGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodPGr);
                this.columnKodVid = new global::System.Data.DataColumn("KodVid", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodVid);
                this.columnKodR1 = new global::System.Data.DataColumn("KodR1", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodR1);
                this.columnKodR2 = new global::System.Data.DataColumn("KodR2", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodR2);
                this.columnIdEnterprise = new global::System.Data.DataColumn("IdEnterprise", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdEnterprise);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnCenO = new global::System.Data.DataColumn("CenO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenO);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnNamePriznNac = new global::System.Data.DataColumn("NamePriznNac", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznNac);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbProdRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbProdRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbProdRow : global::System.Data.DataRow {
            
            private tbProdDataTable tabletbProd;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbProdRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbProd = ((tbProdDataTable)(this.Table));
            }
        }
        
    }
}
