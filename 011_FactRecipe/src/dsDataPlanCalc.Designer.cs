// Typed DataSet dsDataPlanCalc: the item values of one planned costing (DataPlanCalcForm) and the tables its printed form is made from.
namespace FactRecipe {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsDataPlanCalc : global::System.Data.DataSet {
        
        private tbDataPlanCalcDataTable tabletbDataPlanCalc;
        private tbFactRecStringDataTable tabletbFactRecString;
        private tbReportDataDataTable tabletbReportData;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsDataPlanCalc() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbDataPlanCalcDataTable tbDataPlanCalc {
            get {
                return this.tabletbDataPlanCalc;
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
        public tbReportDataDataTable tbReportData {
            get {
                return this.tabletbReportData;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            dsDataPlanCalc cln = ((dsDataPlanCalc)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tabletbDataPlanCalc = ((tbDataPlanCalcDataTable)(base.Tables["tbDataPlanCalc"]));
            if ((this.tabletbDataPlanCalc != null)) {
                this.tabletbDataPlanCalc.InitVars();
            }
            this.tabletbFactRecString = ((tbFactRecStringDataTable)(base.Tables["tbFactRecString"]));
            if ((this.tabletbFactRecString != null)) {
                this.tabletbFactRecString.InitVars();
            }
            this.tabletbReportData = ((tbReportDataDataTable)(base.Tables["tbReportData"]));
            if ((this.tabletbReportData != null)) {
                this.tabletbReportData.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsDataPlanCalc";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.tabletbDataPlanCalc = new tbDataPlanCalcDataTable();
            base.Tables.Add(this.tabletbDataPlanCalc);
            this.tabletbFactRecString = new tbFactRecStringDataTable();
            base.Tables.Add(this.tabletbFactRecString);
            this.tabletbReportData = new tbReportDataDataTable();
            base.Tables.Add(this.tabletbReportData);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbDataPlanCalcDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnData;
            private global::System.Data.DataColumn columnIdFormula;
            private global::System.Data.DataColumn columnIdRaschPlanCalc;
            private global::System.Data.DataColumn columnIdDataPlanCalc;
            private global::System.Data.DataColumn columnFormula;
            private global::System.Data.DataColumn columnNameStatPlan;
            private global::System.Data.DataColumn columnUchInDoc;
            private global::System.Data.DataColumn columnResult;
            private global::System.Data.DataColumn columnIdOkrugl;
            private global::System.Data.DataColumn columnAllowEnter;
            private global::System.Data.DataColumn columnNumbers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbDataPlanCalcDataTable() {
                this.TableName = "tbDataPlanCalc";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn FormulaColumn {
                get {
                    return this.columnFormula;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn NameStatPlanColumn {
                get {
                    return this.columnNameStatPlan;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn UchInDocColumn {
                get {
                    return this.columnUchInDoc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn ResultColumn {
                get {
                    return this.columnResult;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn IdOkruglColumn {
                get {
                    return this.columnIdOkrugl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn AllowEnterColumn {
                get {
                    return this.columnAllowEnter;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn NumbersColumn {
                get {
                    return this.columnNumbers;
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
            public tbDataPlanCalcRow this[int index] {
                get {
                    return ((tbDataPlanCalcRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbDataPlanCalcDataTable cln = ((tbDataPlanCalcDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnData = base.Columns["Data"];
                this.columnIdFormula = base.Columns["IdFormula"];
                this.columnIdRaschPlanCalc = base.Columns["IdRaschPlanCalc"];
                this.columnIdDataPlanCalc = base.Columns["IdDataPlanCalc"];
                this.columnFormula = base.Columns["Formula"];
                this.columnNameStatPlan = base.Columns["NameStatPlan"];
                this.columnUchInDoc = base.Columns["UchInDoc"];
                this.columnResult = base.Columns["Result"];
                this.columnIdOkrugl = base.Columns["IdOkrugl"];
                this.columnAllowEnter = base.Columns["AllowEnter"];
                this.columnNumbers = base.Columns["Numbers"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnData = new global::System.Data.DataColumn("Data", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnData);
                this.columnIdFormula = new global::System.Data.DataColumn("IdFormula", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdFormula);
                this.columnIdRaschPlanCalc = new global::System.Data.DataColumn("IdRaschPlanCalc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdRaschPlanCalc);
                this.columnIdDataPlanCalc = new global::System.Data.DataColumn("IdDataPlanCalc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdDataPlanCalc);
                this.columnFormula = new global::System.Data.DataColumn("Formula", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFormula);
                this.columnNameStatPlan = new global::System.Data.DataColumn("NameStatPlan", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameStatPlan);
                this.columnUchInDoc = new global::System.Data.DataColumn("UchInDoc", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUchInDoc);
                this.columnResult = new global::System.Data.DataColumn("Result", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResult);
                this.columnIdOkrugl = new global::System.Data.DataColumn("IdOkrugl", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdOkrugl);
                this.columnAllowEnter = new global::System.Data.DataColumn("AllowEnter", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllowEnter);
                this.columnNumbers = new global::System.Data.DataColumn("Numbers", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumbers);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdDataPlanCalc}, true));
                this.columnIdDataPlanCalc.AutoIncrement = true;
                this.columnIdDataPlanCalc.AutoIncrementSeed = -1;
                this.columnIdDataPlanCalc.AutoIncrementStep = -1;
                this.columnIdDataPlanCalc.AllowDBNull = false;
                this.columnIdDataPlanCalc.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbDataPlanCalcRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbDataPlanCalcRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbFactRecStringDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnRash;
            private global::System.Data.DataColumn columnNamePriznSyria;
            private global::System.Data.DataColumn columnCena;
            private global::System.Data.DataColumn columnPriznakCalcWater;
            private global::System.Data.DataColumn columnSumm;
            private global::System.Data.DataColumn columnRashSUchVyh;
            private global::System.Data.DataColumn columnPrice;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFactRecStringDataTable() {
                this.TableName = "tbFactRecString";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn NameTColumn {
                get {
                    return this.columnNameT;
                }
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
            internal global::System.Data.DataColumn SummColumn {
                get {
                    return this.columnSumm;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn RashSUchVyhColumn {
                get {
                    return this.columnRashSUchVyh;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn PriceColumn {
                get {
                    return this.columnPrice;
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
                this.columnNameT = base.Columns["NameT"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnRash = base.Columns["Rash"];
                this.columnNamePriznSyria = base.Columns["NamePriznSyria"];
                this.columnCena = base.Columns["Cena"];
                this.columnPriznakCalcWater = base.Columns["PriznakCalcWater"];
                this.columnSumm = base.Columns["Summ"];
                this.columnRashSUchVyh = base.Columns["RashSUchVyh"];
                this.columnPrice = base.Columns["Price"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnRash = new global::System.Data.DataColumn("Rash", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRash);
                this.columnNamePriznSyria = new global::System.Data.DataColumn("NamePriznSyria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznSyria);
                this.columnCena = new global::System.Data.DataColumn("Cena", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCena);
                this.columnPriznakCalcWater = new global::System.Data.DataColumn("PriznakCalcWater", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPriznakCalcWater);
                this.columnSumm = new global::System.Data.DataColumn("Summ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSumm);
                this.columnRashSUchVyh = new global::System.Data.DataColumn("RashSUchVyh", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRashSUchVyh);
                this.columnPrice = new global::System.Data.DataColumn("Price", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrice);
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
        public partial class tbReportDataDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnNumbers;
            private global::System.Data.DataColumn columnNameStatPlan;
            private global::System.Data.DataColumn columnResult;
            private global::System.Data.DataColumn columnPercent;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbReportDataDataTable() {
                this.TableName = "tbReportData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn NumbersColumn {
                get {
                    return this.columnNumbers;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn NameStatPlanColumn {
                get {
                    return this.columnNameStatPlan;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn ResultColumn {
                get {
                    return this.columnResult;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal global::System.Data.DataColumn PercentColumn {
                get {
                    return this.columnPercent;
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
            public tbReportDataRow this[int index] {
                get {
                    return ((tbReportDataRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbReportDataDataTable cln = ((tbReportDataDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnNumbers = base.Columns["Numbers"];
                this.columnNameStatPlan = base.Columns["NameStatPlan"];
                this.columnResult = base.Columns["Result"];
                this.columnPercent = base.Columns["Percent"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnNumbers = new global::System.Data.DataColumn("Numbers", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumbers);
                this.columnNameStatPlan = new global::System.Data.DataColumn("NameStatPlan", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameStatPlan);
                this.columnResult = new global::System.Data.DataColumn("Result", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResult);
                this.columnPercent = new global::System.Data.DataColumn("Percent", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPercent);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbReportDataRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbReportDataRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbDataPlanCalcRow : global::System.Data.DataRow {
            
            private tbDataPlanCalcDataTable tabletbDataPlanCalc;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbDataPlanCalcRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbDataPlanCalc = ((tbDataPlanCalcDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Formula {
                get {
                    if (this.IsNull(this.tabletbDataPlanCalc.FormulaColumn)) {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tabletbDataPlanCalc.FormulaColumn]));
                    }
                }
                set {
                    this[this.tabletbDataPlanCalc.FormulaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameStatPlan {
                get {
                    if (this.IsNull(this.tabletbDataPlanCalc.NameStatPlanColumn)) {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tabletbDataPlanCalc.NameStatPlanColumn]));
                    }
                }
                set {
                    this[this.tabletbDataPlanCalc.NameStatPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UchInDoc {
                get {
                    try {
                        return ((bool)(this[this.tabletbDataPlanCalc.UchInDocColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UchInDoc\' in table \'tbDataPlanCalc\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbDataPlanCalc.UchInDocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Result {
                get {
                    if (this.IsNull(this.tabletbDataPlanCalc.ResultColumn)) {
                        return 0;
                    }
                    else {
                        return ((double)(this[this.tabletbDataPlanCalc.ResultColumn]));
                    }
                }
                set {
                    this[this.tabletbDataPlanCalc.ResultColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdOkrugl {
                get {
                    try {
                        return ((int)(this[this.tabletbDataPlanCalc.IdOkruglColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdOkrugl\' in table \'tbDataPlanCalc\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbDataPlanCalc.IdOkruglColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AllowEnter {
                get {
                    try {
                        return ((bool)(this[this.tabletbDataPlanCalc.AllowEnterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AllowEnter\' in table \'tbDataPlanCalc\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbDataPlanCalc.AllowEnterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Numbers {
                get {
                    try {
                        return ((int)(this[this.tabletbDataPlanCalc.NumbersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Numbers\' in table \'tbDataPlanCalc\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbDataPlanCalc.NumbersColumn] = value;
                }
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
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbReportDataRow : global::System.Data.DataRow {
            
            private tbReportDataDataTable tabletbReportData;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbReportDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbReportData = ((tbReportDataDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Numbers {
                get {
                    try {
                        return ((int)(this[this.tabletbReportData.NumbersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Numbers\' in table \'tbReportData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbReportData.NumbersColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameStatPlan {
                get {
                    if (this.IsNull(this.tabletbReportData.NameStatPlanColumn)) {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tabletbReportData.NameStatPlanColumn]));
                    }
                }
                set {
                    this[this.tabletbReportData.NameStatPlanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Result {
                get {
                    if (this.IsNull(this.tabletbReportData.ResultColumn)) {
                        return 0;
                    }
                    else {
                        return ((double)(this[this.tabletbReportData.ResultColumn]));
                    }
                }
                set {
                    this[this.tabletbReportData.ResultColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Percent {
                get {
                    if (this.IsNull(this.tabletbReportData.PercentColumn)) {
                        return 0;
                    }
                    else {
                        return ((double)(this[this.tabletbReportData.PercentColumn]));
                    }
                }
                set {
                    this[this.tabletbReportData.PercentColumn] = value;
                }
            }
        }
    }
}
