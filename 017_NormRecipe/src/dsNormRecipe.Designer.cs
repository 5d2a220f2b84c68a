// Typed DataSet dsNormRecipe: the normative recipes of NormRecipeForm (headers, raw-material lines of the current header, raw-material attributes).
namespace NormRecipe {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsNormRecipe : global::System.Data.DataSet {
        
        private tbNormRecCaptionDataTable tabletbNormRecCaption;
        private tbNormRecStringDataTable tabletbNormRecString;
        private SprPriznSyriaDataTable tableSprPriznSyria;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsNormRecipe() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbNormRecCaptionDataTable tbNormRecCaption {
            get {
                return this.tabletbNormRecCaption;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbNormRecStringDataTable tbNormRecString {
            get {
                return this.tabletbNormRecString;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SprPriznSyriaDataTable SprPriznSyria {
            get {
                return this.tableSprPriznSyria;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            dsNormRecipe cln = ((dsNormRecipe)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tabletbNormRecCaption = ((tbNormRecCaptionDataTable)(base.Tables["tbNormRecCaption"]));
            this.tabletbNormRecString = ((tbNormRecStringDataTable)(base.Tables["tbNormRecString"]));
            this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(base.Tables["SprPriznSyria"]));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsNormRecipe";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletbNormRecCaption = new tbNormRecCaptionDataTable();
            base.Tables.Add(this.tabletbNormRecCaption);
            this.tabletbNormRecString = new tbNormRecStringDataTable();
            base.Tables.Add(this.tabletbNormRecString);
            this.tableSprPriznSyria = new SprPriznSyriaDataTable();
            base.Tables.Add(this.tableSprPriznSyria);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbNormRecCaptionDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdNormRec;
            private global::System.Data.DataColumn columnIdEnterprise;
            private global::System.Data.DataColumn columnNumDoc;
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnDateDoc;
            private global::System.Data.DataColumn columnNormVyhoda;
            private global::System.Data.DataColumn columnIdEdRasch;
            private global::System.Data.DataColumn columnFasov;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnNameSort;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbNormRecCaptionDataTable() {
                this.TableName = "tbNormRecCaption";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbNormRecCaptionRow AddtbNormRecCaptionRow(int IdEnterprise, int NumDoc, int PNT, global::System.DateTime DateDoc, double NormVyhoda, int IdEdRasch, double Fasov, string NameT, string EdIz, string NameSort) {
                tbNormRecCaptionRow rowtbNormRecCaptionRow = ((tbNormRecCaptionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        IdEnterprise,
                        NumDoc,
                        PNT,
                        DateDoc,
                        NormVyhoda,
                        IdEdRasch,
                        Fasov,
                        NameT,
                        EdIz,
                        NameSort};
                rowtbNormRecCaptionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbNormRecCaptionRow);
                return rowtbNormRecCaptionRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbNormRecCaptionDataTable cln = ((tbNormRecCaptionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdNormRec = base.Columns["IdNormRec"];
                this.columnIdEnterprise = base.Columns["IdEnterprise"];
                this.columnNumDoc = base.Columns["NumDoc"];
                this.columnPNT = base.Columns["PNT"];
                this.columnDateDoc = base.Columns["DateDoc"];
                this.columnNormVyhoda = base.Columns["NormVyhoda"];
                this.columnIdEdRasch = base.Columns["IdEdRasch"];
                this.columnFasov = base.Columns["Fasov"];
                this.columnNameT = base.Columns["NameT"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnNameSort = base.Columns["NameSort"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdNormRec = new global::System.Data.DataColumn("IdNormRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdNormRec);
                this.columnIdEnterprise = new global::System.Data.DataColumn("IdEnterprise", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdEnterprise);
                this.columnNumDoc = new global::System.Data.DataColumn("NumDoc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumDoc);
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnDateDoc = new global::System.Data.DataColumn("DateDoc", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateDoc);
                this.columnNormVyhoda = new global::System.Data.DataColumn("NormVyhoda", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNormVyhoda);
                this.columnIdEdRasch = new global::System.Data.DataColumn("IdEdRasch", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdEdRasch);
                this.columnFasov = new global::System.Data.DataColumn("Fasov", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFasov);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdNormRec}, true));
                this.columnIdNormRec.AutoIncrement = true;
                this.columnIdNormRec.AutoIncrementSeed = -1;
                this.columnIdNormRec.AutoIncrementStep = -1;
                this.columnIdNormRec.AllowDBNull = false;
                this.columnIdNormRec.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbNormRecCaptionRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbNormRecCaptionRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbNormRecStringDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdNormStr;
            private global::System.Data.DataColumn columnIdNormRec;
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnNormRash;
            private global::System.Data.DataColumn columnIdPriznSyria;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnOrdNumber;
            private global::System.Data.DataColumn columnJirn;
            private global::System.Data.DataColumn columnVlajn;
            private global::System.Data.DataColumn columnKodGr;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbNormRecStringDataTable() {
                this.TableName = "tbNormRecString";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbNormRecStringRow AddtbNormRecStringRow(int IdNormRec, int PNT, double NormRash, short IdPriznSyria, string NameT, string EdIz, string NameSort, byte OrdNumber, decimal Jirn, decimal Vlajn, byte KodGr) {
                tbNormRecStringRow rowtbNormRecStringRow = ((tbNormRecStringRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        IdNormRec,
                        PNT,
                        NormRash,
                        IdPriznSyria,
                        NameT,
                        EdIz,
                        NameSort,
                        OrdNumber,
                        Jirn,
                        Vlajn,
                        KodGr};
                rowtbNormRecStringRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbNormRecStringRow);
                return rowtbNormRecStringRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbNormRecStringDataTable cln = ((tbNormRecStringDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdNormStr = base.Columns["IdNormStr"];
                this.columnIdNormRec = base.Columns["IdNormRec"];
                this.columnPNT = base.Columns["PNT"];
                this.columnNormRash = base.Columns["NormRash"];
                this.columnIdPriznSyria = base.Columns["IdPriznSyria"];
                this.columnNameT = base.Columns["NameT"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnOrdNumber = base.Columns["OrdNumber"];
                this.columnJirn = base.Columns["Jirn"];
                this.columnVlajn = base.Columns["Vlajn"];
                this.columnKodGr = base.Columns["KodGr"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdNormStr = new global::System.Data.DataColumn("IdNormStr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdNormStr);
                this.columnIdNormRec = new global::System.Data.DataColumn("IdNormRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdNormRec);
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnNormRash = new global::System.Data.DataColumn("NormRash", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNormRash);
                this.columnIdPriznSyria = new global::System.Data.DataColumn("IdPriznSyria", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdPriznSyria);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnOrdNumber = new global::System.Data.DataColumn("OrdNumber", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrdNumber);
                this.columnJirn = new global::System.Data.DataColumn("Jirn", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJirn);
                this.columnVlajn = new global::System.Data.DataColumn("Vlajn", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVlajn);
                this.columnKodGr = new global::System.Data.DataColumn("KodGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodGr);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdNormStr}, true));
                this.columnIdNormStr.AutoIncrement = true;
                this.columnIdNormStr.AutoIncrementSeed = -1;
                this.columnIdNormStr.AutoIncrementStep = -1;
                this.columnIdNormStr.AllowDBNull = false;
                this.columnIdNormStr.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbNormRecStringRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbNormRecStringRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SprPriznSyriaDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIDPriznSyria;
            private global::System.Data.DataColumn columnNamePriznSyria;
            private global::System.Data.DataColumn columnOrdNumber;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SprPriznSyriaDataTable() {
                this.TableName = "SprPriznSyria";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SprPriznSyriaDataTable cln = ((SprPriznSyriaDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIDPriznSyria = base.Columns["IDPriznSyria"];
                this.columnNamePriznSyria = base.Columns["NamePriznSyria"];
                this.columnOrdNumber = base.Columns["OrdNumber"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIDPriznSyria = new global::System.Data.DataColumn("IDPriznSyria", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDPriznSyria);
                this.columnNamePriznSyria = new global::System.Data.DataColumn("NamePriznSyria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznSyria);
                this.columnOrdNumber = new global::System.Data.DataColumn("OrdNumber", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrdNumber);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SprPriznSyriaRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SprPriznSyriaRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbNormRecCaptionRow : global::System.Data.DataRow {
            
            private tbNormRecCaptionDataTable tabletbNormRecCaption;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbNormRecCaptionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbNormRecCaption = ((tbNormRecCaptionDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbNormRecStringRow : global::System.Data.DataRow {
            
            private tbNormRecStringDataTable tabletbNormRecString;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbNormRecStringRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbNormRecString = ((tbNormRecStringDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SprPriznSyriaRow : global::System.Data.DataRow {
            
            private SprPriznSyriaDataTable tableSprPriznSyria;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SprPriznSyriaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(this.Table));
            }
        }
    }
}
