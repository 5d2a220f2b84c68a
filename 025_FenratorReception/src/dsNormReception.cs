// Typed DataSet dsNormReception: the normative recipes of _NormReception (headers, the lines of the current header through the relation tbNormRecCaptiontbNormRecString, raw-material attributes, grades).
namespace Fenrator.Reception {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsNormReception : global::System.Data.DataSet {
        
        /// <summary>
        /// Typed fields for the four tables that InitClass creates. InitVars reads them back by
        /// name after Clone; a name that is absent leaves its field, and the property that returns
        /// it, null.
        /// </summary>
        private tbNormRecCaptionDataTable tabletbNormRecCaption;
        private tbNormRecStringDataTable tabletbNormRecString;
        private SprPriznSyriaDataTable tableSprPriznSyria;
        private tbSortDataTable tabletbSort;
        /// <summary>
        /// Relation from a tbNormRecCaption row to the tbNormRecString rows with the same
        /// IdNormRec. It is refilled from Relations by name in InitVars.
        /// </summary>
        private global::System.Data.DataRelation relationtbNormRecCaptiontbNormRecString;
        
        /// <summary>
        /// Builds the schema inside BeginInit/EndInit. The set starts with four empty tables and
        /// the relation between the first two.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsNormReception() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// Returns the cached header table field instead of searching Tables by name. The
        /// attributes keep it out of property browsers and let designer serialization write its
        /// contents.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbNormRecCaptionDataTable tbNormRecCaption {
            get {
                return this.tabletbNormRecCaption;
            }
        }
        
        /// <summary>
        /// Returns the line table, the child side of the relation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbNormRecStringDataTable tbNormRecString {
            get {
                return this.tabletbNormRecString;
            }
        }
        
        /// <summary>
        /// This SprPriznSyriaDataTable is nested in dsNormReception, so it is a different type from
        /// the class of the same name in dsFactReception. Its IDPriznSyria column is a short here.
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
        /// tbSort is not linked to any table by a relation or constraint, so matching IdSort values
        /// to names happens only where rows are read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbSortDataTable tbSort {
            get {
                return this.tabletbSort;
            }
        }
        
        /// <summary>
        /// DataSet.Clone copies tables, columns, constraints and the relation without rows.
        /// InitVars then points the typed fields of the copy at the copy's own tables and relation,
        /// found by name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            dsNormReception cln = ((dsNormReception)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        /// <summary>
        /// Rebinds each of the four typed table fields and the relation from the collections by
        /// name. A found table is cast to its nested typed class and rebinds its column fields. A
        /// missing one leaves the field null, and a wrong class makes the cast throw
        /// InvalidCastException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tabletbNormRecCaption = ((tbNormRecCaptionDataTable)(base.Tables["tbNormRecCaption"]));
            if ((this.tabletbNormRecCaption != null)) {
                this.tabletbNormRecCaption.InitVars();
            }
            this.tabletbNormRecString = ((tbNormRecStringDataTable)(base.Tables["tbNormRecString"]));
            if ((this.tabletbNormRecString != null)) {
                this.tabletbNormRecString.InitVars();
            }
            this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(base.Tables["SprPriznSyria"]));
            if ((this.tableSprPriznSyria != null)) {
                this.tableSprPriznSyria.InitVars();
            }
            this.tabletbSort = ((tbSortDataTable)(base.Tables["tbSort"]));
            if ((this.tabletbSort != null)) {
                this.tabletbSort.InitVars();
            }
            // Relations returns null for an unknown name, so a copied schema without this relation
            // leaves the field null.
            this.relationtbNormRecCaptiontbNormRecString = this.Relations["tbNormRecCaptiontbNormRecString"];
        }
        
        /// <summary>
        /// Names the set, clears the XML prefix and enables constraint checking so each table's
        /// primary key is enforced. It adds all four tables before the relation, because a
        /// DataRelation can be added only when its parent and child tables are already in the set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsNormReception";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.tabletbNormRecCaption = new tbNormRecCaptionDataTable();
            base.Tables.Add(this.tabletbNormRecCaption);
            this.tabletbNormRecString = new tbNormRecStringDataTable();
            base.Tables.Add(this.tabletbNormRecString);
            this.tableSprPriznSyria = new SprPriznSyriaDataTable();
            base.Tables.Add(this.tableSprPriznSyria);
            this.tabletbSort = new tbSortDataTable();
            base.Tables.Add(this.tabletbSort);
            // The false argument creates no foreign key constraint. A line whose IdNormRec has no
            // header is accepted, and removing a header leaves its lines in place. GetChildRows on
            // a header with IdNormRec 12 still returns every line whose IdNormRec is 12.
            this.relationtbNormRecCaptiontbNormRecString = new global::System.Data.DataRelation("tbNormRecCaptiontbNormRecString", new global::System.Data.DataColumn[] {
                        this.tabletbNormRecCaption.IdNormRecColumn}, new global::System.Data.DataColumn[] {
                        this.tabletbNormRecString.IdNormRecColumn}, false);
            this.Relations.Add(this.relationtbNormRecCaptiontbNormRecString);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbNormRecCaptionDataTable : global::System.Data.DataTable {
            
            /// <summary>
            /// InitClass sets these column fields and InitVars refills them by name. Only
            /// IdNormRec, NameT and NameSort have public accessors, which the row's typed
            /// properties use.
            /// </summary>
            private global::System.Data.DataColumn columnIdNormRec;
            private global::System.Data.DataColumn columnNumDoc;
            private global::System.Data.DataColumn columnDateDoc;
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnNormVyhoda;
            private global::System.Data.DataColumn columnFasov;
            private global::System.Data.DataColumn columnIdEdRasch;
            private global::System.Data.DataColumn columnIdEnterprise;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnEdIzID;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnIdSort;
            private global::System.Data.DataColumn columnNameSort;
            
            /// <summary>
            /// The table name is fixed before the columns are built, since the set finds this table
            /// by that name in InitVars.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbNormRecCaptionDataTable() {
                this.TableName = "tbNormRecCaption";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Parent column of the header-to-line relation. The row property IdNormRec also reads
            /// through it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdNormRecColumn {
                get {
                    return this.columnIdNormRec;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameTColumn {
                get {
                    return this.columnNameT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameSortColumn {
                get {
                    return this.columnNameSort;
                }
            }
            
            /// <summary>
            /// Casts Rows[index] to the typed header row. An index outside 0 to Count-1 throws from
            /// Rows, as index 0 does on an empty table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbNormRecCaptionRow this[int index] {
                get {
                    return ((tbNormRecCaptionRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Copies the columns and primary key without rows, then rebinds the column fields of
            /// the copy by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbNormRecCaptionDataTable cln = ((tbNormRecCaptionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Uses the same names as InitClass; a name missing from the table leaves its field
            /// null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdNormRec = base.Columns["IdNormRec"];
                this.columnNumDoc = base.Columns["NumDoc"];
                this.columnDateDoc = base.Columns["DateDoc"];
                this.columnPNT = base.Columns["PNT"];
                this.columnNormVyhoda = base.Columns["NormVyhoda"];
                this.columnFasov = base.Columns["Fasov"];
                this.columnIdEdRasch = base.Columns["IdEdRasch"];
                this.columnIdEnterprise = base.Columns["IdEnterprise"];
                this.columnNameT = base.Columns["NameT"];
                this.columnEdIzID = base.Columns["EdIzID"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnIdSort = base.Columns["IdSort"];
                this.columnNameSort = base.Columns["NameSort"];
            }
            
            /// <summary>
            /// Adds thirteen columns. IdNormRec is the auto-numbered key; the rest keep the default
            /// AllowDBNull of true. EdIzID is a short (−32768 to 32767) and IdSort a byte (0 to
            /// 255), so larger values fail conversion when stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdNormRec = new global::System.Data.DataColumn("IdNormRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdNormRec);
                this.columnNumDoc = new global::System.Data.DataColumn("NumDoc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumDoc);
                this.columnDateDoc = new global::System.Data.DataColumn("DateDoc", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateDoc);
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnNormVyhoda = new global::System.Data.DataColumn("NormVyhoda", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNormVyhoda);
                this.columnFasov = new global::System.Data.DataColumn("Fasov", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFasov);
                this.columnIdEdRasch = new global::System.Data.DataColumn("IdEdRasch", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdEdRasch);
                this.columnIdEnterprise = new global::System.Data.DataColumn("IdEnterprise", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdEnterprise);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnEdIzID = new global::System.Data.DataColumn("EdIzID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIzID);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnIdSort = new global::System.Data.DataColumn("IdSort", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdSort);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                // The true flag makes IdNormRec the primary key. Rows.Find uses it, and a
                // duplicate IdNormRec raises ConstraintException while EnforceConstraints is on.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdNormRec}, true));
                // Auto numbering starts at seed 0 with step 1, so headers made by NewRow get 0, 1,
                // 2 and so on. A loaded row with a higher explicit key moves the counter past it.
                this.columnIdNormRec.AutoIncrement = true;
                this.columnIdNormRec.AllowDBNull = false;
                this.columnIdNormRec.Unique = true;
            }
            
            /// <summary>
            /// Every row the table creates, through NewRow or a load, is a tbNormRecCaptionRow, so
            /// casting rows from Rows to it is valid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbNormRecCaptionRow(builder);
            }
            
            /// <summary>
            /// Names the row class for the base class. It must agree with NewRowFromBuilder.
            /// </summary>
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
            
            /// <summary>
            /// KodGr, Vlajn, Jirn and IdNormRec have public accessors. The row properties KodGr,
            /// Jirn and Vlajn read through the first three, and the relation uses IdNormRec.
            /// </summary>
            private global::System.Data.DataColumn columnIdNormStr;
            private global::System.Data.DataColumn columnIdNormRec;
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnNormRash;
            private global::System.Data.DataColumn columnIdPriznSyria;
            private global::System.Data.DataColumn columnKodGr;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnEdIzID;
            private global::System.Data.DataColumn columnIdSort;
            private global::System.Data.DataColumn columnVlajn;
            private global::System.Data.DataColumn columnJirn;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnNamePriznSyria;
            private global::System.Data.DataColumn columnEdIz;
            
            /// <summary>
            /// The name set here is the key InitVars uses to find this table again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbNormRecStringDataTable() {
                this.TableName = "tbNormRecString";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Child column of the relation. GetChildRows matches its values against the header's
            /// IdNormRec.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdNormRecColumn {
                get {
                    return this.columnIdNormRec;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KodGrColumn {
                get {
                    return this.columnKodGr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VlajnColumn {
                get {
                    return this.columnVlajn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JirnColumn {
                get {
                    return this.columnJirn;
                }
            }
            
            /// <summary>
            /// Copies the schema without rows, then rebinds the column fields of the copy by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbNormRecStringDataTable cln = ((tbNormRecStringDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Each name must match InitClass; an unmatched name leaves that field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdNormStr = base.Columns["IdNormStr"];
                this.columnIdNormRec = base.Columns["IdNormRec"];
                this.columnPNT = base.Columns["PNT"];
                this.columnNormRash = base.Columns["NormRash"];
                this.columnIdPriznSyria = base.Columns["IdPriznSyria"];
                this.columnKodGr = base.Columns["KodGr"];
                this.columnNameT = base.Columns["NameT"];
                this.columnEdIzID = base.Columns["EdIzID"];
                this.columnIdSort = base.Columns["IdSort"];
                this.columnVlajn = base.Columns["Vlajn"];
                this.columnJirn = base.Columns["Jirn"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnNamePriznSyria = base.Columns["NamePriznSyria"];
                this.columnEdIz = base.Columns["EdIz"];
            }
            
            /// <summary>
            /// Adds fourteen columns. Like the header table, IdNormStr is the auto-numbered primary
            /// key and the other columns accept DBNull unless a default fills them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdNormStr = new global::System.Data.DataColumn("IdNormStr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdNormStr);
                // Its int type matches the header's IdNormRec, which the relation requires of its
                // two columns.
                this.columnIdNormRec = new global::System.Data.DataColumn("IdNormRec", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdNormRec);
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnNormRash = new global::System.Data.DataColumn("NormRash", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNormRash);
                // Here IdPriznSyria is a byte, so it holds 0 to 255, while IDPriznSyria in this
                // set's SprPriznSyria is a short.
                this.columnIdPriznSyria = new global::System.Data.DataColumn("IdPriznSyria", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdPriznSyria);
                this.columnKodGr = new global::System.Data.DataColumn("KodGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodGr);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnEdIzID = new global::System.Data.DataColumn("EdIzID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIzID);
                this.columnIdSort = new global::System.Data.DataColumn("IdSort", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdSort);
                // Vlajn and Jirn are decimal, so values such as 0.1 are stored exactly in base 10,
                // unlike the double column NormRash. A value too large for decimal fails when
                // stored.
                this.columnVlajn = new global::System.Data.DataColumn("Vlajn", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVlajn);
                this.columnJirn = new global::System.Data.DataColumn("Jirn", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJirn);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnNamePriznSyria = new global::System.Data.DataColumn("NamePriznSyria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznSyria);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                // The true flag makes IdNormStr the primary key; a second line with the same
                // IdNormStr is rejected while constraints are enforced.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdNormStr}, true));
                this.columnIdNormStr.AutoIncrement = true;
                this.columnIdNormStr.AllowDBNull = false;
                this.columnIdNormStr.Unique = true;
                // Only KodGr gets a default: a new line reads KodGr 0. Vlajn and Jirn have no
                // default, so they stay DBNull until set.
                this.columnKodGr.DefaultValue = ((byte)(0));
            }
            
            /// <summary>
            /// Every row this table creates is a tbNormRecStringRow, so casts of its rows to that
            /// class hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbNormRecStringRow(builder);
            }
            
            /// <summary>
            /// Names the row class for the base class. It must match NewRowFromBuilder.
            /// </summary>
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
            
            /// <summary>
            /// Column fields for IDPriznSyria and NamePriznSyria, set in InitClass and refilled by
            /// name in InitVars.
            /// </summary>
            private global::System.Data.DataColumn columnIDPriznSyria;
            private global::System.Data.DataColumn columnNamePriznSyria;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SprPriznSyriaDataTable() {
                this.TableName = "SprPriznSyria";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies both columns without rows, then rebinds the fields of the copy by name.
            /// </summary>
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
            
            /// <summary>
            /// Declares no key or unique constraint, so two rows may share an IDPriznSyria.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // A short column holds −32768 to 32767. The byte IdPriznSyria of the line table
                // fits inside that range.
                this.columnIDPriznSyria = new global::System.Data.DataColumn("IDPriznSyria", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDPriznSyria);
                this.columnNamePriznSyria = new global::System.Data.DataColumn("NamePriznSyria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznSyria);
            }
            
            /// <summary>
            /// Makes each row of this table a SprPriznSyriaRow.
            /// </summary>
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
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbSortDataTable : global::System.Data.DataTable {
            
            /// <summary>
            /// Column fields set by InitClass and refilled by InitVars; no public accessors expose
            /// them.
            /// </summary>
            private global::System.Data.DataColumn columnIdSort;
            private global::System.Data.DataColumn columnNameSort;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbSortDataTable() {
                // The name is the key InitVars uses to find the table again.
                this.TableName = "tbSort";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies the two columns without rows, then rebinds the fields of the copy by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbSortDataTable cln = ((tbSortDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdSort = base.Columns["IdSort"];
                this.columnNameSort = base.Columns["NameSort"];
            }
            
            /// <summary>
            /// Declares no key or unique constraint, so two rows may share an IdSort. IdSort is a
            /// byte, like IdSort in the header and line tables.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdSort = new global::System.Data.DataColumn("IdSort", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdSort);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
            }
            
            /// <summary>
            /// Every row of this table is created as a tbSortRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbSortRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbSortRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbNormRecCaptionRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Cached typed table, cast once so the accessors reach IdNormRecColumn and the name
            /// columns directly.
            /// </summary>
            private tbNormRecCaptionDataTable tabletbNormRecCaption;
            
            /// <summary>
            /// NewRowFromBuilder creates this row. The cast holds because the builder belongs to a
            /// tbNormRecCaptionDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbNormRecCaptionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbNormRecCaption = ((tbNormRecCaptionDataTable)(this.Table));
            }
            
            /// <summary>
            /// Needs no DBNull handling. The column rejects DBNull and NewRow fills it with the
            /// next auto number. Assigning a value another header already uses breaks the primary
            /// key once the row is in the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdNormRec {
                get {
                    return ((int)(this[this.tabletbNormRecCaption.IdNormRecColumn]));
                }
                set {
                    this[this.tabletbNormRecCaption.IdNormRecColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull value cannot be cast to string, so the getter throws StrongTypingException
            /// naming NameT, with the InvalidCastException as inner. A header saved without NameT
            /// fails on first read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameT {
                get {
                    try {
                        return ((string)(this[this.tabletbNormRecCaption.NameTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameT\' in table \'tbNormRecCaption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbNormRecCaption.NameTColumn] = value;
                }
            }
            
            /// <summary>
            /// NameSort has no default, so a new header read before NameSort is set throws
            /// StrongTypingException. The setter stores any string, and null leaves the cell empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameSort {
                get {
                    try {
                        return ((string)(this[this.tabletbNormRecCaption.NameSortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameSort\' in table \'tbNormRecCaption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbNormRecCaption.NameSortColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbNormRecStringRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Cached typed table through which KodGr, Jirn and Vlajn reach their columns.
            /// </summary>
            private tbNormRecStringDataTable tabletbNormRecString;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbNormRecStringRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbNormRecString = ((tbNormRecStringDataTable)(this.Table));
            }
            
            /// <summary>
            /// KodGr defaults to 0, so a new line reads 0. The getter throws StrongTypingException
            /// only if DBNull was stored or loaded.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte KodGr {
                get {
                    try {
                        return ((byte)(this[this.tabletbNormRecString.KodGrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KodGr\' in table \'tbNormRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbNormRecString.KodGrColumn] = value;
                }
            }
            
            /// <summary>
            /// Jirn has no default, so it is DBNull on a new line, and reading it before it is set
            /// throws StrongTypingException naming Jirn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Jirn {
                get {
                    try {
                        return ((decimal)(this[this.tabletbNormRecString.JirnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Jirn\' in table \'tbNormRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbNormRecString.JirnColumn] = value;
                }
            }
            
            /// <summary>
            /// Like Jirn, Vlajn starts as DBNull, so a line read before Vlajn is set throws. The
            /// setter takes decimal, so it cannot store DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Vlajn {
                get {
                    try {
                        return ((decimal)(this[this.tabletbNormRecString.VlajnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Vlajn\' in table \'tbNormRecString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbNormRecString.VlajnColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SprPriznSyriaRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The row has no typed accessors; IDPriznSyria and NamePriznSyria are read through the
            /// DataRow indexer by column name.
            /// </summary>
            private SprPriznSyriaDataTable tableSprPriznSyria;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SprPriznSyriaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbSortRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed table cached from the builder. The row exposes no typed properties, so IdSort
            /// and NameSort are read by column name.
            /// </summary>
            private tbSortDataTable tabletbSort;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbSortRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbSort = ((tbSortDataTable)(this.Table));
            }
        }
    }
}
