/*
 * Keeps a three-level hierarchy of rows as a strongly typed ADO.NET DataSet: header rows in
 * tbProizvZadan, caption rows under each header, and string rows under each caption, joined by
 * cascading foreign keys. The public constructor builds the fixed schema through InitClass. The
 * serialization constructor, ReadXmlSerializable and Clone instead obtain their tables from a
 * schema stream or a copy, then call InitVars so the cached table, column and relation fields
 * point at the objects actually held. Each nested table type caches its DataColumn objects,
 * creates typed rows through NewRowFromBuilder and re-raises row events with typed arguments. Row
 * types read and write cells through those cached columns, so any code that replaces tables or
 * columns must be followed by InitVars.
 */
namespace Fenrator.Reception {
    using System;
    using System.Data;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("dsProizvZadan")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class dsProizvZadan : DataSet {
        
        /// <summary>
        /// Cached reference to the header table. InitClass sets it when the schema is built, and
        /// InitVars re-reads it by name after deserialization, cloning or a table removal, so it is
        /// null whenever no table named tbProizvZadan is present.
        /// </summary>
        private tbProizvZadanDataTable tabletbProizvZadan;
        
        /// <summary>
        /// Middle level of the hierarchy; each of its rows points to one header row through its
        /// IdProizvZadan value.
        /// </summary>
        private tbProizvZadanProduceCaptionDataTable tabletbProizvZadanProduceCaption;
        
        /// <summary>
        /// Bottom level; each of its rows points to one caption row through
        /// IdProizvZadanProduceCaption.
        /// </summary>
        private tbProizvZadanProduceStringDataTable tabletbProizvZadanProduceString;
        
        /// <summary>
        /// Navigation relation from header to caption rows. It is created without constraints
        /// because InitClass adds the matching ForeignKeyConstraint separately; row types look it
        /// up by name rather than through this field.
        /// </summary>
        private DataRelation relationtbProizvZadantbProizvZadanProduceCaption;
        
        /// <summary>
        /// Navigation relation from caption to string rows, built and looked up the same way as the
        /// header-to-caption relation.
        /// </summary>
        private DataRelation relationtbProizvZadanProduceCaptiontbProizvZadanProduceString;

        /// <summary>
        /// Backing value for the SchemaSerializationMode override. It starts as IncludeSchema, so
        /// serializing this instance writes the schema along with the data unless a caller changes
        /// it.
        /// </summary>
        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsProizvZadan() {
            // BeginInit and EndInit bracket the schema build, so the DataSet treats everything
            // InitClass adds as one initialisation step.
            this.BeginInit();
            this.InitClass();
            // The handler is subscribed only after InitClass has run, so adding the three tables
            // and two relations does not call SchemaChanged. Later removals from either collection
            // do call it, which keeps the typed fields in step with the collections.
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        
        /// <summary>
        /// Deserialization constructor. The base call passes false, so the base does not build the
        /// schema itself, and this body restores it from the SerializationInfo in one of three
        /// ways.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dsProizvZadan(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            // Binary format: the base has already rebuilt the tables, each through its own
            // serialization constructor, which calls that table's InitVars. Only the DataSet-level
            // fields are rebound here, through InitVars(false), before SchemaChanged is hooked and
            // the constructor returns early.
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            // The schema text is stored under the key XmlSchema and is needed by both remaining
            // branches.
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            // IncludeSchema branch: the schema is first read into a plain DataSet, and each known
            // table name is then wrapped in its typed class, so rows created later are typed rows
            // and not plain DataRows.
            if ((this.DetermineSchemaSerializationMode(info, context) == System.Data.SchemaSerializationMode.IncludeSchema)) {
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(new System.Xml.XmlTextReader(new System.IO.StringReader(strSchema)));
                // A table name missing from the schema is skipped, and the matching property then
                // stays null after InitVars.
                if ((ds.Tables["tbProizvZadan"] != null)) {
                    // The copy constructor takes only table-level settings and no columns; the
                    // columns arrive with the Merge below.
                    base.Tables.Add(new tbProizvZadanDataTable(ds.Tables["tbProizvZadan"]));
                }
                if ((ds.Tables["tbProizvZadanProduceCaption"] != null)) {
                    base.Tables.Add(new tbProizvZadanProduceCaptionDataTable(ds.Tables["tbProizvZadanProduceCaption"]));
                }
                if ((ds.Tables["tbProizvZadanProduceString"] != null)) {
                    base.Tables.Add(new tbProizvZadanProduceStringDataTable(ds.Tables["tbProizvZadanProduceString"]));
                }
                // DataSet-level settings are taken from the schema before merging, so tables that
                // inherit locale, case rule and namespace from their DataSet see the same values
                // the schema had.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // Merge with preserveChanges false and MissingSchemaAction.Add adds the schema's
                // columns, constraints and relations to the typed tables already present, matched
                // by table name. InitVars then binds the typed fields to what was merged.
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                // Other mode: the schema text is read directly into this instance.
                this.ReadXmlSchema(new System.Xml.XmlTextReader(new System.IO.StringReader(strSchema)));
            }
            // Row data is loaded only after the schema exists in either branch; without columns in
            // place there would be nowhere to put the values.
            this.GetSerializationData(info, context);
            // Hooked last, as in the public constructor, so that restoring the schema does not set
            // off SchemaChanged along the way.
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        /// <summary>
        /// Typed access to the header table. It returns the cached field, so it reflects the
        /// current table only after InitClass or InitVars has run, and it is null if that table was
        /// removed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbProizvZadanDataTable tbProizvZadan {
            get {
                return this.tabletbProizvZadan;
            }
        }
        
        /// <summary>
        /// Typed access to the caption table, following the same caching rule as the header table
        /// property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbProizvZadanProduceCaptionDataTable tbProizvZadanProduceCaption {
            get {
                return this.tabletbProizvZadanProduceCaption;
            }
        }
        
        /// <summary>
        /// Typed access to the string table, following the same caching rule as the other two table
        /// properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbProizvZadanProduceStringDataTable tbProizvZadanProduceString {
            get {
                return this.tabletbProizvZadanProduceString;
            }
        }
        
        /// <summary>
        /// Lets the mode be read and set through this class. The value lives in
        /// _schemaSerializationMode, and Clone copies it to the new instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        /// <summary>
        /// Redeclared with new only to change designer visibility; it returns the same base
        /// collection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        /// <summary>
        /// Like Tables, this only hides the base member to change designer visibility and returns
        /// base.Relations.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        /// <summary>
        /// Rebuilds the fixed schema through InitClass inside an initialisation bracket. Unlike the
        /// public constructor, it does not subscribe SchemaChanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// Schema-only copy of the DataSet that stays typed as dsProizvZadan.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override DataSet Clone() {
            // InitVars re-reads the copy's table and relation fields by name from its own
            // collections, so the typed properties of the copy refer to the copy's tables and not
            // to objects from another instance.
            dsProizvZadan cln = ((dsProizvZadan)(base.Clone()));
            cln.InitVars();
            // The mode is a field of this class, so it is copied explicitly onto the new instance.
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        /// <summary>
        /// Returning false keeps design-time code serialization from writing the Tables collection
        /// out; the constructor recreates the tables through InitClass anyway.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        /// <summary>
        /// Same for Relations: they are rebuilt by InitClass, so nothing is written out for them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        /// <summary>
        /// Read side of the XML serialization support. In IncludeSchema mode the existing schema
        /// and data are discarded, the XML is read into a plain DataSet, the known tables are
        /// recreated as typed tables and Merge fills them. In the other mode the XML is read into
        /// the schema this instance already has.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == System.Data.SchemaSerializationMode.IncludeSchema)) {
                // Reset empties the tables and relations first. Without it, adding a second table
                // named tbProizvZadan next to the one InitClass created would fail because of the
                // duplicate name.
                this.Reset();
                DataSet ds = new DataSet();
                // ReadXml on the plain DataSet loads both the inline schema and the rows from the
                // reader.
                ds.ReadXml(reader);
                // As in the deserialization constructor, only the three known table names are
                // wrapped; any other table in the XML arrives through Merge as a plain DataTable.
                if ((ds.Tables["tbProizvZadan"] != null)) {
                    base.Tables.Add(new tbProizvZadanDataTable(ds.Tables["tbProizvZadan"]));
                }
                if ((ds.Tables["tbProizvZadanProduceCaption"] != null)) {
                    base.Tables.Add(new tbProizvZadanProduceCaptionDataTable(ds.Tables["tbProizvZadanProduceCaption"]));
                }
                if ((ds.Tables["tbProizvZadanProduceString"] != null)) {
                    base.Tables.Add(new tbProizvZadanProduceStringDataTable(ds.Tables["tbProizvZadanProduceString"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // Merge brings the columns, constraints, relations and rows into the typed tables,
                // and InitVars afterwards points every cached field at them.
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                // Here the existing typed schema receives the rows directly, and InitVars re-reads
                // the fields afterwards.
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        /// <summary>
        /// Produces this DataSet's schema as an XmlSchema object by writing the schema to an
        /// in-memory stream and parsing it back.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new System.Xml.XmlTextWriter(stream, null));
            // Rewinding is needed because after writing, the stream position sits at the end, and
            // reading from there would find no schema.
            stream.Position = 0;
            return System.Xml.Schema.XmlSchema.Read(new System.Xml.XmlTextReader(stream), null);
        }
        
        /// <summary>
        /// Shorthand for InitVars(true), which also asks each present typed table to rebind its
        /// column fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        /// <summary>
        /// Re-reads the three table fields and two relation fields from the collections by name.
        /// With initTable true, each present table also refreshes its own column cache; false is
        /// used when the tables have already done that, as in the binary deserialization path. A
        /// missing table or relation leaves its field null instead of throwing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            // A name lookup returns null when the table is absent, and the cast of null is
            // harmless. If a table of that name exists but is a plain DataTable, the cast throws
            // InvalidCastException.
            this.tabletbProizvZadan = ((tbProizvZadanDataTable)(base.Tables["tbProizvZadan"]));
            if ((initTable == true)) {
                if ((this.tabletbProizvZadan != null)) {
                    this.tabletbProizvZadan.InitVars();
                }
            }
            this.tabletbProizvZadanProduceCaption = ((tbProizvZadanProduceCaptionDataTable)(base.Tables["tbProizvZadanProduceCaption"]));
            if ((initTable == true)) {
                if ((this.tabletbProizvZadanProduceCaption != null)) {
                    this.tabletbProizvZadanProduceCaption.InitVars();
                }
            }
            this.tabletbProizvZadanProduceString = ((tbProizvZadanProduceStringDataTable)(base.Tables["tbProizvZadanProduceString"]));
            if ((initTable == true)) {
                if ((this.tabletbProizvZadanProduceString != null)) {
                    this.tabletbProizvZadanProduceString.InitVars();
                }
            }
            // The relations are looked up by the names given in InitClass. Renaming one there
            // requires the same change here and in the GetParentRow and GetChildRows calls of the
            // row types.
            this.relationtbProizvZadantbProizvZadanProduceCaption = this.Relations["tbProizvZadantbProizvZadanProduceCaption"];
            this.relationtbProizvZadanProduceCaptiontbProizvZadanProduceString = this.Relations["tbProizvZadanProduceCaptiontbProizvZadanProduceString"];
        }
        
        /// <summary>
        /// Builds the fixed schema: DataSet settings, the three tables, two cascading foreign keys
        /// and two relations. Tables must be added before the constraints and relations, because
        /// those reference their columns and require both tables to belong to this DataSet.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsProizvZadan";
            this.Prefix = "";
            this.Namespace = "http://www.tempuri.org/dsProizvZadan.xsd";
            // This locale governs culture-sensitive string comparison, sorting and filtering
            // inside the DataSet, and tables without their own locale inherit it.
            this.Locale = new System.Globalization.CultureInfo("ru-RU");
            // With EnforceConstraints true, the unique and foreign key constraints are checked on
            // each change, not deferred.
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletbProizvZadan = new tbProizvZadanDataTable();
            base.Tables.Add(this.tabletbProizvZadan);
            this.tabletbProizvZadanProduceCaption = new tbProizvZadanProduceCaptionDataTable();
            base.Tables.Add(this.tabletbProizvZadanProduceCaption);
            this.tabletbProizvZadanProduceString = new tbProizvZadanProduceStringDataTable();
            base.Tables.Add(this.tabletbProizvZadanProduceString);
            ForeignKeyConstraint fkc;
            // First foreign key: every caption row's IdProizvZadan must match the IdProizvZadan of
            // a header row. The constraint is attached to the child table, and the header's unique
            // constraint serves as its parent key.
            fkc = new ForeignKeyConstraint("tbProizvZadantbProizvZadanProduceCaption", new DataColumn[] {
                            this.tabletbProizvZadan.IdProizvZadanColumn}, new DataColumn[] {
                            this.tabletbProizvZadanProduceCaption.IdProizvZadanColumn});
            this.tabletbProizvZadanProduceCaption.Constraints.Add(fkc);
            // AcceptRejectRule.None means AcceptChanges or RejectChanges on a header row is not
            // pushed down to its captions. With the cascade rules, deleting header 5 deletes every
            // caption with IdProizvZadan 5, and through the second constraint every string row
            // under those captions.
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = Rule.Cascade;
            fkc.UpdateRule = Rule.Cascade;
            // Second foreign key: every string row's IdProizvZadanProduceCaption must match a
            // caption row's key, so deletes and key updates flow from the caption table to the
            // string table.
            fkc = new ForeignKeyConstraint("tbProizvZadanProduceCaptiontbProizvZadanProduceString", new DataColumn[] {
                            this.tabletbProizvZadanProduceCaption.IdProizvZadanProduceCaptionColumn}, new DataColumn[] {
                            this.tabletbProizvZadanProduceString.IdProizvZadanProduceCaptionColumn});
            this.tabletbProizvZadanProduceString.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = Rule.Cascade;
            fkc.UpdateRule = Rule.Cascade;
            // The relations are created with createConstraints false because the foreign keys
            // above already exist. The relations supply the navigation that GetChildRows and
            // GetParentRow use in the row types.
            this.relationtbProizvZadantbProizvZadanProduceCaption = new DataRelation("tbProizvZadantbProizvZadanProduceCaption", new DataColumn[] {
                        this.tabletbProizvZadan.IdProizvZadanColumn}, new DataColumn[] {
                        this.tabletbProizvZadanProduceCaption.IdProizvZadanColumn}, false);
            this.Relations.Add(this.relationtbProizvZadantbProizvZadanProduceCaption);
            this.relationtbProizvZadanProduceCaptiontbProizvZadanProduceString = new DataRelation("tbProizvZadanProduceCaptiontbProizvZadanProduceString", new DataColumn[] {
                        this.tabletbProizvZadanProduceCaption.IdProizvZadanProduceCaptionColumn}, new DataColumn[] {
                        this.tabletbProizvZadanProduceString.IdProizvZadanProduceCaptionColumn}, false);
            this.Relations.Add(this.relationtbProizvZadanProduceCaptiontbProizvZadanProduceString);
        }
        
        /// <summary>
        /// Designer hook found by its ShouldSerialize-plus-property name. Returning false stops the
        /// table property's content from being written out, because the constructor builds the
        /// table itself.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializetbProizvZadan() {
            return false;
        }
        
        /// <summary>
        /// Designer hook for the caption table property, returning false for the same reason.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializetbProizvZadanProduceCaption() {
            return false;
        }
        
        /// <summary>
        /// Designer hook for the string table property, returning false for the same reason.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializetbProizvZadanProduceString() {
            return false;
        }
        
        /// <summary>
        /// Runs on any change to the Tables or Relations collections, but only removals call
        /// InitVars. After a removal the matching property returns null instead of a table no
        /// longer in this DataSet. Code that adds a table or relation later must call InitVars
        /// itself for the fields to see it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        /// <summary>
        /// Schema provider named in the XmlSchemaProvider attribute of dsProizvZadan. It builds a
        /// fresh instance to get the full schema, adds that schema to the supplied set, and returns
        /// a complex type whose content is a single wildcard element in the DataSet's namespace.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(System.Xml.Schema.XmlSchemaSet xs) {
            dsProizvZadan ds = new dsProizvZadan();
            System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
            System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            System.Xml.Schema.XmlSchemaAny any = new System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        /// <summary>
        /// Handler signature for the typed row events of the header table; its argument carries the
        /// typed row and the action.
        /// </summary>
        public delegate void tbProizvZadanRowChangeEventHandler(object sender, tbProizvZadanRowChangeEvent e);
        
        /// <summary>
        /// Handler signature for the caption table's typed row events.
        /// </summary>
        public delegate void tbProizvZadanProduceCaptionRowChangeEventHandler(object sender, tbProizvZadanProduceCaptionRowChangeEvent e);
        
        /// <summary>
        /// Handler signature for the string table's typed row events.
        /// </summary>
        public delegate void tbProizvZadanProduceStringRowChangeEventHandler(object sender, tbProizvZadanProduceStringRowChangeEvent e);
        
        /// <summary>
        /// Header table: one row per tbProizvZadan record, keyed by the auto-increment
        /// IdProizvZadan, which caption rows reference. The class caches its columns, creates typed
        /// rows and adds typed events over the standard DataTable ones.
        /// </summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class tbProizvZadanDataTable : DataTable, System.Collections.IEnumerable {
            
            /// <summary>
            /// Column caches are filled by InitClass for a new table and by InitVars for a copied
            /// or deserialized one. The row type reads every cell through them, so a null field
            /// means no column of that name exists.
            /// </summary>
            private DataColumn columnIdProizvZadan;
            
            private DataColumn columnNumProizvZadan;

            /// <summary>
            /// Holds a DateTime and is required (AllowDBNull false in InitClass).
            /// </summary>
            private DataColumn columnDateProizvZadan;
            
            private DataColumn columnIdPredpr;
            
            /// <summary>
            /// One of the two nullable columns in this table; the row type offers IsTabNNull and
            /// SetTabNNull for it.
            /// </summary>
            private DataColumn columnTabN;
            
            private DataColumn columnIdEnterprise;
            
            private DataColumn columnfio;
            
            /// <summary>
            /// The other nullable column of this table, a string.
            /// </summary>
            private DataColumn columnnamePredprShort;
            
            /// <summary>
            /// Builds a standalone header table. TableName is set before InitClass, so the columns
            /// are added to a table that is already named.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanDataTable() {
                this.TableName = "tbProizvZadan";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Wrapper used while restoring a schema. It copies name, prefix and capacity, but
            /// copies case sensitivity, locale and namespace only where the source table differs
            /// from its DataSet, so otherwise these keep following the DataSet the table joins. No
            /// columns or rows are copied. The source table must belong to a DataSet, because
            /// table.DataSet is dereferenced.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbProizvZadanDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their names through ToString; a table in ru-RU inside a
                // ru-RU DataSet keeps inheriting its locale.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Deserialization: the base restores columns and rows, then InitVars binds the column
            /// fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tbProizvZadanDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Column accessors return the cached fields, for use in expressions, sorting and the
            /// row properties below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IdProizvZadanColumn {
                get {
                    return this.columnIdProizvZadan;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NumProizvZadanColumn {
                get {
                    return this.columnNumProizvZadan;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DateProizvZadanColumn {
                get {
                    return this.columnDateProizvZadan;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IdPredprColumn {
                get {
                    return this.columnIdPredpr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TabNColumn {
                get {
                    return this.columnTabN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IdEnterpriseColumn {
                get {
                    return this.columnIdEnterprise;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn fioColumn {
                get {
                    return this.columnfio;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn namePredprShortColumn {
                get {
                    return this.columnnamePredprShort;
                }
            }
            
            /// <summary>
            /// Equal to Rows.Count, which also counts rows marked Deleted until their changes are
            /// accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Positional access with a cast to the typed row. An index outside 0 to Count-1 makes
            /// Rows throw IndexOutOfRangeException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanRow this[int index] {
                get {
                    return ((tbProizvZadanRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed counterparts of RowChanging, RowChanged, RowDeleting and RowDeleted, raised by
            /// the On... overrides below after the base events.
            /// </summary>
            public event tbProizvZadanRowChangeEventHandler tbProizvZadanRowChanging;
            
            public event tbProizvZadanRowChangeEventHandler tbProizvZadanRowChanged;
            
            public event tbProizvZadanRowChangeEventHandler tbProizvZadanRowDeleting;
            
            public event tbProizvZadanRowChangeEventHandler tbProizvZadanRowDeleted;
            
            /// <summary>
            /// Adds a row made by NewtbProizvZadanRow; the row must not already belong to a table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtbProizvZadanRow(tbProizvZadanRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Creates, fills and adds a row in one call. Values are assigned by position through
            /// ItemArray, so their order must match the column order in InitClass. The leading null
            /// leaves IdProizvZadan to the auto-increment counter: in a new table, the first call
            /// gets 0 and the second 1. A null fio leaves that required column empty, and Rows.Add
            /// then rejects the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanRow AddtbProizvZadanRow(int NumProizvZadan, System.DateTime DateProizvZadan, int IdPredpr, int TabN, int IdEnterprise, string fio, string namePredprShort) {
                tbProizvZadanRow rowtbProizvZadanRow = ((tbProizvZadanRow)(this.NewRow()));
                rowtbProizvZadanRow.ItemArray = new object[] {
                        null,
                        NumProizvZadan,
                        DateProizvZadan,
                        IdPredpr,
                        TabN,
                        IdEnterprise,
                        fio,
                        namePredprShort};
                // The constraints are checked here. A duplicate key or a missing required value
                // throws, and the row is not added.
                this.Rows.Add(rowtbProizvZadanRow);
                return rowtbProizvZadanRow;
            }
            
            /// <summary>
            /// Enumerates Rows as untyped objects; each item is a tbProizvZadanRow because every
            /// row is created through NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Schema-only copy. The copy starts from CreateInstance, so InitVars re-reads its
            /// column fields by name to match the columns it ends up holding.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                tbProizvZadanDataTable cln = ((tbProizvZadanDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Used by the base whenever it needs a new empty table of the same type, as in Clone,
            /// so copies stay typed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new tbProizvZadanDataTable();
            }
            
            /// <summary>
            /// Rebinds each column field by name. A column absent from Columns leaves its field
            /// null, and the matching row property then fails when used.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdProizvZadan = base.Columns["IdProizvZadan"];
                this.columnNumProizvZadan = base.Columns["NumProizvZadan"];
                this.columnDateProizvZadan = base.Columns["DateProizvZadan"];
                this.columnIdPredpr = base.Columns["IdPredpr"];
                this.columnTabN = base.Columns["TabN"];
                this.columnIdEnterprise = base.Columns["IdEnterprise"];
                this.columnfio = base.Columns["fio"];
                this.columnnamePredprShort = base.Columns["namePredprShort"];
            }
            
            /// <summary>
            /// Defines the eight columns in the order AddtbProizvZadanRow relies on, and makes
            /// IdProizvZadan a read-only, auto-increment, unique key. TabN and namePredprShort are
            /// left nullable, which is why only their row properties check for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdProizvZadan = new DataColumn("IdProizvZadan", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnIdProizvZadan);
                this.columnNumProizvZadan = new DataColumn("NumProizvZadan", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnNumProizvZadan);
                this.columnDateProizvZadan = new DataColumn("DateProizvZadan", typeof(System.DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnDateProizvZadan);
                this.columnIdPredpr = new DataColumn("IdPredpr", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnIdPredpr);
                this.columnTabN = new DataColumn("TabN", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTabN);
                this.columnIdEnterprise = new DataColumn("IdEnterprise", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnIdEnterprise);
                this.columnfio = new DataColumn("fio", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnfio);
                this.columnnamePredprShort = new DataColumn("namePredprShort", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnnamePredprShort);
                // The caption foreign key needs a unique parent key, and this constraint provides
                // it; false means it is not made the primary key.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.columnIdProizvZadan}, false));
                // Auto-increment with the default seed and step numbers rows 0, 1, 2 and so on.
                // ReadOnly allows setting the value on a detached row but rejects changes once the
                // row is in the table.
                this.columnIdProizvZadan.AutoIncrement = true;
                this.columnIdProizvZadan.AllowDBNull = false;
                this.columnIdProizvZadan.ReadOnly = true;
                this.columnIdProizvZadan.Unique = true;
                // The remaining required columns; a row missing any of them is refused when added.
                this.columnNumProizvZadan.AllowDBNull = false;
                this.columnDateProizvZadan.AllowDBNull = false;
                this.columnIdPredpr.AllowDBNull = false;
                this.columnIdEnterprise.AllowDBNull = false;
                this.columnfio.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached typed row with its auto-increment key already assigned and the
            /// other cells at their defaults. Fill it, then pass it to AddtbProizvZadanRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanRow NewtbProizvZadanRow() {
                return ((tbProizvZadanRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Hook the base uses whenever it creates a row, so every row in this table is a
            /// tbProizvZadanRow and the casts in the indexer and events hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tbProizvZadanRow(builder);
            }
            
            /// <summary>
            /// Reporting the typed row class lets the base build typed row arrays, so results such
            /// as Select can be cast to tbProizvZadanRow[] even when empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(tbProizvZadanRow);
            }
            
            /// <summary>
            /// Base handlers run first. The typed event fires only when something is subscribed and
            /// carries the same action as the base event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tbProizvZadanRowChanged != null)) {
                    this.tbProizvZadanRowChanged(this, new tbProizvZadanRowChangeEvent(((tbProizvZadanRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a change is committed, so a handler that throws here can stop the
            /// change, as with the base event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tbProizvZadanRowChanging != null)) {
                    this.tbProizvZadanRowChanging(this, new tbProizvZadanRowChangeEvent(((tbProizvZadanRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after a row is deleted; the action in the typed argument is Delete.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tbProizvZadanRowDeleted != null)) {
                    this.tbProizvZadanRowDeleted(this, new tbProizvZadanRowChangeEvent(((tbProizvZadanRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a row is deleted, after the base RowDeleting handlers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tbProizvZadanRowDeleting != null)) {
                    this.tbProizvZadanRowDeleting(this, new tbProizvZadanRowChangeEvent(((tbProizvZadanRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes the row from Rows at once instead of leaving it marked Deleted. The cascade
            /// rule on the foreign key still removes its caption rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetbProizvZadanRow(tbProizvZadanRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Schema provider for the table type. It adds the whole DataSet schema to the set and
            /// returns a complex type holding any number of XML Schema elements followed by one
            /// required diffgram element. Fixed attributes name the DataSet namespace and this
            /// table type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                dsProizvZadan ds = new dsProizvZadan();
                xs.Add(ds.GetSchemaSerializable());
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                // MinOccurs 0 with MaxOccurs decimal.MaxValue lets the inline schema part be
                // absent or repeated; Lax processing validates only what can be matched.
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // The diffgram part must appear exactly once.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // The fixed namespace attribute ties the table type to the DataSet's namespace,
                // taken from the fresh instance built above.
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tbProizvZadanDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        /// Caption table: each row belongs to one header row through IdProizvZadan and is parent to
        /// string rows through its own auto-increment key IdProizvZadanProduceCaption. Most measure
        /// columns are double, and NameTov and Ves are the nullable ones.
        /// </summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class tbProizvZadanProduceCaptionDataTable : DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// The key referenced by the string table's foreign key; unique, read-only and
            /// auto-incremented.
            /// </summary>
            private DataColumn columnIdProizvZadanProduceCaption;
            
            /// <summary>
            /// Foreign key to the header's IdProizvZadan. It is required, so every caption must
            /// have a parent.
            /// </summary>
            private DataColumn columnIdProizvZadan;
            
            /// <summary>
            /// Required int column without a relation in this schema.
            /// </summary>
            private DataColumn columnIdFactRec;
            
            private DataColumn columnNumDoc;
            
            private DataColumn columnNameTov;
            
            private DataColumn columnFasov;
            
            private DataColumn columnVyhod;
            
            private DataColumn columnKolich;
            
            private DataColumn columnNormVyhoda;
            
            private DataColumn columnSkorNormVyhoda;
            
            private DataColumn columnVes;
            
            /// <summary>
            /// Builds a standalone caption table and names it before InitClass adds columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceCaptionDataTable() {
                this.TableName = "tbProizvZadanProduceCaption";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Schema-restore wrapper with the same rules as the header table's: only settings that
            /// differ from the source DataSet are copied, and no columns or rows are copied.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbProizvZadanProduceCaptionDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Deserialization: the base restores the content, then InitVars binds the column
            /// fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tbProizvZadanProduceCaptionDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Accessor for the caption key column, also used by InitClass of dsProizvZadan to
            /// build the second foreign key and relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IdProizvZadanProduceCaptionColumn {
                get {
                    return this.columnIdProizvZadanProduceCaption;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IdProizvZadanColumn {
                get {
                    return this.columnIdProizvZadan;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IdFactRecColumn {
                get {
                    return this.columnIdFactRec;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NumDocColumn {
                get {
                    return this.columnNumDoc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameTovColumn {
                get {
                    return this.columnNameTov;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FasovColumn {
                get {
                    return this.columnFasov;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VyhodColumn {
                get {
                    return this.columnVyhod;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn KolichColumn {
                get {
                    return this.columnKolich;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NormVyhodaColumn {
                get {
                    return this.columnNormVyhoda;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SkorNormVyhodaColumn {
                get {
                    return this.columnSkorNormVyhoda;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn VesColumn {
                get {
                    return this.columnVes;
                }
            }
            
            /// <summary>
            /// Equal to Rows.Count, including rows marked Deleted and not yet accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Typed positional access; an out-of-range index throws from Rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceCaptionRow this[int index] {
                get {
                    return ((tbProizvZadanProduceCaptionRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed event counterparts for caption rows, raised by the overrides below.
            /// </summary>
            public event tbProizvZadanProduceCaptionRowChangeEventHandler tbProizvZadanProduceCaptionRowChanging;
            
            public event tbProizvZadanProduceCaptionRowChangeEventHandler tbProizvZadanProduceCaptionRowChanged;
            
            public event tbProizvZadanProduceCaptionRowChangeEventHandler tbProizvZadanProduceCaptionRowDeleting;
            
            public event tbProizvZadanProduceCaptionRowChangeEventHandler tbProizvZadanProduceCaptionRowDeleted;
            
            /// <summary>
            /// Adds a prepared typed row; constraints, including the foreign key to the header, are
            /// checked at this point.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtbProizvZadanProduceCaptionRow(tbProizvZadanProduceCaptionRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Takes the parent header row instead of its id. Element [0] of the parent, its first
            /// column IdProizvZadan, fills this row's foreign key. A parent with IdProizvZadan 7
            /// gives a caption row with IdProizvZadan 7 and the next caption counter value as its
            /// key. A null parent throws NullReferenceException before anything is added. NameTov
            /// is read-only, but the value can be set here because the row is still detached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceCaptionRow AddtbProizvZadanProduceCaptionRow(tbProizvZadanRow parenttbProizvZadanRowBytbProizvZadantbProizvZadanProduceCaption, int IdFactRec, int NumDoc, string NameTov, double Fasov, double Vyhod, double Kolich, double NormVyhoda, double SkorNormVyhoda, double Ves) {
                tbProizvZadanProduceCaptionRow rowtbProizvZadanProduceCaptionRow = ((tbProizvZadanProduceCaptionRow)(this.NewRow()));
                rowtbProizvZadanProduceCaptionRow.ItemArray = new object[] {
                        null,
                        parenttbProizvZadanRowBytbProizvZadantbProizvZadanProduceCaption[0],
                        IdFactRec,
                        NumDoc,
                        NameTov,
                        Fasov,
                        Vyhod,
                        Kolich,
                        NormVyhoda,
                        SkorNormVyhoda,
                        Ves};
                // The foreign key is checked here: a parent id not found in the header table makes
                // the add fail.
                this.Rows.Add(rowtbProizvZadanProduceCaptionRow);
                return rowtbProizvZadanProduceCaptionRow;
            }
            
            /// <summary>
            /// Each enumerated item is a tbProizvZadanProduceCaptionRow, as rows come from
            /// NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The copy's column fields are re-read by name, as for the header table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                tbProizvZadanProduceCaptionDataTable cln = ((tbProizvZadanProduceCaptionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Keeps copies made by the base typed as the caption table class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new tbProizvZadanProduceCaptionDataTable();
            }
            
            /// <summary>
            /// Rebinds the eleven column fields by name; any missing column leaves its field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdProizvZadanProduceCaption = base.Columns["IdProizvZadanProduceCaption"];
                this.columnIdProizvZadan = base.Columns["IdProizvZadan"];
                this.columnIdFactRec = base.Columns["IdFactRec"];
                this.columnNumDoc = base.Columns["NumDoc"];
                this.columnNameTov = base.Columns["NameTov"];
                this.columnFasov = base.Columns["Fasov"];
                this.columnVyhod = base.Columns["Vyhod"];
                this.columnKolich = base.Columns["Kolich"];
                this.columnNormVyhoda = base.Columns["NormVyhoda"];
                this.columnSkorNormVyhoda = base.Columns["SkorNormVyhoda"];
                this.columnVes = base.Columns["Ves"];
            }
            
            /// <summary>
            /// Defines the columns in the order AddtbProizvZadanProduceCaptionRow relies on, with
            /// the auto-increment key first and the foreign key second. That order is why element
            /// [0] of a caption row is its key when string rows are added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdProizvZadanProduceCaption = new DataColumn("IdProizvZadanProduceCaption", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnIdProizvZadanProduceCaption);
                this.columnIdProizvZadan = new DataColumn("IdProizvZadan", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnIdProizvZadan);
                this.columnIdFactRec = new DataColumn("IdFactRec", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnIdFactRec);
                this.columnNumDoc = new DataColumn("NumDoc", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnNumDoc);
                this.columnNameTov = new DataColumn("NameTov", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnNameTov);
                this.columnFasov = new DataColumn("Fasov", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnFasov);
                this.columnVyhod = new DataColumn("Vyhod", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnVyhod);
                this.columnKolich = new DataColumn("Kolich", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnKolich);
                this.columnNormVyhoda = new DataColumn("NormVyhoda", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnNormVyhoda);
                this.columnSkorNormVyhoda = new DataColumn("SkorNormVyhoda", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnSkorNormVyhoda);
                this.columnVes = new DataColumn("Ves", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnVes);
                // The unique constraint on the key lets it serve as the parent key of the string
                // table's foreign key.
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.columnIdProizvZadanProduceCaption}, false));
                // Auto-increment from the default seed and step gives 0, 1, 2 and so on. ReadOnly
                // prevents editing the key after the row is added.
                this.columnIdProizvZadanProduceCaption.AutoIncrement = true;
                this.columnIdProizvZadanProduceCaption.AllowDBNull = false;
                this.columnIdProizvZadanProduceCaption.ReadOnly = true;
                this.columnIdProizvZadanProduceCaption.Unique = true;
                // The foreign key column is required, so a caption row can never be without a
                // header.
                this.columnIdProizvZadan.AllowDBNull = false;
                this.columnIdFactRec.AllowDBNull = false;
                this.columnNumDoc.AllowDBNull = false;
                // NameTov becomes fixed once a row is in the table. It can be set while the row is
                // detached, but the setter throws afterwards.
                this.columnNameTov.ReadOnly = true;
                this.columnFasov.AllowDBNull = false;
                this.columnVyhod.AllowDBNull = false;
                this.columnKolich.AllowDBNull = false;
                this.columnNormVyhoda.AllowDBNull = false;
                this.columnSkorNormVyhoda.AllowDBNull = false;
            }
            
            /// <summary>
            /// Detached typed row with its key already assigned. Its IdProizvZadan must be set, or
            /// its parent assigned, before adding.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceCaptionRow NewtbProizvZadanProduceCaptionRow() {
                return ((tbProizvZadanProduceCaptionRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Ensures every row of this table is created as a tbProizvZadanProduceCaptionRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tbProizvZadanProduceCaptionRow(builder);
            }
            
            /// <summary>
            /// The reported type lets GetChildRows on a header row return an array castable to
            /// tbProizvZadanProduceCaptionRow[], even when empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(tbProizvZadanProduceCaptionRow);
            }
            
            /// <summary>
            /// Base handlers first, then the typed event if it has subscribers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tbProizvZadanProduceCaptionRowChanged != null)) {
                    this.tbProizvZadanProduceCaptionRowChanged(this, new tbProizvZadanProduceCaptionRowChangeEvent(((tbProizvZadanProduceCaptionRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Typed notification before a caption row change is committed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tbProizvZadanProduceCaptionRowChanging != null)) {
                    this.tbProizvZadanProduceCaptionRowChanging(this, new tbProizvZadanProduceCaptionRowChangeEvent(((tbProizvZadanProduceCaptionRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Typed notification after a caption row is deleted, including deletes cascaded from a
            /// header.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tbProizvZadanProduceCaptionRowDeleted != null)) {
                    this.tbProizvZadanProduceCaptionRowDeleted(this, new tbProizvZadanProduceCaptionRowChangeEvent(((tbProizvZadanProduceCaptionRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Typed notification before a caption row is deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tbProizvZadanProduceCaptionRowDeleting != null)) {
                    this.tbProizvZadanProduceCaptionRowDeleting(this, new tbProizvZadanProduceCaptionRowChangeEvent(((tbProizvZadanProduceCaptionRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Removes the row at once; its string rows go with it through the cascade rule.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetbProizvZadanProduceCaptionRow(tbProizvZadanProduceCaptionRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Schema provider for the caption table type, built the same way as the header
            /// table's: the full DataSet schema plus a wildcard sequence and fixed attributes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                dsProizvZadan ds = new dsProizvZadan();
                xs.Add(ds.GetSchemaSerializable());
                // Optional, repeatable XML Schema elements, processed laxly.
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Required single diffgram element.
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Fixed attributes naming the DataSet namespace and the caption table type.
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tbProizvZadanProduceCaptionDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        /// String table: each row belongs to one caption row through IdProizvZadanProduceCaption.
        /// It has its own auto-increment key, and no relation in this schema points to that key.
        /// </summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class tbProizvZadanProduceStringDataTable : DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Auto-increment, read-only key of string rows.
            /// </summary>
            private DataColumn columnIdProizvZadanProduceString;
            
            /// <summary>
            /// Foreign key to the caption key; required.
            /// </summary>
            private DataColumn columnIdProizvZadanProduceCaption;
            
            /// <summary>
            /// Required int column.
            /// </summary>
            private DataColumn columnPNT;
            
            private DataColumn columnNameTov;
            
            private DataColumn columnRash;
            
            private DataColumn columnNamePriznSyria;
            
            private DataColumn columnData;
            
            /// <summary>
            /// Builds a standalone string table and names it before InitClass adds columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceStringDataTable() {
                this.TableName = "tbProizvZadanProduceString";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Schema-restore wrapper like the other two: it copies only table-level settings that
            /// differ from the source DataSet, and no columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbProizvZadanProduceStringDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Deserialization: the base restores the content, then InitVars binds the column
            /// fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tbProizvZadanProduceStringDataTable(SerializationInfo info, StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Accessor for the string table key column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IdProizvZadanProduceStringColumn {
                get {
                    return this.columnIdProizvZadanProduceString;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn IdProizvZadanProduceCaptionColumn {
                get {
                    return this.columnIdProizvZadanProduceCaption;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PNTColumn {
                get {
                    return this.columnPNT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NameTovColumn {
                get {
                    return this.columnNameTov;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RashColumn {
                get {
                    return this.columnRash;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn NamePriznSyriaColumn {
                get {
                    return this.columnNamePriznSyria;
                }
            }
            
            /// <summary>
            /// Accessor for the column named Data. Its name equals its type name, which C# resolves
            /// so that the DataColumn field declarations in this class still refer to the type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DataColumn {
                get {
                    return this.columnData;
                }
            }
            
            /// <summary>
            /// Equal to Rows.Count, including rows marked Deleted and not yet accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Typed positional access; an out-of-range index throws from Rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceStringRow this[int index] {
                get {
                    return ((tbProizvZadanProduceStringRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed event counterparts for string rows.
            /// </summary>
            public event tbProizvZadanProduceStringRowChangeEventHandler tbProizvZadanProduceStringRowChanging;
            
            public event tbProizvZadanProduceStringRowChangeEventHandler tbProizvZadanProduceStringRowChanged;
            
            public event tbProizvZadanProduceStringRowChangeEventHandler tbProizvZadanProduceStringRowDeleting;
            
            public event tbProizvZadanProduceStringRowChangeEventHandler tbProizvZadanProduceStringRowDeleted;
            
            /// <summary>
            /// Adds a prepared typed row; the foreign key to the caption table is checked here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddtbProizvZadanProduceStringRow(tbProizvZadanProduceStringRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Takes the parent caption row. Its element [0], the caption key
            /// IdProizvZadanProduceCaption, becomes this row's foreign key: a parent with key 12
            /// gives a string row with IdProizvZadanProduceCaption 12. The leading null leaves the
            /// row's own key to the counter. A null NamePriznSyria leaves that required column
            /// empty, and the add is refused.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceStringRow AddtbProizvZadanProduceStringRow(tbProizvZadanProduceCaptionRow parenttbProizvZadanProduceCaptionRowBytbProizvZadanProduceCaptiontbProizvZadanProduceString, int PNT, string NameTov, double Rash, string NamePriznSyria, double Data) {
                tbProizvZadanProduceStringRow rowtbProizvZadanProduceStringRow = ((tbProizvZadanProduceStringRow)(this.NewRow()));
                rowtbProizvZadanProduceStringRow.ItemArray = new object[] {
                        null,
                        parenttbProizvZadanProduceCaptionRowBytbProizvZadanProduceCaptiontbProizvZadanProduceString[0],
                        PNT,
                        NameTov,
                        Rash,
                        NamePriznSyria,
                        Data};
                this.Rows.Add(rowtbProizvZadanProduceStringRow);
                return rowtbProizvZadanProduceStringRow;
            }
            
            /// <summary>
            /// Each enumerated item is a tbProizvZadanProduceStringRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The copy's column fields are re-read by name after the base clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                tbProizvZadanProduceStringDataTable cln = ((tbProizvZadanProduceStringDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Keeps base-made copies typed as the string table class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new tbProizvZadanProduceStringDataTable();
            }
            
            /// <summary>
            /// Rebinds the seven column fields by name; a missing column leaves its field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdProizvZadanProduceString = base.Columns["IdProizvZadanProduceString"];
                this.columnIdProizvZadanProduceCaption = base.Columns["IdProizvZadanProduceCaption"];
                this.columnPNT = base.Columns["PNT"];
                this.columnNameTov = base.Columns["NameTov"];
                this.columnRash = base.Columns["Rash"];
                this.columnNamePriznSyria = base.Columns["NamePriznSyria"];
                this.columnData = base.Columns["Data"];
            }
            
            /// <summary>
            /// Defines the seven columns in the order AddtbProizvZadanProduceStringRow relies on.
            /// NameTov and Data are the nullable columns, and they have Is...Null helpers on the
            /// row type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdProizvZadanProduceString = new DataColumn("IdProizvZadanProduceString", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnIdProizvZadanProduceString);
                this.columnIdProizvZadanProduceCaption = new DataColumn("IdProizvZadanProduceCaption", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnIdProizvZadanProduceCaption);
                this.columnPNT = new DataColumn("PNT", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnNameTov = new DataColumn("NameTov", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnNameTov);
                this.columnRash = new DataColumn("Rash", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnRash);
                this.columnNamePriznSyria = new DataColumn("NamePriznSyria", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnNamePriznSyria);
                this.columnData = new DataColumn("Data", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnData);
                // The key is auto-incremented and read-only after the row is added; no unique
                // constraint is declared for it in this method.
                this.columnIdProizvZadanProduceString.AutoIncrement = true;
                this.columnIdProizvZadanProduceString.AllowDBNull = false;
                this.columnIdProizvZadanProduceString.ReadOnly = true;
                // The foreign key to the caption table is required, so every string row has a
                // caption parent.
                this.columnIdProizvZadanProduceCaption.AllowDBNull = false;
                this.columnPNT.AllowDBNull = false;
                // NameTov is read-only here as in the caption table: it can be set on a detached
                // row only.
                this.columnNameTov.ReadOnly = true;
                this.columnRash.AllowDBNull = false;
                this.columnNamePriznSyria.AllowDBNull = false;
            }
            
            /// <summary>
            /// Detached typed row with its key assigned; set its caption key or parent before
            /// adding.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceStringRow NewtbProizvZadanProduceStringRow() {
                return ((tbProizvZadanProduceStringRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Ensures every row of this table is created as a tbProizvZadanProduceStringRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new tbProizvZadanProduceStringRow(builder);
            }
            
            /// <summary>
            /// The reported type lets GetChildRows on a caption row return an array castable to
            /// tbProizvZadanProduceStringRow[].
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(tbProizvZadanProduceStringRow);
            }
            
            /// <summary>
            /// Base handlers first, then the typed event if it has subscribers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tbProizvZadanProduceStringRowChanged != null)) {
                    this.tbProizvZadanProduceStringRowChanged(this, new tbProizvZadanProduceStringRowChangeEvent(((tbProizvZadanProduceStringRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Typed notification before a string row change is committed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tbProizvZadanProduceStringRowChanging != null)) {
                    this.tbProizvZadanProduceStringRowChanging(this, new tbProizvZadanProduceStringRowChangeEvent(((tbProizvZadanProduceStringRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Typed notification after a string row is deleted, including deletes cascaded from a
            /// caption.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tbProizvZadanProduceStringRowDeleted != null)) {
                    this.tbProizvZadanProduceStringRowDeleted(this, new tbProizvZadanProduceStringRowChangeEvent(((tbProizvZadanProduceStringRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Typed notification before a string row is deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tbProizvZadanProduceStringRowDeleting != null)) {
                    this.tbProizvZadanProduceStringRowDeleting(this, new tbProizvZadanProduceStringRowChangeEvent(((tbProizvZadanProduceStringRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Removes the row at once; no table in this schema depends on string rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovetbProizvZadanProduceStringRow(tbProizvZadanProduceStringRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Schema provider for the string table type, with the same structure as the other two
            /// table providers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                dsProizvZadan ds = new dsProizvZadan();
                xs.Add(ds.GetSchemaSerializable());
                // Optional, repeatable XML Schema elements, processed laxly.
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // Required single diffgram element.
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                // Fixed attribute naming this table type.
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tbProizvZadanProduceStringDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        /// Typed row of the header table. Each property reads or writes one cell through the owning
        /// table's cached column.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbProizvZadanRow : DataRow {
            
            /// <summary>
            /// The owning table is captured once, so the properties do not need to cast Table on
            /// each access.
            /// </summary>
            private tbProizvZadanDataTable tabletbProizvZadan;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbProizvZadanRow(DataRowBuilder rb) : 
                    base(rb) {
                // The builder has attached the row to its table by the time the base constructor
                // returns, so the cast holds for every row made by NewRowFromBuilder.
                this.tabletbProizvZadan = ((tbProizvZadanDataTable)(this.Table));
            }
            
            /// <summary>
            /// The key column is read-only: the setter works on a detached row but throws once the
            /// row is in the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdProizvZadan {
                get {
                    return ((int)(this[this.tabletbProizvZadan.IdProizvZadanColumn]));
                }
                set {
                    this[this.tabletbProizvZadan.IdProizvZadanColumn] = value;
                }
            }
            
            /// <summary>
            /// Required columns are read with a plain cast. A detached row whose cell still holds
            /// DBNull makes the cast throw InvalidCastException, not StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumProizvZadan {
                get {
                    return ((int)(this[this.tabletbProizvZadan.NumProizvZadanColumn]));
                }
                set {
                    this[this.tabletbProizvZadan.NumProizvZadanColumn] = value;
                }
            }
            
            /// <summary>
            /// Required DateTime read with a plain cast, as for the other required columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateProizvZadan {
                get {
                    return ((System.DateTime)(this[this.tabletbProizvZadan.DateProizvZadanColumn]));
                }
                set {
                    this[this.tabletbProizvZadan.DateProizvZadanColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdPredpr {
                get {
                    return ((int)(this[this.tabletbProizvZadan.IdPredprColumn]));
                }
                set {
                    this[this.tabletbProizvZadan.IdPredprColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable column: the InvalidCastException a DBNull cell causes is turned into
            /// StrongTypingException naming the column and table. Call IsTabNNull first to avoid
            /// it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TabN {
                get {
                    try {
                        return ((int)(this[this.tabletbProizvZadan.TabNColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TabN\' in table \'tbProizvZadan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbProizvZadan.TabNColumn] = value;
                }
            }
            
            /// <summary>
            /// Required int read with a plain cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdEnterprise {
                get {
                    return ((int)(this[this.tabletbProizvZadan.IdEnterpriseColumn]));
                }
                set {
                    this[this.tabletbProizvZadan.IdEnterpriseColumn] = value;
                }
            }
            
            /// <summary>
            /// Required string; a null string would fail the column's AllowDBNull rule when stored
            /// in a row that is in the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string fio {
                get {
                    return ((string)(this[this.tabletbProizvZadan.fioColumn]));
                }
                set {
                    this[this.tabletbProizvZadan.fioColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable string with the same DBNull handling as TabN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string namePredprShort {
                get {
                    try {
                        return ((string)(this[this.tabletbProizvZadan.namePredprShortColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'namePredprShort\' in table \'tbProizvZadan\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbProizvZadan.namePredprShortColumn] = value;
                }
            }
            
            /// <summary>
            /// True when TabN holds DBNull; check before reading TabN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTabNNull() {
                return this.IsNull(this.tabletbProizvZadan.TabNColumn);
            }
            
            /// <summary>
            /// Stores DBNull, which is the only way to clear TabN, since the property takes a
            /// non-nullable int.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTabNNull() {
                this[this.tabletbProizvZadan.TabNColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when namePredprShort holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnamePredprShortNull() {
                return this.IsNull(this.tabletbProizvZadan.namePredprShortColumn);
            }
            
            /// <summary>
            /// Stores DBNull in namePredprShort.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnamePredprShortNull() {
                this[this.tabletbProizvZadan.namePredprShortColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Captions under this header, found through the named child relation by matching
            /// IdProizvZadan. The result is an empty array when there are none, and it is typed
            /// because the caption table reports its row type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceCaptionRow[] GettbProizvZadanProduceCaptionRows() {
                return ((tbProizvZadanProduceCaptionRow[])(this.GetChildRows(this.Table.ChildRelations["tbProizvZadantbProizvZadanProduceCaption"])));
            }
        }
        
        /// <summary>
        /// Typed row of the caption table, with navigation up to its header and down to its string
        /// rows.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbProizvZadanProduceCaptionRow : DataRow {
            
            /// <summary>
            /// Owning caption table, cast once when the row is built.
            /// </summary>
            private tbProizvZadanProduceCaptionDataTable tabletbProizvZadanProduceCaption;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbProizvZadanProduceCaptionRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbProizvZadanProduceCaption = ((tbProizvZadanProduceCaptionDataTable)(this.Table));
            }
            
            /// <summary>
            /// Read-only key; it changes only while the row is detached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdProizvZadanProduceCaption {
                get {
                    return ((int)(this[this.tabletbProizvZadanProduceCaption.IdProizvZadanProduceCaptionColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.IdProizvZadanProduceCaptionColumn] = value;
                }
            }
            
            /// <summary>
            /// Foreign key value; changing it to an id absent from the header table violates the
            /// constraint.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdProizvZadan {
                get {
                    return ((int)(this[this.tabletbProizvZadanProduceCaption.IdProizvZadanColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.IdProizvZadanColumn] = value;
                }
            }
            
            /// <summary>
            /// Required int read with a plain cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdFactRec {
                get {
                    return ((int)(this[this.tabletbProizvZadanProduceCaption.IdFactRecColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.IdFactRecColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int NumDoc {
                get {
                    return ((int)(this[this.tabletbProizvZadanProduceCaption.NumDocColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.NumDocColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable and read-only: a DBNull cell raises StrongTypingException, and the setter
            /// throws once the row is in the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameTov {
                get {
                    try {
                        return ((string)(this[this.tabletbProizvZadanProduceCaption.NameTovColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'NameTov\' in table \'tbProizvZadanProduceCaption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.NameTovColumn] = value;
                }
            }
            
            /// <summary>
            /// Required doubles such as this one are read with a plain cast, which throws
            /// InvalidCastException on a DBNull cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Fasov {
                get {
                    return ((double)(this[this.tabletbProizvZadanProduceCaption.FasovColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.FasovColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Vyhod {
                get {
                    return ((double)(this[this.tabletbProizvZadanProduceCaption.VyhodColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.VyhodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Kolich {
                get {
                    return ((double)(this[this.tabletbProizvZadanProduceCaption.KolichColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.KolichColumn] = value;
                }
            }
            
            /// <summary>
            /// Required double read with a plain cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double NormVyhoda {
                get {
                    return ((double)(this[this.tabletbProizvZadanProduceCaption.NormVyhodaColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.NormVyhodaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SkorNormVyhoda {
                get {
                    return ((double)(this[this.tabletbProizvZadanProduceCaption.SkorNormVyhodaColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.SkorNormVyhodaColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable double: a DBNull cell raises StrongTypingException, so check IsVesNull
            /// first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Ves {
                get {
                    try {
                        return ((double)(this[this.tabletbProizvZadanProduceCaption.VesColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Ves\' in table \'tbProizvZadanProduceCaption\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbProizvZadanProduceCaption.VesColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent header row, found through the named relation by IdProizvZadan.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanRow tbProizvZadanRow {
                get {
                    return ((tbProizvZadanRow)(this.GetParentRow(this.Table.ParentRelations["tbProizvZadantbProizvZadanProduceCaption"])));
                }
                // Setting a parent copies that parent's IdProizvZadan into this row's foreign key.
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tbProizvZadantbProizvZadanProduceCaption"]);
                }
            }
            
            /// <summary>
            /// True when NameTov holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameTovNull() {
                return this.IsNull(this.tabletbProizvZadanProduceCaption.NameTovColumn);
            }
            
            /// <summary>
            /// Stores DBNull in NameTov; like any write to that read-only column, it throws once
            /// the row is in the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameTovNull() {
                this[this.tabletbProizvZadanProduceCaption.NameTovColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when Ves holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVesNull() {
                return this.IsNull(this.tabletbProizvZadanProduceCaption.VesColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Ves.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVesNull() {
                this[this.tabletbProizvZadanProduceCaption.VesColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// String rows under this caption, through the named child relation; an empty typed
            /// array when there are none.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceStringRow[] GettbProizvZadanProduceStringRows() {
                return ((tbProizvZadanProduceStringRow[])(this.GetChildRows(this.Table.ChildRelations["tbProizvZadanProduceCaptiontbProizvZadanProduceString"])));
            }
        }
        
        /// <summary>
        /// Typed row of the string table, with navigation up to its caption row.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbProizvZadanProduceStringRow : DataRow {
            
            /// <summary>
            /// Owning string table, cast once when the row is built.
            /// </summary>
            private tbProizvZadanProduceStringDataTable tabletbProizvZadanProduceString;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbProizvZadanProduceStringRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbProizvZadanProduceString = ((tbProizvZadanProduceStringDataTable)(this.Table));
            }
            
            /// <summary>
            /// Read-only key; it changes only while the row is detached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdProizvZadanProduceString {
                get {
                    return ((int)(this[this.tabletbProizvZadanProduceString.IdProizvZadanProduceStringColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceString.IdProizvZadanProduceStringColumn] = value;
                }
            }
            
            /// <summary>
            /// Foreign key value; it must match an existing caption key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdProizvZadanProduceCaption {
                get {
                    return ((int)(this[this.tabletbProizvZadanProduceString.IdProizvZadanProduceCaptionColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceString.IdProizvZadanProduceCaptionColumn] = value;
                }
            }
            
            /// <summary>
            /// Required int read with a plain cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PNT {
                get {
                    return ((int)(this[this.tabletbProizvZadanProduceString.PNTColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceString.PNTColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable, read-only string with StrongTypingException on DBNull; check IsNameTovNull
            /// first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameTov {
                get {
                    try {
                        return ((string)(this[this.tabletbProizvZadanProduceString.NameTovColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'NameTov\' in table \'tbProizvZadanProduceString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbProizvZadanProduceString.NameTovColumn] = value;
                }
            }
            
            /// <summary>
            /// Required double read with a plain cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Rash {
                get {
                    return ((double)(this[this.tabletbProizvZadanProduceString.RashColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceString.RashColumn] = value;
                }
            }
            
            /// <summary>
            /// Required string read with a plain cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NamePriznSyria {
                get {
                    return ((string)(this[this.tabletbProizvZadanProduceString.NamePriznSyriaColumn]));
                }
                set {
                    this[this.tabletbProizvZadanProduceString.NamePriznSyriaColumn] = value;
                }
            }
            
            /// <summary>
            /// Nullable double: a DBNull cell raises StrongTypingException, so check IsDataNull
            /// first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Data {
                get {
                    try {
                        return ((double)(this[this.tabletbProizvZadanProduceString.DataColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Data\' in table \'tbProizvZadanProduceString\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbProizvZadanProduceString.DataColumn] = value;
                }
            }
            
            /// <summary>
            /// Parent caption row through the named relation. Setting it copies the parent's
            /// IdProizvZadanProduceCaption into this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceCaptionRow tbProizvZadanProduceCaptionRow {
                get {
                    return ((tbProizvZadanProduceCaptionRow)(this.GetParentRow(this.Table.ParentRelations["tbProizvZadanProduceCaptiontbProizvZadanProduceString"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tbProizvZadanProduceCaptiontbProizvZadanProduceString"]);
                }
            }
            
            /// <summary>
            /// True when NameTov holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameTovNull() {
                return this.IsNull(this.tabletbProizvZadanProduceString.NameTovColumn);
            }
            
            /// <summary>
            /// Stores DBNull in NameTov; on a row already in the table the read-only column rejects
            /// it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameTovNull() {
                this[this.tabletbProizvZadanProduceString.NameTovColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when Data holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataNull() {
                return this.IsNull(this.tabletbProizvZadanProduceString.DataColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Data, the only way to clear it through the typed API.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataNull() {
                this[this.tabletbProizvZadanProduceString.DataColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        /// Event argument for the header table's typed events: the row and the DataRowAction from
        /// the base event, both fixed at construction.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbProizvZadanRowChangeEvent : EventArgs {
            
            /// <summary>
            /// The same row object the base event reported, cast to the typed row.
            /// </summary>
            private tbProizvZadanRow eventRow;
            
            private DataRowAction eventAction;
            
            /// <summary>
            /// Stores the values without copying; the Row property returns that same row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanRowChangeEvent(tbProizvZadanRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Event argument for the caption table's typed events, holding the typed row and the
        /// action.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbProizvZadanProduceCaptionRowChangeEvent : EventArgs {
            
            private tbProizvZadanProduceCaptionRow eventRow;
            
            private DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceCaptionRowChangeEvent(tbProizvZadanProduceCaptionRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceCaptionRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Event argument for the string table's typed events, holding the typed row and the
        /// action.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbProizvZadanProduceStringRowChangeEvent : EventArgs {
            
            private tbProizvZadanProduceStringRow eventRow;
            
            private DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceStringRowChangeEvent(tbProizvZadanProduceStringRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbProizvZadanProduceStringRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
