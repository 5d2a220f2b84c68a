namespace IXTEREN.WareHouse.Produce {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class dsZamen : global::System.Data.DataSet {
        
        private tbZamenDataTable tabletbZamen;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsZamen() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbZamenDataTable tbZamen {
            get {
                return this.tabletbZamen;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            dsZamen cln = ((dsZamen)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tabletbZamen = ((tbZamenDataTable)(base.Tables["tbZamen"]));
            if ((this.tabletbZamen != null)) {
                this.tabletbZamen.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsZamen";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.tabletbZamen = new tbZamenDataTable();
            base.Tables.Add(this.tabletbZamen);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbZamenDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdZamen;
            private global::System.Data.DataColumn columnPNT1;
            private global::System.Data.DataColumn columnNameT1;
            private global::System.Data.DataColumn columnOstatok1;
            private global::System.Data.DataColumn columnPNT2;
            private global::System.Data.DataColumn columnNameT2;
            private global::System.Data.DataColumn columnOstatok2;
            private global::System.Data.DataColumn columnKoeff;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbZamenDataTable() {
                this.TableName = "tbZamen";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbZamenRow this[int index] {
                get {
                    return ((tbZamenRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbZamenRow AddtbZamenRow(int PNT1, string NameT1, decimal Ostatok1, int PNT2, string NameT2, decimal Ostatok2, double Koeff) {
                tbZamenRow rowtbZamenRow = ((tbZamenRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                    null,
                    PNT1,
                    NameT1,
                    Ostatok1,
                    PNT2,
                    NameT2,
                    Ostatok2,
                    Koeff};
                rowtbZamenRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbZamenRow);
                return rowtbZamenRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbZamenDataTable cln = ((tbZamenDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdZamen = base.Columns["IdZamen"];
                this.columnPNT1 = base.Columns["PNT1"];
                this.columnNameT1 = base.Columns["NameT1"];
                this.columnOstatok1 = base.Columns["Ostatok1"];
                this.columnPNT2 = base.Columns["PNT2"];
                this.columnNameT2 = base.Columns["NameT2"];
                this.columnOstatok2 = base.Columns["Ostatok2"];
                this.columnKoeff = base.Columns["Koeff"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdZamen = new global::System.Data.DataColumn("IdZamen", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdZamen);
                this.columnPNT1 = new global::System.Data.DataColumn("PNT1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT1);
                this.columnNameT1 = new global::System.Data.DataColumn("NameT1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT1);
                this.columnOstatok1 = new global::System.Data.DataColumn("Ostatok1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOstatok1);
                this.columnPNT2 = new global::System.Data.DataColumn("PNT2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT2);
                this.columnNameT2 = new global::System.Data.DataColumn("NameT2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT2);
                this.columnOstatok2 = new global::System.Data.DataColumn("Ostatok2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOstatok2);
                this.columnKoeff = new global::System.Data.DataColumn("Koeff", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKoeff);
                this.columnIdZamen.AutoIncrement = true;
                this.columnIdZamen.AutoIncrementSeed = -1;
                this.columnIdZamen.AutoIncrementStep = -1;
                this.columnIdZamen.AllowDBNull = false;
                this.columnIdZamen.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbZamenRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbZamenRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbZamenRow : global::System.Data.DataRow {
            
            private tbZamenDataTable tabletbZamen;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbZamenRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbZamen = ((tbZamenDataTable)(this.Table));
            }
        }
    }
}
