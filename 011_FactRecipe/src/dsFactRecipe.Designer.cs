// Typed DataSet dsFactRecipe: the production recipes of FactRecipeForm (headers, lines of the current header with price and remains, raw-material attributes).
namespace FactRecipe {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsFactRecipe : global::System.Data.DataSet {
        
        private tbFactRecCaptionDataTable tabletbFactRecCaption;
        private tbFactRecStringDataTable tabletbFactRecString;
        private SprPriznSyriaDataTable tableSprPriznSyria;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsFactRecipe() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbFactRecCaptionDataTable tbFactRecCaption {
            get {
                return this.tabletbFactRecCaption;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbFactRecStringDataTable tbFactRecString {
            get {
                return this.tabletbFactRecString;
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
            dsFactRecipe cln = ((dsFactRecipe)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tabletbFactRecCaption = ((tbFactRecCaptionDataTable)(base.Tables["tbFactRecCaption"]));
            this.tabletbFactRecString = ((tbFactRecStringDataTable)(base.Tables["tbFactRecString"]));
            this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(base.Tables["SprPriznSyria"]));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsFactRecipe";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletbFactRecCaption = new tbFactRecCaptionDataTable();
            base.Tables.Add(this.tabletbFactRecCaption);
            this.tabletbFactRecString = new tbFactRecStringDataTable();
            base.Tables.Add(this.tabletbFactRecString);
            this.tableSprPriznSyria = new SprPriznSyriaDataTable();
            base.Tables.Add(this.tableSprPriznSyria);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbFactRecCaptionDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdFactRec;
            private global::System.Data.DataColumn columnIdNormRec;
            private global::System.Data.DataColumn columnDateDoc;
            private global::System.Data.DataColumn columnVyhod;
            private global::System.Data.DataColumn columnNumDoc;
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnFasov;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnSertif;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnNameSort;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFactRecCaptionDataTable() {
                this.TableName = "tbFactRecCaption";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFactRecCaptionRow AddtbFactRecCaptionRow(int IdNormRec, global::System.DateTime DateDoc, double Vyhod, int NumDoc, int PNT, double Fasov, string NameT, string Sertif, string EdIz, string NameSort) {
                tbFactRecCaptionRow rowtbFactRecCaptionRow = ((tbFactRecCaptionRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        IdNormRec,
                        DateDoc,
                        Vyhod,
                        NumDoc,
                        PNT,
                        Fasov,
                        NameT,
                        Sertif,
                        EdIz,
                        NameSort};
                rowtbFactRecCaptionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbFactRecCaptionRow);
                return rowtbFactRecCaptionRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbFactRecCaptionDataTable cln = ((tbFactRecCaptionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdFactRec = base.Columns["IdFactRec"];
                this.columnIdNormRec = base.Columns["IdNormRec"];
                this.columnDateDoc = base.Columns["DateDoc"];
                this.columnVyhod = base.Columns["Vyhod"];
                this.columnNumDoc = base.Columns["NumDoc"];
                this.columnPNT = base.Columns["PNT"];
                this.columnFasov = base.Columns["Fasov"];
                this.columnNameT = base.Columns["NameT"];
                this.columnSertif = base.Columns["Sertif"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnNameSort = base.Columns["NameSort"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdFactRec = new global::System.Data.DataColumn("IdFactRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdFactRec);
                this.columnIdNormRec = new global::System.Data.DataColumn("IdNormRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdNormRec);
                this.columnDateDoc = new global::System.Data.DataColumn("DateDoc", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateDoc);
                this.columnVyhod = new global::System.Data.DataColumn("Vyhod", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVyhod);
                this.columnNumDoc = new global::System.Data.DataColumn("NumDoc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumDoc);
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnFasov = new global::System.Data.DataColumn("Fasov", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFasov);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnSertif = new global::System.Data.DataColumn("Sertif", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSertif);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdFactRec}, true));
                this.columnIdFactRec.AutoIncrement = true;
                this.columnIdFactRec.AutoIncrementSeed = -1;
                this.columnIdFactRec.AutoIncrementStep = -1;
                this.columnIdFactRec.AllowDBNull = false;
                this.columnIdFactRec.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbFactRecCaptionRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbFactRecCaptionRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbFactRecStringDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdFactStr;
            private global::System.Data.DataColumn columnIdFactRec;
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnRash;
            private global::System.Data.DataColumn columnData;
            private global::System.Data.DataColumn columnIdPriznSyria;
            private global::System.Data.DataColumn columnPriznakCalcWater;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnCena;
            private global::System.Data.DataColumn columnOstatok;
            private global::System.Data.DataColumn columnKodGr;
            private global::System.Data.DataColumn columnOrdNumber;
            private global::System.Data.DataColumn columnNameElRec;
            private global::System.Data.DataColumn columnEdIzId;
            private global::System.Data.DataColumn columneielrEdIz;
            private global::System.Data.DataColumn columnElemRecipe;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFactRecStringDataTable() {
                this.TableName = "tbFactRecString";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFactRecStringRow AddtbFactRecStringRow(int IdFactRec, int PNT, double Rash, double Data, short IdPriznSyria, bool PriznakCalcWater, string NameT, string NameSort, string EdIz, double Cena, double Ostatok, byte KodGr, byte OrdNumber, string NameElRec, int EdIzId, string eielrEdIz, int ElemRecipe) {
                tbFactRecStringRow rowtbFactRecStringRow = ((tbFactRecStringRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        IdFactRec,
                        PNT,
                        Rash,
                        Data,
                        IdPriznSyria,
                        PriznakCalcWater,
                        NameT,
                        NameSort,
                        EdIz,
                        Cena,
                        Ostatok,
                        KodGr,
                        OrdNumber,
                        NameElRec,
                        EdIzId,
                        eielrEdIz,
                        ElemRecipe};
                rowtbFactRecStringRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbFactRecStringRow);
                return rowtbFactRecStringRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbFactRecStringDataTable cln = ((tbFactRecStringDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdFactStr = base.Columns["IdFactStr"];
                this.columnIdFactRec = base.Columns["IdFactRec"];
                this.columnPNT = base.Columns["PNT"];
                this.columnRash = base.Columns["Rash"];
                this.columnData = base.Columns["Data"];
                this.columnIdPriznSyria = base.Columns["IdPriznSyria"];
                this.columnPriznakCalcWater = base.Columns["PriznakCalcWater"];
                this.columnNameT = base.Columns["NameT"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnCena = base.Columns["Cena"];
                this.columnOstatok = base.Columns["Ostatok"];
                this.columnKodGr = base.Columns["KodGr"];
                this.columnOrdNumber = base.Columns["OrdNumber"];
                this.columnNameElRec = base.Columns["NameElRec"];
                this.columnEdIzId = base.Columns["EdIzId"];
                this.columneielrEdIz = base.Columns["eielrEdIz"];
                this.columnElemRecipe = base.Columns["ElemRecipe"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdFactStr = new global::System.Data.DataColumn("IdFactStr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdFactStr);
                this.columnIdFactRec = new global::System.Data.DataColumn("IdFactRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdFactRec);
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnRash = new global::System.Data.DataColumn("Rash", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRash);
                this.columnData = new global::System.Data.DataColumn("Data", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnData);
                this.columnIdPriznSyria = new global::System.Data.DataColumn("IdPriznSyria", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdPriznSyria);
                this.columnPriznakCalcWater = new global::System.Data.DataColumn("PriznakCalcWater", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPriznakCalcWater);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnCena = new global::System.Data.DataColumn("Cena", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCena);
                this.columnOstatok = new global::System.Data.DataColumn("Ostatok", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOstatok);
                this.columnKodGr = new global::System.Data.DataColumn("KodGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodGr);
                this.columnOrdNumber = new global::System.Data.DataColumn("OrdNumber", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrdNumber);
                this.columnNameElRec = new global::System.Data.DataColumn("NameElRec", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameElRec);
                this.columnEdIzId = new global::System.Data.DataColumn("EdIzId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIzId);
                this.columneielrEdIz = new global::System.Data.DataColumn("eielrEdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columneielrEdIz);
                this.columnElemRecipe = new global::System.Data.DataColumn("ElemRecipe", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElemRecipe);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdFactStr}, true));
                this.columnIdFactStr.AutoIncrement = true;
                this.columnIdFactStr.AutoIncrementSeed = -1;
                this.columnIdFactStr.AutoIncrementStep = -1;
                this.columnIdFactStr.AllowDBNull = false;
                this.columnIdFactStr.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbFactRecStringRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbFactRecStringRow);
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
        public partial class tbFactRecCaptionRow : global::System.Data.DataRow {
            
            private tbFactRecCaptionDataTable tabletbFactRecCaption;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbFactRecCaptionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbFactRecCaption = ((tbFactRecCaptionDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbFactRecStringRow : global::System.Data.DataRow {
            
            private tbFactRecStringDataTable tabletbFactRecString;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbFactRecStringRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbFactRecString = ((tbFactRecStringDataTable)(this.Table));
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
