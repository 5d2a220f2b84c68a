namespace Pririrex.Document
{

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("dsDocument")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dsDocument : global::System.Data.DataSet
    {
        
        private dbo_selDocCaptionDataTable tabledbo_selDocCaption;
        
        private dbo_selDocStringDataTable tabledbo_selDocString;

        private dbo_CaptionPrintDataTable tabledbo_CaptionPrint;
        
        private global::System.Data.DataRelation relationdbo_selDocCaptiondbo_selDocString;
        
        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsDocument()
        {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dsDocument(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false)
        {
            if ((this.IsBinarySerialized(info, context) == true))
            {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema))
            {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["dbo_selDocCaption"] != null))
                {
                    base.Tables.Add(new dbo_selDocCaptionDataTable(ds.Tables["dbo_selDocCaption"]));
                }
                if ((ds.Tables["dbo_selDocString"] != null))
                {
                    base.Tables.Add(new dbo_selDocStringDataTable(ds.Tables["dbo_selDocString"]));
                }

                if ((ds.Tables["dbo_CaptionPrint"] != null))
                {
                    base.Tables.Add(new dbo_CaptionPrintDataTable(ds.Tables["dbo_CaptionPrint"]));
                }

                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else
            {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public dbo_selDocCaptionDataTable dbo_selDocCaption
        {
            get
            {
                return this.tabledbo_selDocCaption;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public dbo_selDocStringDataTable dbo_selDocString
        {
            get
            {
                return this.tabledbo_selDocString;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        [global::System.ComponentModel.Browsable(false)]
        public dbo_CaptionPrintDataTable dbo_CaptionPrint
        {
            get
            {
                return this.tabledbo_CaptionPrint;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [global::System.ComponentModel.Browsable(true)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode
        {
            get
            {
                return this._schemaSerializationMode;
            }
            set
            {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables
        {
            get
            {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations
        {
            get
            {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone()
        {
            dsDocument cln = ((dsDocument)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables()
        {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations()
        {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader)
        {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema))
            {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["dbo_selDocCaption"] != null))
                {
                    base.Tables.Add(new dbo_selDocCaptionDataTable(ds.Tables["dbo_selDocCaption"]));
                }
                if ((ds.Tables["dbo_selDocString"] != null))
                {
                    base.Tables.Add(new dbo_selDocStringDataTable(ds.Tables["dbo_selDocString"]));
                }
                if ((ds.Tables["dbo_CaptionPrint"] != null))
                {
                    base.Tables.Add(new dbo_CaptionPrintDataTable(ds.Tables["dbo_CaptionPrint"]));
                }

                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else
            {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable()
        {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars()
        {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable)
        {
            this.tabledbo_selDocCaption = ((dbo_selDocCaptionDataTable)(base.Tables["dbo_selDocCaption"]));
            if ((initTable == true))
            {
                if ((this.tabledbo_selDocCaption != null))
                {
                    this.tabledbo_selDocCaption.InitVars();
                }
            }
            this.tabledbo_selDocString = ((dbo_selDocStringDataTable)(base.Tables["dbo_selDocString"]));
            if ((initTable == true))
            {
                if ((this.tabledbo_selDocString != null))
                {
                    this.tabledbo_selDocString.InitVars();
                }
            }
            this.tabledbo_CaptionPrint = ((dbo_CaptionPrintDataTable)(base.Tables["dbo_CaptionPrint"]));
            if ((initTable == true))
            {
                if ((this.tabledbo_CaptionPrint != null))
                {
                    this.tabledbo_CaptionPrint.InitVars();
                }
            }
            this.relationdbo_selDocCaptiondbo_selDocString = this.Relations["dbo_selDocCaptiondbo_selDocString"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass()
        {
            this.DataSetName = "dsDocument";
            this.Prefix = "";
            this.Namespace = "http://www.tempuri.org/dsDocument.xsd";
            this.Locale = new global::System.Globalization.CultureInfo("en-US");
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabledbo_selDocCaption = new dbo_selDocCaptionDataTable();
            base.Tables.Add(this.tabledbo_selDocCaption);
            this.tabledbo_selDocString = new dbo_selDocStringDataTable();
            base.Tables.Add(this.tabledbo_selDocString);
            this.tabledbo_CaptionPrint = new dbo_CaptionPrintDataTable();
            base.Tables.Add(this.tabledbo_CaptionPrint);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("dbo_selDocCaptiondbo_selDocString", new global::System.Data.DataColumn[] {
                        this.tabledbo_selDocCaption.IdDocColumn}, new global::System.Data.DataColumn[] {
                        this.tabledbo_selDocString.IdDocColumn});
            this.tabledbo_selDocString.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationdbo_selDocCaptiondbo_selDocString = new global::System.Data.DataRelation("dbo_selDocCaptiondbo_selDocString", new global::System.Data.DataColumn[] {
                        this.tabledbo_selDocCaption.IdDocColumn}, new global::System.Data.DataColumn[] {
                        this.tabledbo_selDocString.IdDocColumn}, false);
            this.Relations.Add(this.relationdbo_selDocCaptiondbo_selDocString);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedbo_selDocCaption()
        {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedbo_selDocString()
        {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedbo_CaptionPrint()
        {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e)
        {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove))
            {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs)
        {
            dsDocument ds = new dsDocument();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        public delegate void dbo_selDocCaptionRowChangeEventHandler(object sender, dbo_selDocCaptionRowChangeEvent e);
        
        public delegate void dbo_selDocStringRowChangeEventHandler(object sender, dbo_selDocStringRowChangeEvent e);

        public delegate void dbo_CaptionPrintRowChangeEventHandler(object sender, dbo_CaptionPrintRowChangeEvent e);

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dbo_selDocCaptionDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable
        {
            
            private global::System.Data.DataColumn columnIdDoc;
            
            private global::System.Data.DataColumn columnNumDoc;
            
            private global::System.Data.DataColumn columnDateDoc;
            
            private global::System.Data.DataColumn columnIdGrOper;
            
            private global::System.Data.DataColumn columnNumOtch;

            private global::System.Data.DataColumn columnDateOtch;
            
            private global::System.Data.DataColumn columnnamePredprShort;
            
            private global::System.Data.DataColumn columnIdPredpr;
            
            private global::System.Data.DataColumn columnKodSkl;

            private global::System.Data.DataColumn columnVidDoc;
            
            private global::System.Data.DataColumn columnItogo;
            
            private global::System.Data.DataColumn columnItogoTov;
            
            private global::System.Data.DataColumn columnItogoTar;
            
            private global::System.Data.DataColumn columnItogoTovR;

            private global::System.Data.DataColumn columnItogoTarR;
            
            private dbo_selDocCaptionRowChangeEventHandler dbo_selDocCaptionRowChangingHandler;
            
            private dbo_selDocCaptionRowChangeEventHandler dbo_selDocCaptionRowChangedHandler;
            
            private dbo_selDocCaptionRowChangeEventHandler dbo_selDocCaptionRowDeletingHandler;
            
            private dbo_selDocCaptionRowChangeEventHandler dbo_selDocCaptionRowDeletedHandler;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocCaptionDataTable()
            {
                this.TableName = "dbo_selDocCaption";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dbo_selDocCaptionDataTable(global::System.Data.DataTable table)
            {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected dbo_selDocCaptionDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context)
            {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdDocColumn
            {
                get
                {
                    return this.columnIdDoc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumDocColumn
            {
                get
                {
                    return this.columnNumDoc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateDocColumn
            {
                get
                {
                    return this.columnDateDoc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdGrOperColumn
            {
                get
                {
                    return this.columnIdGrOper;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NumOtchColumn
            {
                get
                {
                    return this.columnNumOtch;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateOtchColumn
            {
                get
                {
                    return this.columnDateOtch;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn namePredprShortColumn
            {
                get
                {
                    return this.columnnamePredprShort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdPredprColumn
            {
                get
                {
                    return this.columnIdPredpr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KodSklColumn
            {
                get
                {
                    return this.columnKodSkl;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VidDocColumn
            {
                get
                {
                    return this.columnVidDoc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ItogoColumn
            {
                get
                {
                    return this.columnItogo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ItogoTovColumn
            {
                get
                {
                    return this.columnItogoTov;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ItogoTarColumn
            {
                get
                {
                    return this.columnItogoTar;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ItogoTovRColumn
            {
                get
                {
                    return this.columnItogoTovR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ItogoTarRColumn
            {
                get
                {
                    return this.columnItogoTarR;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocCaptionRow this[int index]
            {
                get
                {
                    return ((dbo_selDocCaptionRow)(this.Rows[index]));
                }
            }
            
            public event dbo_selDocCaptionRowChangeEventHandler dbo_selDocCaptionRowChanging
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_selDocCaptionRowChangingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_selDocCaptionRowChangingHandler -= value;
                }
            }
            
            public event dbo_selDocCaptionRowChangeEventHandler dbo_selDocCaptionRowChanged
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_selDocCaptionRowChangedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_selDocCaptionRowChangedHandler -= value;
                }
            }
            
            public event dbo_selDocCaptionRowChangeEventHandler dbo_selDocCaptionRowDeleting
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_selDocCaptionRowDeletingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_selDocCaptionRowDeletingHandler -= value;
                }
            }
            
            public event dbo_selDocCaptionRowChangeEventHandler dbo_selDocCaptionRowDeleted
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_selDocCaptionRowDeletedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_selDocCaptionRowDeletedHandler -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Adddbo_selDocCaptionRow(dbo_selDocCaptionRow row)
            {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocCaptionRow Adddbo_selDocCaptionRow(int NumDoc, System.DateTime DateDoc, short IdGrOper, short NumOtch, System.DateTime DateOtch, string namePredprShort, int IdPredpr, int KodSkl, byte VidDoc, decimal Itogo, decimal ItogoTov, decimal ItogoTar, decimal ItogoTovR, decimal ItogoTarR)
            {
                dbo_selDocCaptionRow rowdbo_selDocCaptionRow = ((dbo_selDocCaptionRow)(this.NewRow()));
                rowdbo_selDocCaptionRow.ItemArray = new object[] {
                        null,
                        NumDoc,
                        DateDoc,
                        IdGrOper,
                        NumOtch,
                        DateOtch,
                        namePredprShort,
                        IdPredpr,
                        KodSkl,
                        VidDoc,
                        Itogo,
                        ItogoTov,
                        ItogoTar,
                        ItogoTovR,
                        ItogoTarR};
                this.Rows.Add(rowdbo_selDocCaptionRow);
                return rowdbo_selDocCaptionRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone()
            {
                dbo_selDocCaptionDataTable cln = ((dbo_selDocCaptionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance()
            {
                return new dbo_selDocCaptionDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars()
            {
                this.columnIdDoc = base.Columns["IdDoc"];
                this.columnNumDoc = base.Columns["NumDoc"];
                this.columnDateDoc = base.Columns["DateDoc"];
                this.columnIdGrOper = base.Columns["IdGrOper"];
                this.columnNumOtch = base.Columns["NumOtch"];
                this.columnDateOtch = base.Columns["DateOtch"];
                this.columnnamePredprShort = base.Columns["namePredprShort"];
                this.columnIdPredpr = base.Columns["IdPredpr"];
                this.columnKodSkl = base.Columns["KodSkl"];
                this.columnVidDoc = base.Columns["VidDoc"];
                this.columnItogo = base.Columns["Itogo"];
                this.columnItogoTov = base.Columns["ItogoTov"];
                this.columnItogoTar = base.Columns["ItogoTar"];
                this.columnItogoTovR = base.Columns["ItogoTovR"];
                this.columnItogoTarR = base.Columns["ItogoTarR"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass()
            {
                this.columnIdDoc = new global::System.Data.DataColumn("IdDoc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdDoc);
                this.columnNumDoc = new global::System.Data.DataColumn("NumDoc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumDoc);
                this.columnDateDoc = new global::System.Data.DataColumn("DateDoc", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateDoc);
                this.columnIdGrOper = new global::System.Data.DataColumn("IdGrOper", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdGrOper);
                this.columnNumOtch = new global::System.Data.DataColumn("NumOtch", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumOtch);
                this.columnDateOtch = new global::System.Data.DataColumn("DateOtch", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateOtch);
                this.columnnamePredprShort = new global::System.Data.DataColumn("namePredprShort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnamePredprShort);
                this.columnIdPredpr = new global::System.Data.DataColumn("IdPredpr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdPredpr);
                this.columnKodSkl = new global::System.Data.DataColumn("KodSkl", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodSkl);
                this.columnVidDoc = new global::System.Data.DataColumn("VidDoc", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVidDoc);
                this.columnItogo = new global::System.Data.DataColumn("Itogo", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItogo);
                this.columnItogoTov = new global::System.Data.DataColumn("ItogoTov", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItogoTov);
                this.columnItogoTar = new global::System.Data.DataColumn("ItogoTar", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItogoTar);
                this.columnItogoTovR = new global::System.Data.DataColumn("ItogoTovR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItogoTovR);
                this.columnItogoTarR = new global::System.Data.DataColumn("ItogoTarR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnItogoTarR);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnIdDoc}, false));
                this.columnIdDoc.AutoIncrement = true;
                this.columnIdDoc.AllowDBNull = false;
                this.columnIdDoc.ReadOnly = true;
                this.columnIdDoc.Unique = true;
                this.columnNumDoc.AllowDBNull = false;
                this.columnDateDoc.AllowDBNull = false;
                this.columnIdGrOper.AllowDBNull = false;
                this.columnIdPredpr.AllowDBNull = false;
                this.columnKodSkl.AllowDBNull = false;
                this.columnVidDoc.AllowDBNull = false;
                this.columnItogo.DefaultValue = ((decimal)(0));
                this.columnItogoTov.DefaultValue = ((decimal)(0));
                this.columnItogoTar.DefaultValue = ((decimal)(0));
                this.columnItogoTovR.DefaultValue = ((decimal)(0));
                this.columnItogoTarR.DefaultValue = ((decimal)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocCaptionRow Newdbo_selDocCaptionRow()
            {
                return ((dbo_selDocCaptionRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder)
            {
                return new dbo_selDocCaptionRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType()
            {
                return typeof(dbo_selDocCaptionRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.dbo_selDocCaptionRowChangedHandler != null))
                {
                    this.dbo_selDocCaptionRowChangedHandler(this, new dbo_selDocCaptionRowChangeEvent(((dbo_selDocCaptionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.dbo_selDocCaptionRowChangingHandler != null))
                {
                    this.dbo_selDocCaptionRowChangingHandler(this, new dbo_selDocCaptionRowChangeEvent(((dbo_selDocCaptionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.dbo_selDocCaptionRowDeletedHandler != null))
                {
                    this.dbo_selDocCaptionRowDeletedHandler(this, new dbo_selDocCaptionRowChangeEvent(((dbo_selDocCaptionRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.dbo_selDocCaptionRowDeletingHandler != null))
                {
                    this.dbo_selDocCaptionRowDeletingHandler(this, new dbo_selDocCaptionRowChangeEvent(((dbo_selDocCaptionRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removedbo_selDocCaptionRow(dbo_selDocCaptionRow row)
            {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs)
            {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                dsDocument ds = new dsDocument();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "dbo_selDocCaptionDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dbo_selDocStringDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable
        {
            
            private global::System.Data.DataColumn columnIdStr;
            
            private global::System.Data.DataColumn columnPNT;
            
            private global::System.Data.DataColumn columnNameSyrie;
            
            private global::System.Data.DataColumn columnKolF;
            
            private global::System.Data.DataColumn columnCenO;

            private global::System.Data.DataColumn columnCenRoz;
            
            private global::System.Data.DataColumn columnEdIz;
            
            private global::System.Data.DataColumn columnIdDoc;
            
            private global::System.Data.DataColumn columnSertif;

            private global::System.Data.DataColumn columnKodGr;
            
            private global::System.Data.DataColumn columnpnt_as_key;
            
            private global::System.Data.DataColumn columnRemains;
            
            private global::System.Data.DataColumn columnnds;
            
            private global::System.Data.DataColumn columnnacposr;

            private global::System.Data.DataColumn columnskidpokup;
            
            private global::System.Data.DataColumn columnnacobpit;
            
            private global::System.Data.DataColumn columnnaltr;
            
            private global::System.Data.DataColumn columnskidpost;

            private global::System.Data.DataColumn columnnacopt;
            
            private global::System.Data.DataColumn columncenpriobr;
            
            private global::System.Data.DataColumn columnDateDoc;
            
            private global::System.Data.DataColumn columnCodeWarehouse;
            
            private dbo_selDocStringRowChangeEventHandler dbo_selDocStringRowChangingHandler;
            
            private dbo_selDocStringRowChangeEventHandler dbo_selDocStringRowChangedHandler;
            
            private dbo_selDocStringRowChangeEventHandler dbo_selDocStringRowDeletingHandler;
            
            private dbo_selDocStringRowChangeEventHandler dbo_selDocStringRowDeletedHandler;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocStringDataTable()
            {
                this.TableName = "dbo_selDocString";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dbo_selDocStringDataTable(global::System.Data.DataTable table)
            {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected dbo_selDocStringDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context)
            {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdStrColumn
            {
                get
                {
                    return this.columnIdStr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PNTColumn
            {
                get
                {
                    return this.columnPNT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameSyrieColumn
            {
                get
                {
                    return this.columnNameSyrie;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KolFColumn
            {
                get
                {
                    return this.columnKolF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CenOColumn
            {
                get
                {
                    return this.columnCenO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CenRozColumn
            {
                get
                {
                    return this.columnCenRoz;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EdIzColumn
            {
                get
                {
                    return this.columnEdIz;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdDocColumn
            {
                get
                {
                    return this.columnIdDoc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SertifColumn
            {
                get
                {
                    return this.columnSertif;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KodGrColumn
            {
                get
                {
                    return this.columnKodGr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pnt_as_keyColumn
            {
                get
                {
                    return this.columnpnt_as_key;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RemainsColumn
            {
                get
                {
                    return this.columnRemains;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ndsColumn
            {
                get
                {
                    return this.columnnds;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nacposrColumn
            {
                get
                {
                    return this.columnnacposr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn skidpokupColumn
            {
                get
                {
                    return this.columnskidpokup;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nacobpitColumn
            {
                get
                {
                    return this.columnnacobpit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn naltrColumn
            {
                get
                {
                    return this.columnnaltr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn skidpostColumn
            {
                get
                {
                    return this.columnskidpost;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nacoptColumn
            {
                get
                {
                    return this.columnnacopt;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn cenpriobrColumn
            {
                get
                {
                    return this.columncenpriobr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DateDocColumn
            {
                get
                {
                    return this.columnDateDoc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CodeWarehouseColumn
            {
                get
                {
                    return this.columnCodeWarehouse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocStringRow this[int index]
            {
                get
                {
                    return ((dbo_selDocStringRow)(this.Rows[index]));
                }
            }
            
            public event dbo_selDocStringRowChangeEventHandler dbo_selDocStringRowChanging
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_selDocStringRowChangingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_selDocStringRowChangingHandler -= value;
                }
            }
            
            public event dbo_selDocStringRowChangeEventHandler dbo_selDocStringRowChanged
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_selDocStringRowChangedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_selDocStringRowChangedHandler -= value;
                }
            }
            
            public event dbo_selDocStringRowChangeEventHandler dbo_selDocStringRowDeleting
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_selDocStringRowDeletingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_selDocStringRowDeletingHandler -= value;
                }
            }
            
            public event dbo_selDocStringRowChangeEventHandler dbo_selDocStringRowDeleted
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_selDocStringRowDeletedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_selDocStringRowDeletedHandler -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Adddbo_selDocStringRow(dbo_selDocStringRow row)
            {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocStringRow Adddbo_selDocStringRow(int PNT, string NameSyrie, decimal KolF, decimal CenO, decimal CenRoz, string EdIz, dbo_selDocCaptionRow parentdbo_selDocCaptionRowBydbo_selDocCaptiondbo_selDocString, string Sertif, byte KodGr, int pnt_as_key, decimal Remains, decimal nds, decimal nacposr, decimal skidpokup, decimal nacobpit, decimal naltr, decimal skidpost, decimal nacopt, decimal cenpriobr, System.DateTime DateDoc, int CodeWarehouse)
            {
                dbo_selDocStringRow rowdbo_selDocStringRow = ((dbo_selDocStringRow)(this.NewRow()));
                rowdbo_selDocStringRow.ItemArray = new object[] {
                        null,
                        PNT,
                        NameSyrie,
                        KolF,
                        CenO,
                        CenRoz,
                        EdIz,
                        parentdbo_selDocCaptionRowBydbo_selDocCaptiondbo_selDocString[0],
                        Sertif,
                        KodGr,
                        pnt_as_key,
                        Remains,
                        nds,
                        nacposr,
                        skidpokup,
                        nacobpit,
                        naltr,
                        skidpost,
                        nacopt,
                        cenpriobr,
                        DateDoc,
                        CodeWarehouse};
                this.Rows.Add(rowdbo_selDocStringRow);
                return rowdbo_selDocStringRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone()
            {
                dbo_selDocStringDataTable cln = ((dbo_selDocStringDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance()
            {
                return new dbo_selDocStringDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars()
            {
                this.columnIdStr = base.Columns["IdStr"];
                this.columnPNT = base.Columns["PNT"];
                this.columnNameSyrie = base.Columns["NameSyrie"];
                this.columnKolF = base.Columns["KolF"];
                this.columnCenO = base.Columns["CenO"];
                this.columnCenRoz = base.Columns["CenRoz"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnIdDoc = base.Columns["IdDoc"];
                this.columnSertif = base.Columns["Sertif"];
                this.columnKodGr = base.Columns["KodGr"];
                this.columnpnt_as_key = base.Columns["pnt_as_key"];
                this.columnRemains = base.Columns["Remains"];
                this.columnnds = base.Columns["nds"];
                this.columnnacposr = base.Columns["nacposr"];
                this.columnskidpokup = base.Columns["skidpokup"];
                this.columnnacobpit = base.Columns["nacobpit"];
                this.columnnaltr = base.Columns["naltr"];
                this.columnskidpost = base.Columns["skidpost"];
                this.columnnacopt = base.Columns["nacopt"];
                this.columncenpriobr = base.Columns["cenpriobr"];
                this.columnDateDoc = base.Columns["DateDoc"];
                this.columnCodeWarehouse = base.Columns["CodeWarehouse"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass()
            {
                this.columnIdStr = new global::System.Data.DataColumn("IdStr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdStr);
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnNameSyrie = new global::System.Data.DataColumn("NameSyrie", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSyrie);
                this.columnKolF = new global::System.Data.DataColumn("KolF", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKolF);
                this.columnCenO = new global::System.Data.DataColumn("CenO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenO);
                this.columnCenRoz = new global::System.Data.DataColumn("CenRoz", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenRoz);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnIdDoc = new global::System.Data.DataColumn("IdDoc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdDoc);
                this.columnSertif = new global::System.Data.DataColumn("Sertif", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSertif);
                this.columnKodGr = new global::System.Data.DataColumn("KodGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodGr);
                this.columnpnt_as_key = new global::System.Data.DataColumn("pnt_as_key", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpnt_as_key);
                this.columnRemains = new global::System.Data.DataColumn("Remains", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemains);
                this.columnnds = new global::System.Data.DataColumn("nds", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnds);
                this.columnnacposr = new global::System.Data.DataColumn("nacposr", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnacposr);
                this.columnskidpokup = new global::System.Data.DataColumn("skidpokup", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnskidpokup);
                this.columnnacobpit = new global::System.Data.DataColumn("nacobpit", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnacobpit);
                this.columnnaltr = new global::System.Data.DataColumn("naltr", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnaltr);
                this.columnskidpost = new global::System.Data.DataColumn("skidpost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnskidpost);
                this.columnnacopt = new global::System.Data.DataColumn("nacopt", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnacopt);
                this.columncenpriobr = new global::System.Data.DataColumn("cenpriobr", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncenpriobr);
                this.columnDateDoc = new global::System.Data.DataColumn("DateDoc", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDateDoc);
                this.columnCodeWarehouse = new global::System.Data.DataColumn("CodeWarehouse", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCodeWarehouse);
                this.columnIdStr.AutoIncrement = true;
                this.columnIdStr.AllowDBNull = false;
                this.columnIdStr.ReadOnly = true;
                this.columnPNT.AllowDBNull = false;
                this.columnCenO.DefaultValue = ((decimal)(0));
                this.columnIdDoc.AllowDBNull = false;
                this.columnKodGr.AllowDBNull = false;
                this.columnnds.DefaultValue = ((decimal)(0));
                this.columnskidpokup.DefaultValue = ((decimal)(0));
                this.columnnacobpit.DefaultValue = ((decimal)(0));
                this.columnnaltr.DefaultValue = ((decimal)(0));
                this.columnskidpost.DefaultValue = ((decimal)(0));
                this.columnnacopt.DefaultValue = ((decimal)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocStringRow Newdbo_selDocStringRow()
            {
                return ((dbo_selDocStringRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder)
            {
                return new dbo_selDocStringRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType()
            {
                return typeof(dbo_selDocStringRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.dbo_selDocStringRowChangedHandler != null))
                {
                    this.dbo_selDocStringRowChangedHandler(this, new dbo_selDocStringRowChangeEvent(((dbo_selDocStringRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.dbo_selDocStringRowChangingHandler != null))
                {
                    this.dbo_selDocStringRowChangingHandler(this, new dbo_selDocStringRowChangeEvent(((dbo_selDocStringRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.dbo_selDocStringRowDeletedHandler != null))
                {
                    this.dbo_selDocStringRowDeletedHandler(this, new dbo_selDocStringRowChangeEvent(((dbo_selDocStringRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.dbo_selDocStringRowDeletingHandler != null))
                {
                    this.dbo_selDocStringRowDeletingHandler(this, new dbo_selDocStringRowChangeEvent(((dbo_selDocStringRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removedbo_selDocStringRow(dbo_selDocStringRow row)
            {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs)
            {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                dsDocument ds = new dsDocument();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "dbo_selDocStringDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dbo_CaptionPrintDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable
        {
            
            private global::System.Data.DataColumn columnIdDoc;
            
            private global::System.Data.DataColumn columnIdPredpr;
            
            private global::System.Data.DataColumn columnKodSkl;

            private global::System.Data.DataColumn columnUNNPlatPred;

            private global::System.Data.DataColumn columnOKPOPlatPred;
            
            private global::System.Data.DataColumn columnUNNPlatSkl;

            private global::System.Data.DataColumn columnOKPOPlatSkl;

            private global::System.Data.DataColumn columnLICPlatPred;
            
            private global::System.Data.DataColumn columnLICPlatSkl;

            private global::System.Data.DataColumn columnNamePred;

            private global::System.Data.DataColumn columnNameSkl;
            
            private global::System.Data.DataColumn columnNamePlatSkl;

            private global::System.Data.DataColumn columnFioDir;

            private global::System.Data.DataColumn columnFIOGlBuh;
            
            private global::System.Data.DataColumn columnRschetPlatPred;

            private global::System.Data.DataColumn columnTownPred;

            private global::System.Data.DataColumn columnStHoFlPred;

            private global::System.Data.DataColumn columnTownPlatSkl;
            
            private global::System.Data.DataColumn columnStHoFlPlatSkl;
            
            private global::System.Data.DataColumn columnPhonePlatSkl;

            private global::System.Data.DataColumn columnFaxPlatSkl;

            private global::System.Data.DataColumn columnStHoFlPlatPredpr;
            
            private global::System.Data.DataColumn columnTownPlatPredpr;

            private global::System.Data.DataColumn columnPhonePlatPredpr;

            private global::System.Data.DataColumn columnFaxPlatPredpr;
            
            private global::System.Data.DataColumn columnBankPlatPred;

            private global::System.Data.DataColumn columnTownBankPred;

            private global::System.Data.DataColumn columnRschetPlatSkl;
            
            private global::System.Data.DataColumn columnBankPlatSkl;

            private global::System.Data.DataColumn columnTownBankSkl;
            
            private global::System.Data.DataColumn columnDogov;
            
            private global::System.Data.DataColumn columnNamePlatPredpr;

            private global::System.Data.DataColumn columnKodMFOPlatPred;

            private global::System.Data.DataColumn columnKodMFOPlatSkl;

            private dbo_CaptionPrintRowChangeEventHandler dbo_CaptionPrintRowChangingHandler;

            private dbo_CaptionPrintRowChangeEventHandler dbo_CaptionPrintRowChangedHandler;

            private dbo_CaptionPrintRowChangeEventHandler dbo_CaptionPrintRowDeletingHandler;

            private dbo_CaptionPrintRowChangeEventHandler dbo_CaptionPrintRowDeletedHandler;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_CaptionPrintDataTable()
            {
                this.TableName = "dbo_CaptionPrint";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dbo_CaptionPrintDataTable(global::System.Data.DataTable table)
            {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected dbo_CaptionPrintDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context)
            {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdDocColumn
            {
                get
                {
                    return this.columnIdDoc;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdPredprColumn
            {
                get
                {
                    return this.columnIdPredpr;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KodSklColumn
            {
                get
                {
                    return this.columnKodSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UNNPlatPredColumn
            {
                get
                {
                    return this.columnUNNPlatPred;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OKPOPlatPredColumn
            {
                get
                {
                    return this.columnOKPOPlatPred;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UNNPlatSklColumn
            {
                get
                {
                    return this.columnUNNPlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OKPOPlatSklColumn
            {
                get
                {
                    return this.columnOKPOPlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LICPlatPredColumn
            {
                get
                {
                    return this.columnLICPlatPred;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LICPlatSklColumn
            {
                get
                {
                    return this.columnLICPlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NamePredColumn
            {
                get
                {
                    return this.columnNamePred;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameSklColumn
            {
                get
                {
                    return this.columnNameSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NamePlatSklColumn
            {
                get
                {
                    return this.columnNamePlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FioDirColumn
            {
                get
                {
                    return this.columnFioDir;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FIOGlBuhColumn
            {
                get
                {
                    return this.columnFIOGlBuh;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RschetPlatPredColumn
            {
                get
                {
                    return this.columnRschetPlatPred;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TownPredColumn
            {
                get
                {
                    return this.columnTownPred;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StHoFlPredColumn
            {
                get
                {
                    return this.columnStHoFlPred;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TownPlatSklColumn
            {
                get
                {
                    return this.columnTownPlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StHoFlPlatSklColumn
            {
                get
                {
                    return this.columnStHoFlPlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PhonePlatSklColumn
            {
                get
                {
                    return this.columnPhonePlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FaxPlatSklColumn
            {
                get
                {
                    return this.columnFaxPlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StHoFlPlatPredprColumn
            {
                get
                {
                    return this.columnStHoFlPlatPredpr;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TownPlatPredprColumn
            {
                get
                {
                    return this.columnTownPlatPredpr;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PhonePlatPredprColumn
            {
                get
                {
                    return this.columnPhonePlatPredpr;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FaxPlatPredprColumn
            {
                get
                {
                    return this.columnFaxPlatPredpr;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BankPlatPredColumn
            {
                get
                {
                    return this.columnBankPlatPred;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TownBankPredColumn
            {
                get
                {
                    return this.columnTownBankPred;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RschetPlatSklColumn
            {
                get
                {
                    return this.columnRschetPlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BankPlatSklColumn
            {
                get
                {
                    return this.columnBankPlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TownBankSklColumn
            {
                get
                {
                    return this.columnTownBankSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DogovColumn
            {
                get
                {
                    return this.columnDogov;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NamePlatPredprColumn
            {
                get
                {
                    return this.columnNamePlatPredpr;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KodMFOPlatPredColumn
            {
                get
                {
                    return this.columnKodMFOPlatPred;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KodMFOPlatSklColumn
            {
                get
                {
                    return this.columnKodMFOPlatSkl;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_CaptionPrintRow this[int index]
            {
                get
                {
                    return ((dbo_CaptionPrintRow)(this.Rows[index]));
                }
            }

            public event dbo_CaptionPrintRowChangeEventHandler dbo_CaptionPrintRowChanging
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_CaptionPrintRowChangingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_CaptionPrintRowChangingHandler -= value;
                }
            }

            public event dbo_CaptionPrintRowChangeEventHandler dbo_CaptionPrintRowChanged
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_CaptionPrintRowChangedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_CaptionPrintRowChangedHandler -= value;
                }
            }

            public event dbo_CaptionPrintRowChangeEventHandler dbo_CaptionPrintRowDeleting
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_CaptionPrintRowDeletingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_CaptionPrintRowDeletingHandler -= value;
                }
            }

            public event dbo_CaptionPrintRowChangeEventHandler dbo_CaptionPrintRowDeleted
            {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add
                {
                    this.dbo_CaptionPrintRowDeletedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove
                {
                    this.dbo_CaptionPrintRowDeletedHandler -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Adddbo_CaptionPrintRow(dbo_CaptionPrintRow row)
            {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_CaptionPrintRow Adddbo_CaptionPrintRow(int IdDoc, short IdPredpr, short KodSkl,
                string UNNPlatPred, string OKPOPlatPred, string UNNPlatSkl, string OKPOPlatSkl, string LICPlatPred, string LICPlatSkl,
                string NamePred, string NameSkl, string NamePlatSkl,
                string FioDir, string FIOGlBuh, string RschetPlatPred,
                string TownPred, string StHoFlPred,
                string TownPlatSkl, string StHoFlPlatSkl, string PhonePlatSkl, string FaxPlatSkl,
                string StHoFlPlatPredpr, string TownPlatPredpr, string PhonePlatPredpr, string FaxPlatPredpr, string BankPlatPred, string TownBankPred,
                string RschetPlatSkl, string BankPlatSkl, string TownBankSkl, string Dogov, string NamePlatPredpr, string KodMFOPlatPred, string KodMFOPlatSkl)
            {
                dbo_CaptionPrintRow rowdbo_CaptionPrintRow = ((dbo_CaptionPrintRow)(this.NewRow()));
                rowdbo_CaptionPrintRow.ItemArray = new object[] {
                        IdDoc,
                        IdPredpr,
                        KodSkl,
                        UNNPlatPred,
                        OKPOPlatPred,

                        UNNPlatSkl,
                        OKPOPlatSkl,

                        LICPlatPred,
                        LICPlatSkl,

                        NamePred,
                        NameSkl,
                        NamePlatSkl,

                        FioDir,
                        FIOGlBuh,
                        RschetPlatPred,

                        TownPred,
                        StHoFlPred,

                        TownPlatSkl,
                        StHoFlPlatSkl,
                        PhonePlatSkl,
                        FaxPlatSkl,

                        StHoFlPlatPredpr,
                        TownPlatPredpr,
                        PhonePlatPredpr,
                        FaxPlatPredpr,
                        BankPlatPred, 
                        TownBankPred,

                        RschetPlatSkl,
                        BankPlatSkl, 
                        TownBankSkl,
                        Dogov,
                        NamePlatPredpr,

                        KodMFOPlatPred,
                        KodMFOPlatSkl
                              };
                this.Rows.Add(rowdbo_CaptionPrintRow);
                return rowdbo_CaptionPrintRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone()
            {
                dbo_CaptionPrintDataTable cln = ((dbo_CaptionPrintDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance()
            {
                return new dbo_CaptionPrintDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars()
            {
                this.columnIdDoc = base.Columns["IdDoc"];
                this.columnIdPredpr = base.Columns["IdPredpr"];
                this.columnKodSkl = base.Columns["KodSkl"];
                this.columnUNNPlatPred = base.Columns["UNNPlatPred"];
                this.columnOKPOPlatPred = base.Columns["OKPOPlatPred"];
                this.columnUNNPlatSkl = base.Columns["UNNPlatSkl"];
                this.columnOKPOPlatSkl = base.Columns["OKPOPlatSkl"];
                this.columnLICPlatPred = base.Columns["LICPlatPred"];
                this.columnLICPlatSkl = base.Columns["LICPlatSkl"];
                this.columnNamePred = base.Columns["NamePred"];
                this.columnNameSkl = base.Columns["NameSkl"];
                this.columnNamePlatSkl = base.Columns["NamePlatSkl"];
                this.columnFioDir = base.Columns["FioDir"];
                this.columnFIOGlBuh = base.Columns["FIOGlBuh"];
                this.columnRschetPlatPred = base.Columns["RschetPlatPred"];
                this.columnTownPred = base.Columns["TownPred"];
                this.columnStHoFlPred = base.Columns["StHoFlPred"];
                this.columnTownPlatSkl = base.Columns["TownPlatSkl"];
                this.columnStHoFlPlatSkl = base.Columns["StHoFlPlatSkl"];
                this.columnPhonePlatSkl = base.Columns["PhonePlatSkl"];
                this.columnFaxPlatSkl = base.Columns["FaxPlatSkl"];
                this.columnStHoFlPlatPredpr = base.Columns["StHoFlPlatPredpr"];
                this.columnTownPlatPredpr = base.Columns["TownPlatPredpr"];
                this.columnPhonePlatPredpr = base.Columns["PhonePlatPredpr"];
                this.columnFaxPlatPredpr = base.Columns["FaxPlatPredpr"];
                this.columnBankPlatPred = base.Columns["BankPlatPred"];
                this.columnTownBankPred = base.Columns["TownBankPred"];
                this.columnRschetPlatSkl = base.Columns["RschetPlatSkl"];
                this.columnBankPlatSkl = base.Columns["BankPlatSkl"];
                this.columnTownBankSkl = base.Columns["TownBankSkl"];
                this.columnDogov = base.Columns["Dogov"];
                this.columnNamePlatPredpr = base.Columns["NamePlatPredpr"];
                this.columnKodMFOPlatPred = base.Columns["KodMFOPlatPred"];
                this.columnKodMFOPlatSkl = base.Columns["KodMFOPlatSkl"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass()
            {
                this.columnIdDoc = new global::System.Data.DataColumn("IdDoc", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdDoc);
                this.columnIdPredpr = new global::System.Data.DataColumn("IdPredpr", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdPredpr);
                this.columnKodSkl = new global::System.Data.DataColumn("KodSkl", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodSkl);
                this.columnUNNPlatPred = new global::System.Data.DataColumn("UNNPlatPred", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUNNPlatPred);
                this.columnOKPOPlatPred = new global::System.Data.DataColumn("OKPOPlatPred", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOKPOPlatPred);
                this.columnUNNPlatSkl = new global::System.Data.DataColumn("UNNPlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUNNPlatSkl);
                this.columnOKPOPlatSkl = new global::System.Data.DataColumn("OKPOPlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOKPOPlatSkl);
                this.columnLICPlatPred = new global::System.Data.DataColumn("LICPlatPred", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLICPlatPred);
                this.columnLICPlatSkl = new global::System.Data.DataColumn("LICPlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLICPlatSkl);
                this.columnNamePred = new global::System.Data.DataColumn("NamePred", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePred);
                this.columnNameSkl = new global::System.Data.DataColumn("NameSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSkl);
                this.columnNamePlatSkl = new global::System.Data.DataColumn("NamePlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePlatSkl);
                this.columnFioDir = new global::System.Data.DataColumn("FioDir", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFioDir);
                this.columnFIOGlBuh = new global::System.Data.DataColumn("FIOGlBuh", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFIOGlBuh);
                this.columnRschetPlatPred = new global::System.Data.DataColumn("RschetPlatPred", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRschetPlatPred);
                this.columnTownPred = new global::System.Data.DataColumn("TownPred", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTownPred);
                this.columnStHoFlPred = new global::System.Data.DataColumn("StHoFlPred", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStHoFlPred);
                this.columnTownPlatSkl = new global::System.Data.DataColumn("TownPlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTownPlatSkl);
                this.columnStHoFlPlatSkl = new global::System.Data.DataColumn("StHoFlPlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStHoFlPlatSkl);
                this.columnPhonePlatSkl = new global::System.Data.DataColumn("PhonePlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPhonePlatSkl);
                this.columnFaxPlatSkl = new global::System.Data.DataColumn("FaxPlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFaxPlatSkl);
                this.columnStHoFlPlatPredpr = new global::System.Data.DataColumn("StHoFlPlatPredpr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStHoFlPlatPredpr);
                this.columnTownPlatPredpr = new global::System.Data.DataColumn("TownPlatPredpr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTownPlatPredpr);
                this.columnPhonePlatPredpr = new global::System.Data.DataColumn("PhonePlatPredpr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPhonePlatPredpr);
                this.columnFaxPlatPredpr = new global::System.Data.DataColumn("FaxPlatPredpr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFaxPlatPredpr);
                this.columnBankPlatPred = new global::System.Data.DataColumn("BankPlatPred", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBankPlatPred);
                this.columnTownBankPred = new global::System.Data.DataColumn("TownBankPred", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTownBankPred);
                this.columnRschetPlatSkl = new global::System.Data.DataColumn("RschetPlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRschetPlatSkl);
                this.columnBankPlatSkl = new global::System.Data.DataColumn("BankPlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBankPlatSkl);
                this.columnTownBankSkl = new global::System.Data.DataColumn("TownBankSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTownBankSkl);
                this.columnDogov = new global::System.Data.DataColumn("Dogov", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDogov);
                this.columnNamePlatPredpr = new global::System.Data.DataColumn("NamePlatPredpr", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePlatPredpr);
                this.columnKodMFOPlatPred = new global::System.Data.DataColumn("KodMFOPlatPred", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodMFOPlatPred);
                this.columnKodMFOPlatSkl = new global::System.Data.DataColumn("KodMFOPlatSkl", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodMFOPlatSkl);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_CaptionPrintRow Newdbo_CaptionPrintRow()
            {
                return ((dbo_CaptionPrintRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder)
            {
                return new dbo_CaptionPrintRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType()
            {
                return typeof(dbo_CaptionPrintRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.dbo_CaptionPrintRowChangedHandler != null))
                {
                    this.dbo_CaptionPrintRowChangedHandler(this, new dbo_CaptionPrintRowChangeEvent(((dbo_CaptionPrintRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.dbo_CaptionPrintRowChangingHandler != null))
                {
                    this.dbo_CaptionPrintRowChangingHandler(this, new dbo_CaptionPrintRowChangeEvent(((dbo_CaptionPrintRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.dbo_CaptionPrintRowDeletedHandler != null))
                {
                    this.dbo_CaptionPrintRowDeletedHandler(this, new dbo_CaptionPrintRowChangeEvent(((dbo_CaptionPrintRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.dbo_CaptionPrintRowDeletingHandler != null))
                {
                    this.dbo_CaptionPrintRowDeletingHandler(this, new dbo_CaptionPrintRowChangeEvent(((dbo_CaptionPrintRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removedbo_CaptionPrintRow(dbo_CaptionPrintRow row)
            {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs)
            {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                dsDocument ds = new dsDocument();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "dbo_CaptionPrintDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dbo_selDocCaptionRow : global::System.Data.DataRow
        {
            
            private dbo_selDocCaptionDataTable tabledbo_selDocCaption;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dbo_selDocCaptionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabledbo_selDocCaption = ((dbo_selDocCaptionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdDoc
            {
                get
                {
                    return ((int)(this[this.tabledbo_selDocCaption.IdDocColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocCaption.IdDocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumDoc
            {
                get
                {
                    return ((int)(this[this.tabledbo_selDocCaption.NumDocColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocCaption.NumDocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateDoc
            {
                get
                {
                    return ((global::System.DateTime)(this[this.tabledbo_selDocCaption.DateDocColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocCaption.DateDocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short IdGrOper
            {
                get
                {
                    return ((short)(this[this.tabledbo_selDocCaption.IdGrOperColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocCaption.IdGrOperColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short NumOtch
            {
                get
                {
                    try
                    {
                        return ((short)(this[this.tabledbo_selDocCaption.NumOtchColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumOtch\' in table \'dbo_selDocCaption\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocCaption.NumOtchColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateOtch
            {
                get
                {
                    try
                    {
                        return ((global::System.DateTime)(this[this.tabledbo_selDocCaption.DateOtchColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOtch\' in table \'dbo_selDocCaption\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocCaption.DateOtchColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string namePredprShort
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_selDocCaption.namePredprShortColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'namePredprShort\' in table \'dbo_selDocCaption\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocCaption.namePredprShortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdPredpr
            {
                get
                {
                    return ((int)(this[this.tabledbo_selDocCaption.IdPredprColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocCaption.IdPredprColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int KodSkl
            {
                get
                {
                    return ((int)(this[this.tabledbo_selDocCaption.KodSklColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocCaption.KodSklColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte VidDoc
            {
                get
                {
                    return ((byte)(this[this.tabledbo_selDocCaption.VidDocColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocCaption.VidDocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Itogo
            {
                get
                {
                    try
                    {
                        return ((decimal)(this[this.tabledbo_selDocCaption.ItogoColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Itogo\' in table \'dbo_selDocCaption\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocCaption.ItogoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ItogoTov
            {
                get
                {
                    try
                    {
                        return ((decimal)(this[this.tabledbo_selDocCaption.ItogoTovColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItogoTov\' in table \'dbo_selDocCaption\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocCaption.ItogoTovColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ItogoTar
            {
                get
                {
                    try
                    {
                        return ((decimal)(this[this.tabledbo_selDocCaption.ItogoTarColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItogoTar\' in table \'dbo_selDocCaption\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocCaption.ItogoTarColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ItogoTovR
            {
                get
                {
                    try
                    {
                        return ((decimal)(this[this.tabledbo_selDocCaption.ItogoTovRColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItogoTovR\' in table \'dbo_selDocCaption\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocCaption.ItogoTovRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal ItogoTarR
            {
                get
                {
                    try
                    {
                        return ((decimal)(this[this.tabledbo_selDocCaption.ItogoTarRColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'ItogoTarR\' in table \'dbo_selDocCaption\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocCaption.ItogoTarRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumOtchNull()
            {
                return this.IsNull(this.tabledbo_selDocCaption.NumOtchColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumOtchNull()
            {
                this[this.tabledbo_selDocCaption.NumOtchColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateOtchNull()
            {
                return this.IsNull(this.tabledbo_selDocCaption.DateOtchColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateOtchNull()
            {
                this[this.tabledbo_selDocCaption.DateOtchColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnamePredprShortNull()
            {
                return this.IsNull(this.tabledbo_selDocCaption.namePredprShortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnamePredprShortNull()
            {
                this[this.tabledbo_selDocCaption.namePredprShortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsItogoNull()
            {
                return this.IsNull(this.tabledbo_selDocCaption.ItogoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetItogoNull()
            {
                this[this.tabledbo_selDocCaption.ItogoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsItogoTovNull()
            {
                return this.IsNull(this.tabledbo_selDocCaption.ItogoTovColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetItogoTovNull()
            {
                this[this.tabledbo_selDocCaption.ItogoTovColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsItogoTarNull()
            {
                return this.IsNull(this.tabledbo_selDocCaption.ItogoTarColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetItogoTarNull()
            {
                this[this.tabledbo_selDocCaption.ItogoTarColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsItogoTovRNull()
            {
                return this.IsNull(this.tabledbo_selDocCaption.ItogoTovRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetItogoTovRNull()
            {
                this[this.tabledbo_selDocCaption.ItogoTovRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsItogoTarRNull()
            {
                return this.IsNull(this.tabledbo_selDocCaption.ItogoTarRColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetItogoTarRNull()
            {
                this[this.tabledbo_selDocCaption.ItogoTarRColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocStringRow[] Getdbo_selDocStringRows()
            {
                return ((dbo_selDocStringRow[])(this.GetChildRows(this.Table.ChildRelations["dbo_selDocCaptiondbo_selDocString"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dbo_selDocStringRow : global::System.Data.DataRow
        {
            
            private dbo_selDocStringDataTable tabledbo_selDocString;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dbo_selDocStringRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabledbo_selDocString = ((dbo_selDocStringDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdStr
            {
                get
                {
                    return ((int)(this[this.tabledbo_selDocString.IdStrColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocString.IdStrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PNT
            {
                get
                {
                    return ((int)(this[this.tabledbo_selDocString.PNTColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocString.PNTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameSyrie
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_selDocString.NameSyrieColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameSyrie\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.NameSyrieColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal KolF
            {
                get
                {
                    try
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.KolFColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'KolF\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.KolFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CenO
            {
                get
                {
                    try
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.CenOColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CenO\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.CenOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CenRoz
            {
                get
                {
                    try
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.CenRozColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CenRoz\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.CenRozColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string EdIz
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_selDocString.EdIzColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'EdIz\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.EdIzColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdDoc
            {
                get
                {
                    return ((int)(this[this.tabledbo_selDocString.IdDocColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocString.IdDocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Sertif
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_selDocString.SertifColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Sertif\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.SertifColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte KodGr
            {
                get
                {
                    return ((byte)(this[this.tabledbo_selDocString.KodGrColumn]));
                }
                set
                {
                    this[this.tabledbo_selDocString.KodGrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int pnt_as_key
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.tabledbo_selDocString.pnt_as_keyColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'pnt_as_key\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.pnt_as_keyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Remains
            {
                get
                {
                    try
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.RemainsColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Remains\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.RemainsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal nds
            {
                get
                {
                    if ((this.IsndsNull() == true))
                    {
                        return ((decimal)(0));
                    }
                    else
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.ndsColumn]));
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.ndsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal nacposr
            {
                get
                {
                    if ((this.IsnacposrNull() == true))
                    {
                        return ((decimal)(0));
                    }
                    else
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.nacposrColumn]));
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.nacposrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal skidpokup
            {
                get
                {
                    if ((this.IsskidpokupNull() == true))
                    {
                        return ((decimal)(0));
                    }
                    else
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.skidpokupColumn]));
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.skidpokupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal nacobpit
            {
                get
                {
                    if ((this.IsnacobpitNull() == true))
                    {
                        return ((decimal)(0));
                    }
                    else
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.nacobpitColumn]));
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.nacobpitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal naltr
            {
                get
                {
                    if ((this.IsnaltrNull() == true))
                    {
                        return ((decimal)(0));
                    }
                    else
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.naltrColumn]));
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.naltrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal skidpost
            {
                get
                {
                    if ((this.IsskidpostNull() == true))
                    {
                        return ((decimal)(0));
                    }
                    else
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.skidpostColumn]));
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.skidpostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal nacopt
            {
                get
                {
                    if ((this.IsnacoptNull() == true))
                    {
                        return ((decimal)(0));
                    }
                    else
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.nacoptColumn]));
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.nacoptColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal cenpriobr
            {
                get
                {
                    try
                    {
                        return ((decimal)(this[this.tabledbo_selDocString.cenpriobrColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'cenpriobr\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.cenpriobrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateDoc
            {
                get
                {
                    try
                    {
                        return ((global::System.DateTime)(this[this.tabledbo_selDocString.DateDocColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateDoc\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.DateDocColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CodeWarehouse
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.tabledbo_selDocString.CodeWarehouseColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'CodeWarehouse\' in table \'dbo_selDocString\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_selDocString.CodeWarehouseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocCaptionRow dbo_selDocCaptionRow
            {
                get
                {
                    return ((dbo_selDocCaptionRow)(this.GetParentRow(this.Table.ParentRelations["dbo_selDocCaptiondbo_selDocString"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["dbo_selDocCaptiondbo_selDocString"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameSyrieNull()
            {
                return this.IsNull(this.tabledbo_selDocString.NameSyrieColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameSyrieNull()
            {
                this[this.tabledbo_selDocString.NameSyrieColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKolFNull()
            {
                return this.IsNull(this.tabledbo_selDocString.KolFColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKolFNull()
            {
                this[this.tabledbo_selDocString.KolFColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCenONull()
            {
                return this.IsNull(this.tabledbo_selDocString.CenOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCenONull()
            {
                this[this.tabledbo_selDocString.CenOColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCenRozNull()
            {
                return this.IsNull(this.tabledbo_selDocString.CenRozColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCenRozNull()
            {
                this[this.tabledbo_selDocString.CenRozColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEdIzNull()
            {
                return this.IsNull(this.tabledbo_selDocString.EdIzColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEdIzNull()
            {
                this[this.tabledbo_selDocString.EdIzColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSertifNull()
            {
                return this.IsNull(this.tabledbo_selDocString.SertifColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSertifNull()
            {
                this[this.tabledbo_selDocString.SertifColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispnt_as_keyNull()
            {
                return this.IsNull(this.tabledbo_selDocString.pnt_as_keyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpnt_as_keyNull()
            {
                this[this.tabledbo_selDocString.pnt_as_keyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRemainsNull()
            {
                return this.IsNull(this.tabledbo_selDocString.RemainsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRemainsNull()
            {
                this[this.tabledbo_selDocString.RemainsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsndsNull()
            {
                return this.IsNull(this.tabledbo_selDocString.ndsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetndsNull()
            {
                this[this.tabledbo_selDocString.ndsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnacposrNull()
            {
                return this.IsNull(this.tabledbo_selDocString.nacposrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnacposrNull()
            {
                this[this.tabledbo_selDocString.nacposrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsskidpokupNull()
            {
                return this.IsNull(this.tabledbo_selDocString.skidpokupColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetskidpokupNull()
            {
                this[this.tabledbo_selDocString.skidpokupColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnacobpitNull()
            {
                return this.IsNull(this.tabledbo_selDocString.nacobpitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnacobpitNull()
            {
                this[this.tabledbo_selDocString.nacobpitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnaltrNull()
            {
                return this.IsNull(this.tabledbo_selDocString.naltrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnaltrNull()
            {
                this[this.tabledbo_selDocString.naltrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsskidpostNull()
            {
                return this.IsNull(this.tabledbo_selDocString.skidpostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetskidpostNull()
            {
                this[this.tabledbo_selDocString.skidpostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnacoptNull()
            {
                return this.IsNull(this.tabledbo_selDocString.nacoptColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnacoptNull()
            {
                this[this.tabledbo_selDocString.nacoptColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscenpriobrNull()
            {
                return this.IsNull(this.tabledbo_selDocString.cenpriobrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcenpriobrNull()
            {
                this[this.tabledbo_selDocString.cenpriobrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateDocNull()
            {
                return this.IsNull(this.tabledbo_selDocString.DateDocColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateDocNull()
            {
                this[this.tabledbo_selDocString.DateDocColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCodeWarehouseNull()
            {
                return this.IsNull(this.tabledbo_selDocString.CodeWarehouseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCodeWarehouseNull()
            {
                this[this.tabledbo_selDocString.CodeWarehouseColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dbo_CaptionPrintRow : global::System.Data.DataRow
        {

            private dbo_CaptionPrintDataTable tabledbo_CaptionPrint;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dbo_CaptionPrintRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabledbo_CaptionPrint = ((dbo_CaptionPrintDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdDoc
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.tabledbo_CaptionPrint.IdDocColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdDoc\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.IdDocColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short IdPredpr
            {
                get
                {
                    try
                    {
                        return ((short)(this[this.tabledbo_CaptionPrint.IdPredprColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdPredpr\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.IdPredprColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short KodSkl
            {
                get
                {
                    try
                    {
                        return ((short)(this[this.tabledbo_CaptionPrint.KodSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'KodSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.KodSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UNNPlatPred
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.UNNPlatPredColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'UNNPlatPred\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.UNNPlatPredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OKPOPlatPred
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.OKPOPlatPredColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OKPOPlatPred\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.OKPOPlatPredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UNNPlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.UNNPlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'UNNPlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.UNNPlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OKPOPlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.OKPOPlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'OKPOPlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.OKPOPlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LICPlatPred
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.LICPlatPredColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'LICPlatPred\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.LICPlatPredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LICPlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.LICPlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'LICPlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.LICPlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NamePred
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.NamePredColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'NamePred\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.NamePredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.NameSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.NameSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NamePlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.NamePlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'NamePlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.NamePlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FioDir
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.FioDirColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FioDir\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.FioDirColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FIOGlBuh
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.FIOGlBuhColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FIOGlBuh\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.FIOGlBuhColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RschetPlatPred
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.RschetPlatPredColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'RschetPlatPred\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.RschetPlatPredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TownPred
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.TownPredColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'TownPred\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.TownPredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StHoFlPred
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.StHoFlPredColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'StHoFlPred\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.StHoFlPredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TownPlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.TownPlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'TownPlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.TownPlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StHoFlPlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.StHoFlPlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'StHoFlPlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.StHoFlPlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PhonePlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.PhonePlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'PhonePlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.PhonePlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FaxPlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.FaxPlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FaxPlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.FaxPlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StHoFlPlatPredpr
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.StHoFlPlatPredprColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'StHoFlPlatPredpr\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.StHoFlPlatPredprColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TownPlatPredpr
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.TownPlatPredprColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'TownPlatPredpr\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.TownPlatPredprColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PhonePlatPredpr
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.PhonePlatPredprColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'PhonePlatPredpr\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.PhonePlatPredprColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FaxPlatPredpr
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.FaxPlatPredprColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'FaxPlatPredpr\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.FaxPlatPredprColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BankPlatPred
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.BankPlatPredColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'BankPlatPred\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.BankPlatPredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TownBankPred
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.TownBankPredColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'TownBankPred\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.TownBankPredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RschetPlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.RschetPlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'RschetPlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.RschetPlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BankPlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.BankPlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'BankPlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.BankPlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TownBankSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.TownBankSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'TownBankSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.TownBankSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Dogov
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.DogovColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'Dogov\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.DogovColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NamePlatPredpr
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.NamePlatPredprColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'NamePlatPredpr\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.NamePlatPredprColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string KodMFOPlatPred
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.KodMFOPlatPredColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'KodMFOPlatPred\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.KodMFOPlatPredColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string KodMFOPlatSkl
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledbo_CaptionPrint.KodMFOPlatSklColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'KodMFOPlatSkl\' in table \'dbo_CaptionPrint\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledbo_CaptionPrint.KodMFOPlatSklColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdDocNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.IdDocColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdDocNull()
            {
                this[this.tabledbo_CaptionPrint.IdDocColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdPredprNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.IdPredprColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdPredprNull()
            {
                this[this.tabledbo_CaptionPrint.IdPredprColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKodSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.KodSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKodSklNull()
            {
                this[this.tabledbo_CaptionPrint.KodSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUNNPlatPredNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.UNNPlatPredColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUNNPlatPredNull()
            {
                this[this.tabledbo_CaptionPrint.UNNPlatPredColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOKPOPlatPredNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.OKPOPlatPredColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOKPOPlatPredNull()
            {
                this[this.tabledbo_CaptionPrint.OKPOPlatPredColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUNNPlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.UNNPlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUNNPlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.UNNPlatSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOKPOPlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.OKPOPlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOKPOPlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.OKPOPlatSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLICPlatPredNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.LICPlatPredColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLICPlatPredNull()
            {
                this[this.tabledbo_CaptionPrint.LICPlatPredColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLICPlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.LICPlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLICPlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.LICPlatSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNamePredNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.NamePredColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNamePredNull()
            {
                this[this.tabledbo_CaptionPrint.NamePredColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.NameSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameSklNull()
            {
                this[this.tabledbo_CaptionPrint.NameSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNamePlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.NamePlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNamePlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.NamePlatSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFioDirNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.FioDirColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFioDirNull()
            {
                this[this.tabledbo_CaptionPrint.FioDirColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFIOGlBuhNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.FIOGlBuhColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFIOGlBuhNull()
            {
                this[this.tabledbo_CaptionPrint.FIOGlBuhColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRschetPlatPredNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.RschetPlatPredColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRschetPlatPredNull()
            {
                this[this.tabledbo_CaptionPrint.RschetPlatPredColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTownPredNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.TownPredColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTownPredNull()
            {
                this[this.tabledbo_CaptionPrint.TownPredColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStHoFlPredNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.StHoFlPredColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStHoFlPredNull()
            {
                this[this.tabledbo_CaptionPrint.StHoFlPredColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTownPlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.TownPlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTownPlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.TownPlatSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStHoFlPlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.StHoFlPlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStHoFlPlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.StHoFlPlatSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhonePlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.PhonePlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhonePlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.PhonePlatSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFaxPlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.FaxPlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFaxPlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.FaxPlatSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStHoFlPlatPredprNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.StHoFlPlatPredprColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStHoFlPlatPredprNull()
            {
                this[this.tabledbo_CaptionPrint.StHoFlPlatPredprColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTownPlatPredprNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.TownPlatPredprColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTownPlatPredprNull()
            {
                this[this.tabledbo_CaptionPrint.TownPlatPredprColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhonePlatPredprNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.PhonePlatPredprColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhonePlatPredprNull()
            {
                this[this.tabledbo_CaptionPrint.PhonePlatPredprColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFaxPlatPredprNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.FaxPlatPredprColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFaxPlatPredprNull()
            {
                this[this.tabledbo_CaptionPrint.FaxPlatPredprColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBankPlatPredNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.BankPlatPredColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBankPlatPredNull()
            {
                this[this.tabledbo_CaptionPrint.BankPlatPredColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTownBankPredNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.TownBankPredColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTownBankPredNull()
            {
                this[this.tabledbo_CaptionPrint.TownBankPredColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRschetPlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.RschetPlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRschetPlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.RschetPlatSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBankPlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.BankPlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBankPlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.BankPlatSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTownBankSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.TownBankSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTownBankSklNull()
            {
                this[this.tabledbo_CaptionPrint.TownBankSklColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDogovNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.DogovColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDogovNull()
            {
                this[this.tabledbo_CaptionPrint.DogovColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNamePlatPredprNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.NamePlatPredprColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNamePlatPredprNull()
            {
                this[this.tabledbo_CaptionPrint.NamePlatPredprColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKodMFOPlatPredNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.KodMFOPlatPredColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKodMFOPlatPredNull()
            {
                this[this.tabledbo_CaptionPrint.KodMFOPlatPredColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKodMFOPlatSklNull()
            {
                return this.IsNull(this.tabledbo_CaptionPrint.KodMFOPlatSklColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKodMFOPlatSklNull()
            {
                this[this.tabledbo_CaptionPrint.KodMFOPlatSklColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dbo_selDocCaptionRowChangeEvent : global::System.EventArgs
        {
            
            private dbo_selDocCaptionRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocCaptionRowChangeEvent(dbo_selDocCaptionRow row, global::System.Data.DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocCaptionRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dbo_selDocStringRowChangeEvent : global::System.EventArgs
        {
            
            private dbo_selDocStringRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocStringRowChangeEvent(dbo_selDocStringRow row, global::System.Data.DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_selDocStringRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dbo_CaptionPrintRowChangeEvent : global::System.EventArgs
        {

            private dbo_CaptionPrintRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_CaptionPrintRowChangeEvent(dbo_CaptionPrintRow row, global::System.Data.DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dbo_CaptionPrintRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }
        }
    }
}
