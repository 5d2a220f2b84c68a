// Typed DataSet dsDataFactCalc: the actual costings of CalcFactItemsForm (tbRaschFactCalc), the actual-costing
// formulas of the production type (tbFormRaschFaktCalc) and the item values of one costing (tbDataFactCalc, DataFactCalc
// and the recalculation of all costings).
namespace FactRecipe {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsDataFactCalc : global::System.Data.DataSet {
        
        private tbRaschFactCalcDataTable tabletbRaschFactCalc;
        private tbFormRaschFaktCalcDataTable tabletbFormRaschFaktCalc;
        private tbDataFactCalcDataTable tabletbDataFactCalc;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsDataFactCalc() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbRaschFactCalcDataTable tbRaschFactCalc {
            get {
                return this.tabletbRaschFactCalc;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbFormRaschFaktCalcDataTable tbFormRaschFaktCalc {
            get {
                return this.tabletbFormRaschFaktCalc;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbDataFactCalcDataTable tbDataFactCalc {
            get {
                return this.tabletbDataFactCalc;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            dsDataFactCalc cln = ((dsDataFactCalc)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tabletbRaschFactCalc = ((tbRaschFactCalcDataTable)(base.Tables["tbRaschFactCalc"]));
            this.tabletbFormRaschFaktCalc = ((tbFormRaschFaktCalcDataTable)(base.Tables["tbFormRaschFaktCalc"]));
            this.tabletbDataFactCalc = ((tbDataFactCalcDataTable)(base.Tables["tbDataFactCalc"]));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsDataFactCalc";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletbRaschFactCalc = new tbRaschFactCalcDataTable();
            base.Tables.Add(this.tabletbRaschFactCalc);
            this.tabletbFormRaschFaktCalc = new tbFormRaschFaktCalcDataTable();
            base.Tables.Add(this.tabletbFormRaschFaktCalc);
            this.tabletbDataFactCalc = new tbDataFactCalcDataTable();
            base.Tables.Add(this.tabletbDataFactCalc);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbRaschFactCalcDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdRaschFactCalc;
            private global::System.Data.DataColumn columnIdRaschPlanCalc;
            private global::System.Data.DataColumn columnDateFactCalc;
            private global::System.Data.DataColumn columnOSF;
            private global::System.Data.DataColumn columnDSF;
            private global::System.Data.DataColumn columnGP;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnJirn;
            private global::System.Data.DataColumn columnVlajn;
            private global::System.Data.DataColumn columnFasov;
            private global::System.Data.DataColumn columnNDS;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnIdEnterprise;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbRaschFactCalcDataTable() {
                this.TableName = "tbRaschFactCalc";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbRaschFactCalcRow this[int index] {
                get {
                    return ((tbRaschFactCalcRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbRaschFactCalcRow AddtbRaschFactCalcRow(int IdRaschPlanCalc, global::System.DateTime DateFactCalc, double OSF, double DSF, double GP, string NameT, decimal Jirn, decimal Vlajn, decimal Fasov, decimal NDS, string EdIz, string NameSort, int IdEnterprise) {
                tbRaschFactCalcRow rowtbRaschFactCalcRow = ((tbRaschFactCalcRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        IdRaschPlanCalc,
                        DateFactCalc,
                        OSF,
                        DSF,
                        GP,
                        NameT,
                        Jirn,
                        Vlajn,
                        Fasov,
                        NDS,
                        EdIz,
                        NameSort,
                        IdEnterprise};
                rowtbRaschFactCalcRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbRaschFactCalcRow);
                return rowtbRaschFactCalcRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbRaschFactCalcDataTable cln = ((tbRaschFactCalcDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdRaschFactCalc = base.Columns["IdRaschFactCalc"];
                this.columnIdRaschPlanCalc = base.Columns["IdRaschPlanCalc"];
                this.columnDateFactCalc = base.Columns["DateFactCalc"];
                this.columnOSF = base.Columns["OSF"];
                this.columnDSF = base.Columns["DSF"];
                this.columnGP = base.Columns["GP"];
                this.columnNameT = base.Columns["NameT"];
                this.columnJirn = base.Columns["Jirn"];
                this.columnVlajn = base.Columns["Vlajn"];
                this.columnFasov = base.Columns["Fasov"];
                this.columnNDS = base.Columns["NDS"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnIdEnterprise = base.Columns["IdEnterprise"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdRaschFactCalc = new global::System.Data.DataColumn("IdRaschFactCalc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdRaschFactCalc);
                this.columnIdRaschPlanCalc = new global::System.Data.DataColumn("IdRaschPlanCalc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdRaschPlanCalc);
                this.columnDateFactCalc = new global::System.Data.DataColumn("DateFactCalc", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateFactCalc);
                this.columnOSF = new global::System.Data.DataColumn("OSF", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOSF);
                this.columnDSF = new global::System.Data.DataColumn("DSF", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSF);
                this.columnGP = new global::System.Data.DataColumn("GP", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGP);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnJirn = new global::System.Data.DataColumn("Jirn", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJirn);
                this.columnVlajn = new global::System.Data.DataColumn("Vlajn", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVlajn);
                this.columnFasov = new global::System.Data.DataColumn("Fasov", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFasov);
                this.columnNDS = new global::System.Data.DataColumn("NDS", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNDS);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnIdEnterprise = new global::System.Data.DataColumn("IdEnterprise", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdEnterprise);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdRaschFactCalc}, true));
                this.columnIdRaschFactCalc.AutoIncrement = true;
                this.columnIdRaschFactCalc.AutoIncrementSeed = -1;
                this.columnIdRaschFactCalc.AutoIncrementStep = -1;
                this.columnIdRaschFactCalc.AllowDBNull = false;
                this.columnIdRaschFactCalc.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbRaschFactCalcRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbRaschFactCalcRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbFormRaschFaktCalcDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdFormula;
            private global::System.Data.DataColumn columnIdEnterprise;
            private global::System.Data.DataColumn columnIdStatFaсt;
            private global::System.Data.DataColumn columnFormula;
            private global::System.Data.DataColumn columnUchInDoc;
            private global::System.Data.DataColumn columnIdOkrugl;
            private global::System.Data.DataColumn columnNameStatPlan;
            private global::System.Data.DataColumn columnNumbersToRep;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFormRaschFaktCalcDataTable() {
                this.TableName = "tbFormRaschFaktCalc";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFormRaschFaktCalcRow this[int index] {
                get {
                    return ((tbFormRaschFaktCalcRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbFormRaschFaktCalcDataTable cln = ((tbFormRaschFaktCalcDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdFormula = base.Columns["IdFormula"];
                this.columnIdEnterprise = base.Columns["IdEnterprise"];
                this.columnIdStatFaсt = base.Columns["IdStatFaсt"];
                this.columnFormula = base.Columns["Formula"];
                this.columnUchInDoc = base.Columns["UchInDoc"];
                this.columnIdOkrugl = base.Columns["IdOkrugl"];
                this.columnNameStatPlan = base.Columns["NameStatPlan"];
                this.columnNumbersToRep = base.Columns["NumbersToRep"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdFormula = new global::System.Data.DataColumn("IdFormula", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdFormula);
                this.columnIdEnterprise = new global::System.Data.DataColumn("IdEnterprise", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdEnterprise);
                this.columnIdStatFaсt = new global::System.Data.DataColumn("IdStatFaсt", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdStatFaсt);
                this.columnFormula = new global::System.Data.DataColumn("Formula", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFormula);
                this.columnUchInDoc = new global::System.Data.DataColumn("UchInDoc", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUchInDoc);
                this.columnIdOkrugl = new global::System.Data.DataColumn("IdOkrugl", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdOkrugl);
                this.columnNameStatPlan = new global::System.Data.DataColumn("NameStatPlan", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameStatPlan);
                this.columnNumbersToRep = new global::System.Data.DataColumn("NumbersToRep", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumbersToRep);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdFormula}, true));
                this.columnIdFormula.AllowDBNull = false;
                this.columnIdFormula.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbFormRaschFaktCalcRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbFormRaschFaktCalcRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbDataFactCalcDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdDataFactCalc;
            private global::System.Data.DataColumn columnIdRaschFactCalc;
            private global::System.Data.DataColumn columnIdFormula;
            private global::System.Data.DataColumn columnData;
            private global::System.Data.DataColumn columnResult;
            private global::System.Data.DataColumn columnUchInDoc;
            private global::System.Data.DataColumn columnIdOkrugl;
            private global::System.Data.DataColumn columnIdStatFaсt;
            private global::System.Data.DataColumn columnNameStatPlan;
            private global::System.Data.DataColumn columnExpr1;
            private global::System.Data.DataColumn columnIdStatPlan;
            private global::System.Data.DataColumn columnFormula;
            private global::System.Data.DataColumn columnNumbers;
            private global::System.Data.DataColumn columnAllowEnter;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbDataFactCalcDataTable() {
                this.TableName = "tbDataFactCalc";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbDataFactCalcRow this[int index] {
                get {
                    return ((tbDataFactCalcRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbDataFactCalcDataTable cln = ((tbDataFactCalcDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdDataFactCalc = base.Columns["IdDataFactCalc"];
                this.columnIdRaschFactCalc = base.Columns["IdRaschFactCalc"];
                this.columnIdFormula = base.Columns["IdFormula"];
                this.columnData = base.Columns["Data"];
                this.columnResult = base.Columns["Result"];
                this.columnUchInDoc = base.Columns["UchInDoc"];
                this.columnIdOkrugl = base.Columns["IdOkrugl"];
                this.columnIdStatFaсt = base.Columns["IdStatFaсt"];
                this.columnNameStatPlan = base.Columns["NameStatPlan"];
                this.columnExpr1 = base.Columns["Expr1"];
                this.columnIdStatPlan = base.Columns["IdStatPlan"];
                this.columnFormula = base.Columns["Formula"];
                this.columnNumbers = base.Columns["Numbers"];
                this.columnAllowEnter = base.Columns["AllowEnter"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdDataFactCalc = new global::System.Data.DataColumn("IdDataFactCalc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdDataFactCalc);
                this.columnIdRaschFactCalc = new global::System.Data.DataColumn("IdRaschFactCalc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdRaschFactCalc);
                this.columnIdFormula = new global::System.Data.DataColumn("IdFormula", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdFormula);
                this.columnData = new global::System.Data.DataColumn("Data", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnData);
                this.columnResult = new global::System.Data.DataColumn("Result", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnResult);
                this.columnUchInDoc = new global::System.Data.DataColumn("UchInDoc", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUchInDoc);
                this.columnIdOkrugl = new global::System.Data.DataColumn("IdOkrugl", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdOkrugl);
                this.columnIdStatFaсt = new global::System.Data.DataColumn("IdStatFaсt", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdStatFaсt);
                this.columnNameStatPlan = new global::System.Data.DataColumn("NameStatPlan", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameStatPlan);
                this.columnExpr1 = new global::System.Data.DataColumn("Expr1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExpr1);
                this.columnIdStatPlan = new global::System.Data.DataColumn("IdStatPlan", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdStatPlan);
                this.columnFormula = new global::System.Data.DataColumn("Formula", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFormula);
                this.columnNumbers = new global::System.Data.DataColumn("Numbers", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumbers);
                this.columnAllowEnter = new global::System.Data.DataColumn("AllowEnter", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAllowEnter);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdDataFactCalc}, true));
                this.columnIdDataFactCalc.AllowDBNull = false;
                this.columnIdDataFactCalc.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbDataFactCalcRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbDataFactCalcRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbRaschFactCalcRow : global::System.Data.DataRow {
            
            private tbRaschFactCalcDataTable tabletbRaschFactCalc;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbRaschFactCalcRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbRaschFactCalc = ((tbRaschFactCalcDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdRaschFactCalc {
                get {
                    try {
                        return ((int)(this["IdRaschFactCalc"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdRaschFactCalc\' in table \'tbRaschFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["IdRaschFactCalc"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double OSF {
                get {
                    try {
                        return ((double)(this["OSF"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OSF\' in table \'tbRaschFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["OSF"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DSF {
                get {
                    try {
                        return ((double)(this["DSF"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DSF\' in table \'tbRaschFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["DSF"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double GP {
                get {
                    try {
                        return ((double)(this["GP"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GP\' in table \'tbRaschFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["GP"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameT {
                get {
                    try {
                        return ((string)(this["NameT"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameT\' in table \'tbRaschFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["NameT"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameSort {
                get {
                    try {
                        return ((string)(this["NameSort"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameSort\' in table \'tbRaschFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["NameSort"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Fasov {
                get {
                    try {
                        return ((decimal)(this["Fasov"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Fasov\' in table \'tbRaschFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["Fasov"] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbFormRaschFaktCalcRow : global::System.Data.DataRow {
            
            private tbFormRaschFaktCalcDataTable tabletbFormRaschFaktCalc;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbFormRaschFaktCalcRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbFormRaschFaktCalc = ((tbFormRaschFaktCalcDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UchInDoc {
                get {
                    try {
                        return ((bool)(this["UchInDoc"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UchInDoc\' in table \'tbFormRaschFaktCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["UchInDoc"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameStatPlan {
                get {
                    try {
                        return ((string)(this["NameStatPlan"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameStatPlan\' in table \'tbFormRaschFaktCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["NameStatPlan"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumbersToRep {
                get {
                    try {
                        return ((int)(this["NumbersToRep"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumbersToRep\' in table \'tbFormRaschFaktCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["NumbersToRep"] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbDataFactCalcRow : global::System.Data.DataRow {
            
            private tbDataFactCalcDataTable tabletbDataFactCalc;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbDataFactCalcRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbDataFactCalc = ((tbDataFactCalcDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Formula {
                get {
                    try {
                        return ((string)(this["Formula"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Formula\' in table \'tbDataFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["Formula"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Result {
                get {
                    try {
                        return ((double)(this["Result"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Result\' in table \'tbDataFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["Result"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdOkrugl {
                get {
                    try {
                        return ((int)(this["IdOkrugl"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdOkrugl\' in table \'tbDataFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["IdOkrugl"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Numbers {
                get {
                    try {
                        return ((int)(this["Numbers"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Numbers\' in table \'tbDataFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["Numbers"] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool AllowEnter {
                get {
                    try {
                        return ((bool)(this["AllowEnter"]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AllowEnter\' in table \'tbDataFactCalc\' is DBNull.", e);
                    }
                }
                set {
                    this["AllowEnter"] = value;
                }
            }
        }
    }
}
