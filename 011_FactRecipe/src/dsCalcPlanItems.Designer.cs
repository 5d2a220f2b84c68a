// Typed DataSet dsCalcPlanItems: the planned costings of CalcPlanItemsForm (the costings of the period, the lines of the current costing's recipe with prices); DataPlanCalcForm prints from it.
namespace FactRecipe {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsCalcPlanItems : global::System.Data.DataSet {
        
        private tbRaschPlanCalcDataTable tabletbRaschPlanCalc;
        private tbFactRecStringDataTable tabletbFactRecString;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsCalcPlanItems() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbRaschPlanCalcDataTable tbRaschPlanCalc {
            get {
                return this.tabletbRaschPlanCalc;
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
        public override global::System.Data.DataSet Clone() {
            dsCalcPlanItems cln = ((dsCalcPlanItems)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tabletbRaschPlanCalc = ((tbRaschPlanCalcDataTable)(base.Tables["tbRaschPlanCalc"]));
            if ((this.tabletbRaschPlanCalc != null)) {
                this.tabletbRaschPlanCalc.InitVars();
            }
            this.tabletbFactRecString = ((tbFactRecStringDataTable)(base.Tables["tbFactRecString"]));
            if ((this.tabletbFactRecString != null)) {
                this.tabletbFactRecString.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsCalcPlanItems";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletbRaschPlanCalc = new tbRaschPlanCalcDataTable();
            base.Tables.Add(this.tabletbRaschPlanCalc);
            this.tabletbFactRecString = new tbFactRecStringDataTable();
            base.Tables.Add(this.tabletbFactRecString);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbRaschPlanCalcDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdRaschPlanCalc;
            private global::System.Data.DataColumn columnIdFactRec;
            private global::System.Data.DataColumn columnDatePlanCalc;
            private global::System.Data.DataColumn columnOS;
            private global::System.Data.DataColumn columnDS;
            private global::System.Data.DataColumn columnOSF;
            private global::System.Data.DataColumn columnDSF;
            private global::System.Data.DataColumn columnGP;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnNDS;
            private global::System.Data.DataColumn columnSertif;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnVyhod;
            private global::System.Data.DataColumn columnFasov;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbRaschPlanCalcDataTable() {
                this.TableName = "tbRaschPlanCalc";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbRaschPlanCalcRow AddtbRaschPlanCalcRow(int IdFactRec, global::System.DateTime DatePlanCalc, double OS, double DS, double OSF, double DSF, double GP, string NameT, decimal NDS, string Sertif, string NameSort, string EdIz, double Vyhod, double Fasov) {
                tbRaschPlanCalcRow rowtbRaschPlanCalcRow = ((tbRaschPlanCalcRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        IdFactRec,
                        DatePlanCalc,
                        OS,
                        DS,
                        OSF,
                        DSF,
                        GP,
                        NameT,
                        NDS,
                        Sertif,
                        NameSort,
                        EdIz,
                        Vyhod,
                        Fasov};
                rowtbRaschPlanCalcRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbRaschPlanCalcRow);
                return rowtbRaschPlanCalcRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbRaschPlanCalcDataTable cln = ((tbRaschPlanCalcDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdRaschPlanCalc = base.Columns["IdRaschPlanCalc"];
                this.columnIdFactRec = base.Columns["IdFactRec"];
                this.columnDatePlanCalc = base.Columns["DatePlanCalc"];
                this.columnOS = base.Columns["OS"];
                this.columnDS = base.Columns["DS"];
                this.columnOSF = base.Columns["OSF"];
                this.columnDSF = base.Columns["DSF"];
                this.columnGP = base.Columns["GP"];
                this.columnNameT = base.Columns["NameT"];
                this.columnNDS = base.Columns["NDS"];
                this.columnSertif = base.Columns["Sertif"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnVyhod = base.Columns["Vyhod"];
                this.columnFasov = base.Columns["Fasov"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdRaschPlanCalc = new global::System.Data.DataColumn("IdRaschPlanCalc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdRaschPlanCalc);
                this.columnIdFactRec = new global::System.Data.DataColumn("IdFactRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdFactRec);
                this.columnDatePlanCalc = new global::System.Data.DataColumn("DatePlanCalc", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDatePlanCalc);
                this.columnOS = new global::System.Data.DataColumn("OS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOS);
                this.columnDS = new global::System.Data.DataColumn("DS", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDS);
                this.columnOSF = new global::System.Data.DataColumn("OSF", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOSF);
                this.columnDSF = new global::System.Data.DataColumn("DSF", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSF);
                this.columnGP = new global::System.Data.DataColumn("GP", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGP);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnNDS = new global::System.Data.DataColumn("NDS", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNDS);
                this.columnSertif = new global::System.Data.DataColumn("Sertif", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSertif);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnVyhod = new global::System.Data.DataColumn("Vyhod", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVyhod);
                this.columnFasov = new global::System.Data.DataColumn("Fasov", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFasov);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdRaschPlanCalc}, true));
                this.columnIdRaschPlanCalc.AutoIncrement = true;
                this.columnIdRaschPlanCalc.AutoIncrementSeed = -1;
                this.columnIdRaschPlanCalc.AutoIncrementStep = -1;
                this.columnIdRaschPlanCalc.AllowDBNull = false;
                this.columnIdRaschPlanCalc.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbRaschPlanCalcRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbRaschPlanCalcRow);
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
            private global::System.Data.DataColumn columnCena;
            private global::System.Data.DataColumn columnPrice;
            private global::System.Data.DataColumn columnPriznakCalcWater;
            private global::System.Data.DataColumn columnIdPriznSyria;
            private global::System.Data.DataColumn columnNamePriznSyria;
            private global::System.Data.DataColumn columnOrdNumber;
            private global::System.Data.DataColumn columnElemRecipe;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnNameElRec;
            private global::System.Data.DataColumn columneielrEdIz;
            private global::System.Data.DataColumn columnSumm;
            private global::System.Data.DataColumn columnSUchVyh;
            private global::System.Data.DataColumn columnRashSUchVyh;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFactRecStringDataTable() {
                this.TableName = "tbFactRecString";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn RashColumn {
                get {
                    return this.columnRash;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn CenaColumn {
                get {
                    return this.columnCena;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn PriceColumn {
                get {
                    return this.columnPrice;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn PriznakCalcWaterColumn {
                get {
                    return this.columnPriznakCalcWater;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn NamePriznSyriaColumn {
                get {
                    return this.columnNamePriznSyria;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn NameTColumn {
                get {
                    return this.columnNameT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn NameSortColumn {
                get {
                    return this.columnNameSort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn SummColumn {
                get {
                    return this.columnSumm;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn SUchVyhColumn {
                get {
                    return this.columnSUchVyh;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn RashSUchVyhColumn {
                get {
                    return this.columnRashSUchVyh;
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
            public tbFactRecStringRow this[int index] {
                get {
                    return ((tbFactRecStringRow)(this.Rows[index]));
                }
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
                this.columnCena = base.Columns["Cena"];
                this.columnPrice = base.Columns["Price"];
                this.columnPriznakCalcWater = base.Columns["PriznakCalcWater"];
                this.columnIdPriznSyria = base.Columns["IdPriznSyria"];
                this.columnNamePriznSyria = base.Columns["NamePriznSyria"];
                this.columnOrdNumber = base.Columns["OrdNumber"];
                this.columnElemRecipe = base.Columns["ElemRecipe"];
                this.columnNameT = base.Columns["NameT"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnNameElRec = base.Columns["NameElRec"];
                this.columneielrEdIz = base.Columns["eielrEdIz"];
                this.columnSumm = base.Columns["Summ"];
                this.columnSUchVyh = base.Columns["SUchVyh"];
                this.columnRashSUchVyh = base.Columns["RashSUchVyh"];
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
                this.columnCena = new global::System.Data.DataColumn("Cena", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCena);
                this.columnPrice = new global::System.Data.DataColumn("Price", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice);
                this.columnPriznakCalcWater = new global::System.Data.DataColumn("PriznakCalcWater", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPriznakCalcWater);
                this.columnIdPriznSyria = new global::System.Data.DataColumn("IdPriznSyria", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdPriznSyria);
                this.columnNamePriznSyria = new global::System.Data.DataColumn("NamePriznSyria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznSyria);
                this.columnOrdNumber = new global::System.Data.DataColumn("OrdNumber", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrdNumber);
                this.columnElemRecipe = new global::System.Data.DataColumn("ElemRecipe", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnElemRecipe);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnNameElRec = new global::System.Data.DataColumn("NameElRec", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameElRec);
                this.columneielrEdIz = new global::System.Data.DataColumn("eielrEdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columneielrEdIz);
                this.columnSumm = new global::System.Data.DataColumn("Summ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumm);
                this.columnSUchVyh = new global::System.Data.DataColumn("SUchVyh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUchVyh);
                this.columnRashSUchVyh = new global::System.Data.DataColumn("RashSUchVyh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRashSUchVyh);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdFactStr}, true));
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
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbRaschPlanCalcRow : global::System.Data.DataRow {
            
            private tbRaschPlanCalcDataTable tabletbRaschPlanCalc;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbRaschPlanCalcRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbRaschPlanCalc = ((tbRaschPlanCalcDataTable)(this.Table));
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Rash {
                get {
                    try {
                        return ((double)(this[this.tabletbFactRecString.RashColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Rash\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.RashColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Cena {
                get {
                    try {
                        return ((double)(this[this.tabletbFactRecString.CenaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Cena\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.CenaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Price {
                get {
                    try {
                        return ((double)(this[this.tabletbFactRecString.PriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Price\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.PriceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PriznakCalcWater {
                get {
                    try {
                        return ((bool)(this[this.tabletbFactRecString.PriznakCalcWaterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PriznakCalcWater\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.PriznakCalcWaterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NamePriznSyria {
                get {
                    try {
                        return ((string)(this[this.tabletbFactRecString.NamePriznSyriaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NamePriznSyria\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.NamePriznSyriaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameT {
                get {
                    try {
                        return ((string)(this[this.tabletbFactRecString.NameTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameT\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.NameTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameSort {
                get {
                    try {
                        return ((string)(this[this.tabletbFactRecString.NameSortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameSort\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.NameSortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Summ {
                get {
                    try {
                        return ((double)(this[this.tabletbFactRecString.SummColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Summ\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.SummColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SUchVyh {
                get {
                    try {
                        return ((double)(this[this.tabletbFactRecString.SUchVyhColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SUchVyh\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.SUchVyhColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RashSUchVyh {
                get {
                    try {
                        return ((double)(this[this.tabletbFactRecString.RashSUchVyhColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RashSUchVyh\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.RashSUchVyhColumn] = value;
                }
            }
        }
    }
}
