// Typed DataSet dsChangeFactRecElements: the raw-material attributes the line dialog ChangeFactRecElements offers.
namespace Fenrator.Reception {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsChangeFactRecElements : global::System.Data.DataSet {
        
        /// <summary>
        /// Cached reference to the single table, so the typed property can return it without a
        /// lookup by name; InitClass sets it on construction and InitVars resets it after cloning.
        /// </summary>
        private SprPriznSyriaDataTable tableSprPriznSyria;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsChangeFactRecElements() {
            // InitClass runs between BeginInit and EndInit, so the table is added while the data
            // set is in its initialization state rather than as a live change.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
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
            // base.Clone copies the schema without the rows. The copy's table field is only
            // correct after InitVars points it at the table held in the copy's own Tables
            // collection.
            dsChangeFactRecElements cln = ((dsChangeFactRecElements)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            // The table is found by its name, so a renamed table leaves the field, and the
            // SprPriznSyria property, null; the check below skips column binding in that case.
            this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(base.Tables["SprPriznSyria"]));
            if ((this.tableSprPriznSyria != null)) {
                this.tableSprPriznSyria.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsChangeFactRecElements";
            this.Prefix = "";
            // Constraints are enforced, but this InitClass adds no key or unique constraint, so
            // rows with the same IDPriznSyria are accepted.
            this.EnforceConstraints = true;
            // The table is created here and then registered in Tables; both the field and the
            // collection hold the same instance from then on.
            this.tableSprPriznSyria = new SprPriznSyriaDataTable();
            base.Tables.Add(this.tableSprPriznSyria);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SprPriznSyriaDataTable : global::System.Data.DataTable {
            
            /// <summary>
            /// Column references are cached so that rows and callers do not look up the columns by
            /// name; InitClass and InitVars keep them set.
            /// </summary>
            private global::System.Data.DataColumn columnIDPriznSyria;
            private global::System.Data.DataColumn columnNamePriznSyria;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SprPriznSyriaDataTable() {
                // TableName is set before InitClass, and it is the name InitVars in the data set
                // uses to find this table again.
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
                // Called after cloning: rebinds the cached columns to the copy's columns by name,
                // and a missing name leaves the field null.
                this.columnIDPriznSyria = base.Columns["IDPriznSyria"];
                this.columnNamePriznSyria = base.Columns["NamePriznSyria"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Integer column with no expression (null); Element mapping writes it as a child
                // element when the data set is serialized to XML.
                this.columnIDPriznSyria = new global::System.Data.DataColumn("IDPriznSyria", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDPriznSyria);
                this.columnNamePriznSyria = new global::System.Data.DataColumn("NamePriznSyria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznSyria);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // Overriding the row factory makes NewRow on this table produce SprPriznSyriaRow
                // instances, so rows can be cast to the typed class.
                return new SprPriznSyriaRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                // Reports the typed row class to DataTable, matching what NewRowFromBuilder
                // creates.
                return typeof(SprPriznSyriaRow);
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
                // The row keeps its owning table cast to the typed class; the cast holds because
                // only SprPriznSyriaDataTable creates this row type.
                this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(this.Table));
            }
        }
    }
}
