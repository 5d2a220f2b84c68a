// Typed DataSet dsChangeProizvZadan: the workshops and their foremen that the task dialog ChangeProizvZadan offers.
namespace Fenrator.Reception {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsChangeProizvZadan : global::System.Data.DataSet {
        
        /// <summary>
        /// Cached references to both tables; InitClass sets them on construction, and InitVars
        /// resets them after cloning so they match the Tables collection.
        /// </summary>
        private tbPredprDataTable tabletbPredpr;
        private tbMolDataTable tabletbMol;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsChangeProizvZadan() {
            // Table setup runs between BeginInit and EndInit, so both tables are added while the
            // data set is still initializing.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbPredprDataTable tbPredpr {
            get {
                return this.tabletbPredpr;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbMolDataTable tbMol {
            get {
                return this.tabletbMol;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            // base.Clone copies the structure of both tables but not their rows. InitVars then
            // replaces the fields with the copy's own tables, so tbPredpr and tbMol on the copy do
            // not return this instance's tables.
            dsChangeProizvZadan cln = ((dsChangeProizvZadan)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            // Each table is looked up by name independently: if one is missing, only its field
            // becomes null and its column binding is skipped, while the other is still bound.
            this.tabletbPredpr = ((tbPredprDataTable)(base.Tables["tbPredpr"]));
            if ((this.tabletbPredpr != null)) {
                this.tabletbPredpr.InitVars();
            }
            // Same lookup for the second table; its name must match the TableName set in the
            // tbMolDataTable constructor, otherwise the property returns null.
            this.tabletbMol = ((tbMolDataTable)(base.Tables["tbMol"]));
            if ((this.tabletbMol != null)) {
                this.tabletbMol.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsChangeProizvZadan";
            this.Prefix = "";
            // Constraints are enforced, yet InitClass declares no key or relation between tbPredpr
            // and tbMol. Duplicate idPredpr rows, or a tbMol row whose idPredpr has no tbPredpr
            // row, raise no error.
            this.EnforceConstraints = true;
            this.tabletbPredpr = new tbPredprDataTable();
            base.Tables.Add(this.tabletbPredpr);
            // Tables are added in order, tbPredpr first, so Tables[0] is tbPredpr and Tables[1] is
            // tbMol.
            this.tabletbMol = new tbMolDataTable();
            base.Tables.Add(this.tabletbMol);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbPredprDataTable : global::System.Data.DataTable {
            
            /// <summary>
            /// Cached columns read by InitClass and InitVars; they stay null only if a clone lacks
            /// a column of that name.
            /// </summary>
            private global::System.Data.DataColumn columnidPredpr;
            private global::System.Data.DataColumn columnnamePredprShort;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbPredprDataTable() {
                // TableName must be set before the table joins the data set, because InitVars
                // finds the table by this name.
                this.TableName = "tbPredpr";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Count reads Rows.Count directly, so it includes rows marked deleted but not yet
            /// removed by AcceptChanges; an empty table gives 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbPredprRow this[int index] {
                get {
                    // The index must lie between 0 and Count minus 1; otherwise DataRowCollection
                    // throws IndexOutOfRangeException. The cast succeeds because NewRowFromBuilder
                    // only creates tbPredprRow.
                    return ((tbPredprRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                // The table-level Clone copies the columns but not the rows, and InitVars rebinds
                // the cached column fields to the copy's columns.
                tbPredprDataTable cln = ((tbPredprDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                // Columns are found by name, so a copy must keep idPredpr and namePredprShort or
                // the matching field becomes null.
                this.columnidPredpr = base.Columns["idPredpr"];
                this.columnnamePredprShort = base.Columns["namePredprShort"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // idPredpr is an integer column with no default expression; namePredprShort below
                // holds the short name as a string. Both use Element mapping for XML.
                this.columnidPredpr = new global::System.Data.DataColumn("idPredpr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnidPredpr);
                this.columnnamePredprShort = new global::System.Data.DataColumn("namePredprShort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnamePredprShort);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbPredprRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbPredprRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbMolDataTable : global::System.Data.DataTable {
            
            /// <summary>
            /// tbMol has its own column named idPredpr, which is distinct from the column of the
            /// same name in tbPredpr; no relation joins the two here.
            /// </summary>
            private global::System.Data.DataColumn columnidPredpr;
            private global::System.Data.DataColumn columnTabN;
            private global::System.Data.DataColumn columnfio;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbMolDataTable() {
                // The name set here is the one the data set's InitVars uses to find this table in
                // a clone.
                this.TableName = "tbMol";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    // Counts every row in Rows, including rows in the Deleted state.
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbMolRow this[int index] {
                get {
                    // The index must be below Count, otherwise IndexOutOfRangeException. For
                    // example, with 3 rows index 2 returns the last tbMolRow and index 3 throws.
                    return ((tbMolRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbMolDataTable cln = ((tbMolDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                // Called after Clone to rebind the three cached columns by name.
                this.columnidPredpr = base.Columns["idPredpr"];
                this.columnTabN = base.Columns["TabN"];
                this.columnfio = base.Columns["fio"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Column order is idPredpr, TabN, fio, which sets their ordinal positions 0, 1 and
                // 2 in Columns.
                this.columnidPredpr = new global::System.Data.DataColumn("idPredpr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnidPredpr);
                // TabN is stored as an integer, so a value read from a source must convert to int
                // to be accepted.
                this.columnTabN = new global::System.Data.DataColumn("TabN", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTabN);
                this.columnfio = new global::System.Data.DataColumn("fio", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnfio);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // NewRow on this table goes through this override, so every row it creates is a
                // tbMolRow.
                return new tbMolRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                // Must name the same class that NewRowFromBuilder returns so DataTable creates and
                // types rows consistently.
                return typeof(tbMolRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbPredprRow : global::System.Data.DataRow {
            
            private tbPredprDataTable tabletbPredpr;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbPredprRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the owning table cast to tbPredprDataTable; the cast holds because only
                // tbPredprDataTable builds this row type.
                this.tabletbPredpr = ((tbPredprDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbMolRow : global::System.Data.DataRow {
            
            private tbMolDataTable tabletbMol;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbMolRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the owner as tbMolDataTable; a row built by any other table would fail
                // this cast, but only tbMolDataTable creates tbMolRow.
                this.tabletbMol = ((tbMolDataTable)(this.Table));
            }
        }
    }
}
