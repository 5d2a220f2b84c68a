// Typed DataSet dsFactReception: the production recipes of _FactReception (headers, the lines of the current header through the relation tbFactRecCaptiontbFactRecString, raw-material attributes).
namespace Fenrator.Reception {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsFactReception : global::System.Data.DataSet {
        
        private tbFactRecCaptionDataTable tabletbFactRecCaption;
        private tbFactRecStringDataTable tabletbFactRecString;
        private SprPriznSyriaDataTable tableSprPriznSyria;
        private global::System.Data.DataRelation relationtbFactRecCaptiontbFactRecString;
        
        /// <summary>
        /// Builds the whole schema. InitClass runs between BeginInit and EndInit, so the set stays
        /// in its initializing state while the three tables and the relation are added. A new set
        /// has every table empty; it holds rows only once something adds or loads them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsFactReception() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// Returns the cached field rather than looking up Tables by name. The attributes hide it
        /// from property browsers while designer serialization still writes its contents.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbFactRecCaptionDataTable tbFactRecCaption {
            get {
                return this.tabletbFactRecCaption;
            }
        }
        
        /// <summary>
        /// Same pattern as tbFactRecCaption. This table holds the lines that the relation returns
        /// as children of a caption.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbFactRecStringDataTable tbFactRecString {
            get {
                return this.tabletbFactRecString;
            }
        }
        
        /// <summary>
        /// Nothing in this set links SprPriznSyria to the other tables. No relation or constraint
        /// ties tbFactRecString.IdPriznSyria to IDPriznSyria here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SprPriznSyriaDataTable SprPriznSyria {
            get {
                return this.tableSprPriznSyria;
            }
        }
        
        /// <summary>
        /// DataSet.Clone copies the structure (tables, columns, constraints and the relation) but
        /// no rows. InitVars then reads the tables and relation of the copy by name into its typed
        /// fields, so the copy's typed properties return the copy's own objects.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            dsFactReception cln = ((dsFactReception)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        /// <summary>
        /// Rebinds each typed field by name. A table that is found is cast to its typed class and
        /// told to rebind its own column fields. A missing name leaves the field null and skips
        /// that table. A table of that name that is not the typed class makes the cast throw
        /// InvalidCastException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tabletbFactRecCaption = ((tbFactRecCaptionDataTable)(base.Tables["tbFactRecCaption"]));
            if ((this.tabletbFactRecCaption != null)) {
                this.tabletbFactRecCaption.InitVars();
            }
            this.tabletbFactRecString = ((tbFactRecStringDataTable)(base.Tables["tbFactRecString"]));
            if ((this.tabletbFactRecString != null)) {
                this.tabletbFactRecString.InitVars();
            }
            this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(base.Tables["SprPriznSyria"]));
            if ((this.tableSprPriznSyria != null)) {
                this.tableSprPriznSyria.InitVars();
            }
            // The relation indexer returns null for an unknown name, so a schema without this
            // relation leaves the field null.
            this.relationtbFactRecCaptiontbFactRecString = this.Relations["tbFactRecCaptiontbFactRecString"];
        }
        
        /// <summary>
        /// Names the set and gives it an empty XML prefix. It turns on constraint checking so the
        /// primary keys declared by the tables are enforced as rows change. It adds all tables
        /// before the relation, because a DataRelation can be added only when both of its tables
        /// already belong to the set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsFactReception";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.tabletbFactRecCaption = new tbFactRecCaptionDataTable();
            base.Tables.Add(this.tabletbFactRecCaption);
            this.tabletbFactRecString = new tbFactRecStringDataTable();
            base.Tables.Add(this.tabletbFactRecString);
            this.tableSprPriznSyria = new SprPriznSyriaDataTable();
            base.Tables.Add(this.tableSprPriznSyria);
            // The last argument, false, creates no foreign key constraint. A tbFactRecString row
            // may therefore hold an IdFactRec that no caption has, and deleting or renumbering a
            // caption does not cascade to its lines. The relation still serves GetChildRows and
            // GetParentRow: a caption with IdFactRec 5 yields every line whose IdFactRec is 5, and
            // a caption with no lines yields an empty array.
            this.relationtbFactRecCaptiontbFactRecString = new global::System.Data.DataRelation("tbFactRecCaptiontbFactRecString", new global::System.Data.DataColumn[] {
                        this.tabletbFactRecCaption.IdFactRecColumn}, new global::System.Data.DataColumn[] {
                        this.tabletbFactRecString.IdFactRecColumn}, false);
            this.Relations.Add(this.relationtbFactRecCaptiontbFactRecString);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbFactRecCaptionDataTable : global::System.Data.DataTable {
            
            /// <summary>
            /// InitClass sets these column fields and InitVars refills them by name. Only IdFactRec
            /// has a public column accessor in this class; the other columns are reached through
            /// Columns by name.
            /// </summary>
            private global::System.Data.DataColumn columnIdFactRec;
            private global::System.Data.DataColumn columnIdNormRec;
            private global::System.Data.DataColumn columnNumDoc;
            private global::System.Data.DataColumn columnDateDoc;
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnFasov;
            private global::System.Data.DataColumn columnVyhod;
            private global::System.Data.DataColumn columnSertif;
            
            /// <summary>
            /// The table is named before its columns are built, because the set finds the table by
            /// this name in InitVars.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFactRecCaptionDataTable() {
                this.TableName = "tbFactRecCaption";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// The set uses this column as the parent side of the caption-to-line relation, and the
            /// row's IdFactRec property reads through it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdFactRecColumn {
                get {
                    return this.columnIdFactRec;
                }
            }
            
            /// <summary>
            /// Copies the columns and the primary key without rows, then rebinds the column fields
            /// of the copy by name so they refer to its own columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbFactRecCaptionDataTable cln = ((tbFactRecCaptionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Each lookup gives null when the table has no column of that name, and the field then
            /// stays null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdFactRec = base.Columns["IdFactRec"];
                this.columnIdNormRec = base.Columns["IdNormRec"];
                this.columnNumDoc = base.Columns["NumDoc"];
                this.columnDateDoc = base.Columns["DateDoc"];
                this.columnPNT = base.Columns["PNT"];
                this.columnNameT = base.Columns["NameT"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnFasov = base.Columns["Fasov"];
                this.columnVyhod = base.Columns["Vyhod"];
                this.columnSertif = base.Columns["Sertif"];
            }
            
            /// <summary>
            /// Adds eleven columns: ints, one DateTime, strings and doubles. Every column except
            /// IdFactRec keeps the default AllowDBNull of true, so it may be left empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdFactRec = new global::System.Data.DataColumn("IdFactRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdFactRec);
                this.columnIdNormRec = new global::System.Data.DataColumn("IdNormRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdNormRec);
                this.columnNumDoc = new global::System.Data.DataColumn("NumDoc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumDoc);
                this.columnDateDoc = new global::System.Data.DataColumn("DateDoc", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateDoc);
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnFasov = new global::System.Data.DataColumn("Fasov", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFasov);
                this.columnVyhod = new global::System.Data.DataColumn("Vyhod", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVyhod);
                this.columnSertif = new global::System.Data.DataColumn("Sertif", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSertif);
                // The final true makes this unique constraint the table's primary key. Rows.Find
                // therefore works on IdFactRec, and while EnforceConstraints is on, a second row
                // with an IdFactRec already present is rejected with a ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdFactRec}, true));
                // Numbering starts at the default seed 0 with step 1, so three rows made by NewRow
                // get 0, 1 and 2. A row loaded with a higher explicit key moves the counter past
                // that key.
                this.columnIdFactRec.AutoIncrement = true;
                this.columnIdFactRec.AllowDBNull = false;
                this.columnIdFactRec.Unique = true;
            }
            
            /// <summary>
            /// DataTable calls this for every row it creates, through NewRow or a load. Every row
            /// here is therefore a tbFactRecCaptionRow and can be cast to it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbFactRecCaptionRow(builder);
            }
            
            /// <summary>
            /// Tells the base class which row type this table holds. It must name the same class
            /// that NewRowFromBuilder creates.
            /// </summary>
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
            
            /// <summary>
            /// IdFactRec, Rash, Data, IdPriznSyria and PriznakCalcWater have public column
            /// accessors, and the row's typed properties read through them. The other columns are
            /// reached only by name.
            /// </summary>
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
            private global::System.Data.DataColumn columnNameTov;
            
            /// <summary>
            /// The name set here is the key the set uses to find this table again in InitVars.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFactRecStringDataTable() {
                this.TableName = "tbFactRecString";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Child side of the caption-to-line relation. It is the column GetChildRows matches
            /// against the caption's IdFactRec.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdFactRecColumn {
                get {
                    return this.columnIdFactRec;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RashColumn {
                get {
                    return this.columnRash;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DataColumn {
                get {
                    return this.columnData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdPriznSyriaColumn {
                get {
                    return this.columnIdPriznSyria;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PriznakCalcWaterColumn {
                get {
                    return this.columnPriznakCalcWater;
                }
            }
            
            /// <summary>
            /// Casts Rows[index] to the typed row. An index outside 0 to Count-1 throws from the
            /// Rows collection, so index 0 on an empty table throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbFactRecStringRow this[int index] {
                get {
                    return ((tbFactRecStringRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Copies the schema without rows, then rebinds the column fields of the copy by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbFactRecStringDataTable cln = ((tbFactRecStringDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Must list the same names InitClass uses; any name it misses leaves that field null.
            /// </summary>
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
                this.columnNameTov = base.Columns["NameTov"];
            }
            
            /// <summary>
            /// Adds fourteen columns. IdFactStr is the auto-numbered primary key, and the other
            /// columns accept DBNull unless a default fills them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdFactStr = new global::System.Data.DataColumn("IdFactStr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdFactStr);
                // Its type must match tbFactRecCaption.IdFactRec (both int), because a
                // DataRelation accepts only columns of the same type.
                this.columnIdFactRec = new global::System.Data.DataColumn("IdFactRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdFactRec);
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnRash = new global::System.Data.DataColumn("Rash", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRash);
                this.columnData = new global::System.Data.DataColumn("Data", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnData);
                this.columnIdPriznSyria = new global::System.Data.DataColumn("IdPriznSyria", typeof(int), null, global::System.Data.MappingType.Element);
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
                // KodGr is a byte, so it holds only 0 to 255, and assigning 300 fails the
                // conversion when the value is stored.
                this.columnKodGr = new global::System.Data.DataColumn("KodGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodGr);
                this.columnNameTov = new global::System.Data.DataColumn("NameTov", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameTov);
                // The true flag makes IdFactStr the primary key. Together with AutoIncrement from
                // seed 0, the first new lines get 0, 1, 2 and so on, and a duplicate key is
                // rejected while constraints are enforced.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdFactStr}, true));
                this.columnIdFactStr.AutoIncrement = true;
                this.columnIdFactStr.AllowDBNull = false;
                this.columnIdFactStr.Unique = true;
                // These defaults are filled in when a row is created. A new line starts with Data
                // 0, IdPriznSyria 0 and PriznakCalcWater false, so their typed getters work at
                // once. Rash has no default, so it stays DBNull until set.
                this.columnData.DefaultValue = ((double)(0));
                this.columnIdPriznSyria.DefaultValue = ((int)(0));
                this.columnPriznakCalcWater.DefaultValue = ((bool)(false));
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
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIDPriznSyria = new global::System.Data.DataColumn("IDPriznSyria", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDPriznSyria);
                this.columnNamePriznSyria = new global::System.Data.DataColumn("NamePriznSyria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznSyria);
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
            
            /// <summary>
            /// The typed table, cast once in the constructor, so each accessor reaches its column
            /// object without recasting Table.
            /// </summary>
            private tbFactRecCaptionDataTable tabletbFactRecCaption;
            
            /// <summary>
            /// NewRowFromBuilder creates this row. The cast succeeds because the builder comes from
            /// a tbFactRecCaptionDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbFactRecCaptionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbFactRecCaption = ((tbFactRecCaptionDataTable)(this.Table));
            }
            
            /// <summary>
            /// No DBNull handling is needed here. The column rejects DBNull and NewRow fills it
            /// with the next auto number. Setting a value another row already holds breaks the
            /// primary key and throws once the row is in the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdFactRec {
                get {
                    return ((int)(this[this.tabletbFactRecCaption.IdFactRecColumn]));
                }
                set {
                    this[this.tabletbFactRecCaption.IdFactRecColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbFactRecStringRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Cached typed table through which the accessors find RashColumn and the other columns
            /// without recasting.
            /// </summary>
            private tbFactRecStringDataTable tabletbFactRecString;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbFactRecStringRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbFactRecString = ((tbFactRecStringDataTable)(this.Table));
            }
            
            /// <summary>
            /// Casting DBNull to double throws InvalidCastException. It is rethrown as
            /// StrongTypingException naming the column, with the original exception as inner. A
            /// line added without Rash fails here on its first read. The setter accepts only
            /// doubles, so it cannot store DBNull.
            /// </summary>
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
            
            /// <summary>
            /// The default 0 means this getter returns 0 for new lines. It throws only when DBNull
            /// has been stored or loaded into the column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Data {
                get {
                    try {
                        return ((double)(this[this.tabletbFactRecString.DataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Data\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.DataColumn] = value;
                }
            }
            
            /// <summary>
            /// Here IdPriznSyria is an int column with default 0, so a new line reads 0 until it is
            /// set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdPriznSyria {
                get {
                    try {
                        return ((int)(this[this.tabletbFactRecString.IdPriznSyriaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdPriznSyria\' in table \'tbFactRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbFactRecString.IdPriznSyriaColumn] = value;
                }
            }
            
            /// <summary>
            /// The default false means a new line reads false. A loaded DBNull makes the getter
            /// throw StrongTypingException.
            /// </summary>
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
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SprPriznSyriaRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The row has no typed accessors for IDPriznSyria or NamePriznSyria; their values are
            /// read through the DataRow indexer by column name.
            /// </summary>
            private SprPriznSyriaDataTable tableSprPriznSyria;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SprPriznSyriaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(this.Table));
            }
        }
    }
}
