namespace IXTEREN.WareHouse.Produce {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsSyrie : global::System.Data.DataSet {

        private SprTovarDataTable tableSprTovar;
        private tbSortDataTable tabletbSort;
        private SprEdIzDataTable tableSprEdIz;
        private tbPriznNacDataTable tabletbPriznNac;
        private SprRaz1DataTable tableSprRaz1;
        private SprRaz2DataTable tableSprRaz2;
        private tbCountryDataTable tabletbCountry;
        private tbPredprDataTable tabletbPredpr;
        private SprPriznSyriaDataTable tableSprPriznSyria;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsSyrie() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SprTovarDataTable SprTovar {
            get {
                return this.tableSprTovar;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbSortDataTable tbSort {
            get {
                return this.tabletbSort;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SprEdIzDataTable SprEdIz {
            get {
                return this.tableSprEdIz;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbPriznNacDataTable tbPriznNac {
            get {
                return this.tabletbPriznNac;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SprRaz1DataTable SprRaz1 {
            get {
                return this.tableSprRaz1;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SprRaz2DataTable SprRaz2 {
            get {
                return this.tableSprRaz2;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public tbCountryDataTable tbCountry {
            get {
                return this.tabletbCountry;
            }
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
        public SprPriznSyriaDataTable SprPriznSyria {
            get {
                return this.tableSprPriznSyria;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            dsSyrie cln = ((dsSyrie)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tableSprTovar = ((SprTovarDataTable)(base.Tables["SprTovar"]));
            if ((this.tableSprTovar != null)) {
                this.tableSprTovar.InitVars();
            }
            this.tabletbSort = ((tbSortDataTable)(base.Tables["tbSort"]));
            if ((this.tabletbSort != null)) {
                this.tabletbSort.InitVars();
            }
            this.tableSprEdIz = ((SprEdIzDataTable)(base.Tables["SprEdIz"]));
            if ((this.tableSprEdIz != null)) {
                this.tableSprEdIz.InitVars();
            }
            this.tabletbPriznNac = ((tbPriznNacDataTable)(base.Tables["tbPriznNac"]));
            if ((this.tabletbPriznNac != null)) {
                this.tabletbPriznNac.InitVars();
            }
            this.tableSprRaz1 = ((SprRaz1DataTable)(base.Tables["SprRaz1"]));
            if ((this.tableSprRaz1 != null)) {
                this.tableSprRaz1.InitVars();
            }
            this.tableSprRaz2 = ((SprRaz2DataTable)(base.Tables["SprRaz2"]));
            if ((this.tableSprRaz2 != null)) {
                this.tableSprRaz2.InitVars();
            }
            this.tabletbCountry = ((tbCountryDataTable)(base.Tables["tbCountry"]));
            if ((this.tabletbCountry != null)) {
                this.tabletbCountry.InitVars();
            }
            this.tabletbPredpr = ((tbPredprDataTable)(base.Tables["tbPredpr"]));
            if ((this.tabletbPredpr != null)) {
                this.tabletbPredpr.InitVars();
            }
            this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(base.Tables["SprPriznSyria"]));
            if ((this.tableSprPriznSyria != null)) {
                this.tableSprPriznSyria.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsSyrie";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableSprTovar = new SprTovarDataTable();
            base.Tables.Add(this.tableSprTovar);
            this.tabletbSort = new tbSortDataTable();
            base.Tables.Add(this.tabletbSort);
            this.tableSprEdIz = new SprEdIzDataTable();
            base.Tables.Add(this.tableSprEdIz);
            this.tabletbPriznNac = new tbPriznNacDataTable();
            base.Tables.Add(this.tabletbPriznNac);
            this.tableSprRaz1 = new SprRaz1DataTable();
            base.Tables.Add(this.tableSprRaz1);
            this.tableSprRaz2 = new SprRaz2DataTable();
            base.Tables.Add(this.tableSprRaz2);
            this.tabletbCountry = new tbCountryDataTable();
            base.Tables.Add(this.tabletbCountry);
            this.tabletbPredpr = new tbPredprDataTable();
            base.Tables.Add(this.tabletbPredpr);
            this.tableSprPriznSyria = new SprPriznSyriaDataTable();
            base.Tables.Add(this.tableSprPriznSyria);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SprTovarDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnPNT;
            private global::System.Data.DataColumn columnKodGr;
            private global::System.Data.DataColumn columnKodPGr;
            private global::System.Data.DataColumn columnKodVid;
            private global::System.Data.DataColumn columnKodR1;
            private global::System.Data.DataColumn columnKodR2;
            private global::System.Data.DataColumn columnGlKod;
            private global::System.Data.DataColumn columnNameT;
            private global::System.Data.DataColumn columnNameTov;
            private global::System.Data.DataColumn columnArt;
            private global::System.Data.DataColumn columnSertif;
            private global::System.Data.DataColumn columnVes;
            private global::System.Data.DataColumn columnEdIzID;
            private global::System.Data.DataColumn columnEdIz;
            private global::System.Data.DataColumn columnIdSort;
            private global::System.Data.DataColumn columnNameSort;
            private global::System.Data.DataColumn columnJirn;
            private global::System.Data.DataColumn columnVlajn;
            private global::System.Data.DataColumn columnMinUp;
            private global::System.Data.DataColumn columnVidUp;
            private global::System.Data.DataColumn columnFasov;
            private global::System.Data.DataColumn columnIdPredpr;
            private global::System.Data.DataColumn columnIdCountry;
            private global::System.Data.DataColumn columnPNTTar1;
            private global::System.Data.DataColumn columnPNTTar2;
            private global::System.Data.DataColumn columnDatePrih;
            private global::System.Data.DataColumn columnSrokGodn;
            private global::System.Data.DataColumn columnPriznSyria;
            private global::System.Data.DataColumn columnCenO;
            private global::System.Data.DataColumn columnIdPriznNac;
            private global::System.Data.DataColumn columnNamePriznNac;
            private global::System.Data.DataColumn columnNDS;
            private global::System.Data.DataColumn columnIdEnterprise;
            private global::System.Data.DataColumn columnpnt_as_key;
            private global::System.Data.DataColumn columnTOTAL;
            private global::System.Data.DataColumn columnOstatok;
            private global::System.Data.DataColumn columnIdStr;
            private global::System.Data.DataColumn columnNalTr;
            private global::System.Data.DataColumn columnSkidPost;
            private global::System.Data.DataColumn columnNacPosr;
            private global::System.Data.DataColumn columnPrSyrja;
            private global::System.Data.DataColumn columnNacObpit;
            private global::System.Data.DataColumn columnSkidPokup;
            private global::System.Data.DataColumn columnCenPriobr;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SprTovarDataTable() {
                this.TableName = "SprTovar";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GlKodColumn {
                get {
                    return this.columnGlKod;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameTColumn {
                get {
                    return this.columnNameT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameTovColumn {
                get {
                    return this.columnNameTov;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ArtColumn {
                get {
                    return this.columnArt;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SertifColumn {
                get {
                    return this.columnSertif;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VesColumn {
                get {
                    return this.columnVes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EdIzIDColumn {
                get {
                    return this.columnEdIzID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EdIzColumn {
                get {
                    return this.columnEdIz;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdSortColumn {
                get {
                    return this.columnIdSort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameSortColumn {
                get {
                    return this.columnNameSort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn JirnColumn {
                get {
                    return this.columnJirn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VlajnColumn {
                get {
                    return this.columnVlajn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MinUpColumn {
                get {
                    return this.columnMinUp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VidUpColumn {
                get {
                    return this.columnVidUp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FasovColumn {
                get {
                    return this.columnFasov;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdPredprColumn {
                get {
                    return this.columnIdPredpr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdCountryColumn {
                get {
                    return this.columnIdCountry;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PNTTar1Column {
                get {
                    return this.columnPNTTar1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PNTTar2Column {
                get {
                    return this.columnPNTTar2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DatePrihColumn {
                get {
                    return this.columnDatePrih;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SrokGodnColumn {
                get {
                    return this.columnSrokGodn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PriznSyriaColumn {
                get {
                    return this.columnPriznSyria;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CenOColumn {
                get {
                    return this.columnCenO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdPriznNacColumn {
                get {
                    return this.columnIdPriznNac;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NDSColumn {
                get {
                    return this.columnNDS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdEnterpriseColumn {
                get {
                    return this.columnIdEnterprise;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pnt_as_keyColumn {
                get {
                    return this.columnpnt_as_key;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TOTALColumn {
                get {
                    return this.columnTOTAL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OstatokColumn {
                get {
                    return this.columnOstatok;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdStrColumn {
                get {
                    return this.columnIdStr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NalTrColumn {
                get {
                    return this.columnNalTr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SkidPostColumn {
                get {
                    return this.columnSkidPost;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NacPosrColumn {
                get {
                    return this.columnNacPosr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PrSyrjaColumn {
                get {
                    return this.columnPrSyrja;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NacObpitColumn {
                get {
                    return this.columnNacObpit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SkidPokupColumn {
                get {
                    return this.columnSkidPokup;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CenPriobrColumn {
                get {
                    return this.columnCenPriobr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SprTovarDataTable cln = ((SprTovarDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPNT = base.Columns["PNT"];
                this.columnKodGr = base.Columns["KodGr"];
                this.columnKodPGr = base.Columns["KodPGr"];
                this.columnKodVid = base.Columns["KodVid"];
                this.columnKodR1 = base.Columns["KodR1"];
                this.columnKodR2 = base.Columns["KodR2"];
                this.columnGlKod = base.Columns["GlKod"];
                this.columnNameT = base.Columns["NameT"];
                this.columnNameTov = base.Columns["NameTov"];
                this.columnArt = base.Columns["Art"];
                this.columnSertif = base.Columns["Sertif"];
                this.columnVes = base.Columns["Ves"];
                this.columnEdIzID = base.Columns["EdIzID"];
                this.columnEdIz = base.Columns["EdIz"];
                this.columnIdSort = base.Columns["IdSort"];
                this.columnNameSort = base.Columns["NameSort"];
                this.columnJirn = base.Columns["Jirn"];
                this.columnVlajn = base.Columns["Vlajn"];
                this.columnMinUp = base.Columns["MinUp"];
                this.columnVidUp = base.Columns["VidUp"];
                this.columnFasov = base.Columns["Fasov"];
                this.columnIdPredpr = base.Columns["IdPredpr"];
                this.columnIdCountry = base.Columns["IdCountry"];
                this.columnPNTTar1 = base.Columns["PNTTar1"];
                this.columnPNTTar2 = base.Columns["PNTTar2"];
                this.columnDatePrih = base.Columns["DatePrih"];
                this.columnSrokGodn = base.Columns["SrokGodn"];
                this.columnPriznSyria = base.Columns["PriznSyria"];
                this.columnCenO = base.Columns["CenO"];
                this.columnIdPriznNac = base.Columns["IdPriznNac"];
                this.columnNamePriznNac = base.Columns["NamePriznNac"];
                this.columnNDS = base.Columns["NDS"];
                this.columnIdEnterprise = base.Columns["IdEnterprise"];
                this.columnpnt_as_key = base.Columns["pnt_as_key"];
                this.columnTOTAL = base.Columns["TOTAL"];
                this.columnOstatok = base.Columns["Ostatok"];
                this.columnIdStr = base.Columns["IdStr"];
                this.columnNalTr = base.Columns["NalTr"];
                this.columnSkidPost = base.Columns["SkidPost"];
                this.columnNacPosr = base.Columns["NacPosr"];
                this.columnPrSyrja = base.Columns["PrSyrja"];
                this.columnNacObpit = base.Columns["NacObpit"];
                this.columnSkidPokup = base.Columns["SkidPokup"];
                this.columnCenPriobr = base.Columns["CenPriobr"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPNT = new global::System.Data.DataColumn("PNT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNT);
                this.columnKodGr = new global::System.Data.DataColumn("KodGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodGr);
                this.columnKodPGr = new global::System.Data.DataColumn("KodPGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodPGr);
                this.columnKodVid = new global::System.Data.DataColumn("KodVid", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodVid);
                this.columnKodR1 = new global::System.Data.DataColumn("KodR1", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodR1);
                this.columnKodR2 = new global::System.Data.DataColumn("KodR2", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodR2);
                this.columnGlKod = new global::System.Data.DataColumn("GlKod", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGlKod);
                this.columnNameT = new global::System.Data.DataColumn("NameT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameT);
                this.columnNameTov = new global::System.Data.DataColumn("NameTov", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameTov);
                this.columnArt = new global::System.Data.DataColumn("Art", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnArt);
                this.columnSertif = new global::System.Data.DataColumn("Sertif", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSertif);
                this.columnVes = new global::System.Data.DataColumn("Ves", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVes);
                this.columnEdIzID = new global::System.Data.DataColumn("EdIzID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIzID);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
                this.columnIdSort = new global::System.Data.DataColumn("IdSort", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdSort);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
                this.columnJirn = new global::System.Data.DataColumn("Jirn", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJirn);
                this.columnVlajn = new global::System.Data.DataColumn("Vlajn", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVlajn);
                this.columnMinUp = new global::System.Data.DataColumn("MinUp", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinUp);
                this.columnVidUp = new global::System.Data.DataColumn("VidUp", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVidUp);
                this.columnFasov = new global::System.Data.DataColumn("Fasov", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFasov);
                this.columnIdPredpr = new global::System.Data.DataColumn("IdPredpr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdPredpr);
                this.columnIdCountry = new global::System.Data.DataColumn("IdCountry", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdCountry);
                this.columnPNTTar1 = new global::System.Data.DataColumn("PNTTar1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNTTar1);
                this.columnPNTTar2 = new global::System.Data.DataColumn("PNTTar2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPNTTar2);
                this.columnDatePrih = new global::System.Data.DataColumn("DatePrih", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDatePrih);
                this.columnSrokGodn = new global::System.Data.DataColumn("SrokGodn", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSrokGodn);
                this.columnPriznSyria = new global::System.Data.DataColumn("PriznSyria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPriznSyria);
                this.columnCenO = new global::System.Data.DataColumn("CenO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenO);
                this.columnIdPriznNac = new global::System.Data.DataColumn("IdPriznNac", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdPriznNac);
                this.columnNamePriznNac = new global::System.Data.DataColumn("NamePriznNac", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznNac);
                this.columnNDS = new global::System.Data.DataColumn("NDS", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNDS);
                this.columnIdEnterprise = new global::System.Data.DataColumn("IdEnterprise", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdEnterprise);
                this.columnpnt_as_key = new global::System.Data.DataColumn("pnt_as_key", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpnt_as_key);
                this.columnTOTAL = new global::System.Data.DataColumn("TOTAL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOTAL);
                this.columnOstatok = new global::System.Data.DataColumn("Ostatok", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOstatok);
                this.columnIdStr = new global::System.Data.DataColumn("IdStr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdStr);
                this.columnNalTr = new global::System.Data.DataColumn("NalTr", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNalTr);
                this.columnSkidPost = new global::System.Data.DataColumn("SkidPost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSkidPost);
                this.columnNacPosr = new global::System.Data.DataColumn("NacPosr", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNacPosr);
                this.columnPrSyrja = new global::System.Data.DataColumn("PrSyrja", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrSyrja);
                this.columnNacObpit = new global::System.Data.DataColumn("NacObpit", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNacObpit);
                this.columnSkidPokup = new global::System.Data.DataColumn("SkidPokup", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSkidPokup);
                this.columnCenPriobr = new global::System.Data.DataColumn("CenPriobr", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenPriobr);
                base.Columns.Add(new global::System.Data.DataColumn("NalProd", typeof(decimal), null, global::System.Data.MappingType.Element));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SprTovarRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SprTovarRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbSortDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdSort;
            private global::System.Data.DataColumn columnNameSort;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbSortDataTable() {
                this.TableName = "tbSort";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdSort = new global::System.Data.DataColumn("IdSort", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdSort);
                this.columnNameSort = new global::System.Data.DataColumn("NameSort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameSort);
            }
            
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
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SprEdIzDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnEdIzID;
            private global::System.Data.DataColumn columnEdIz;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SprEdIzDataTable() {
                this.TableName = "SprEdIz";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SprEdIzDataTable cln = ((SprEdIzDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnEdIzID = base.Columns["EdIzID"];
                this.columnEdIz = base.Columns["EdIz"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnEdIzID = new global::System.Data.DataColumn("EdIzID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIzID);
                this.columnEdIz = new global::System.Data.DataColumn("EdIz", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEdIz);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbPriznNacDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdPriznNac;
            private global::System.Data.DataColumn columnNamePriznNac;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbPriznNacDataTable() {
                this.TableName = "tbPriznNac";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbPriznNacDataTable cln = ((tbPriznNacDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdPriznNac = base.Columns["IdPriznNac"];
                this.columnNamePriznNac = base.Columns["NamePriznNac"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdPriznNac = new global::System.Data.DataColumn("IdPriznNac", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdPriznNac);
                this.columnNamePriznNac = new global::System.Data.DataColumn("NamePriznNac", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznNac);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SprRaz1DataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnKodGr;
            private global::System.Data.DataColumn columnKodPGr;
            private global::System.Data.DataColumn columnKodR1;
            private global::System.Data.DataColumn columnNameR1;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SprRaz1DataTable() {
                this.TableName = "SprRaz1";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SprRaz1DataTable cln = ((SprRaz1DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnKodGr = base.Columns["KodGr"];
                this.columnKodPGr = base.Columns["KodPGr"];
                this.columnKodR1 = base.Columns["KodR1"];
                this.columnNameR1 = base.Columns["NameR1"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnKodGr = new global::System.Data.DataColumn("KodGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodGr);
                this.columnKodPGr = new global::System.Data.DataColumn("KodPGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodPGr);
                this.columnKodR1 = new global::System.Data.DataColumn("KodR1", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodR1);
                this.columnNameR1 = new global::System.Data.DataColumn("NameR1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameR1);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class SprRaz2DataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnKodGr;
            private global::System.Data.DataColumn columnKodPGr;
            private global::System.Data.DataColumn columnKodR2;
            private global::System.Data.DataColumn columnNameR2;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SprRaz2DataTable() {
                this.TableName = "SprRaz2";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SprRaz2DataTable cln = ((SprRaz2DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnKodGr = base.Columns["KodGr"];
                this.columnKodPGr = base.Columns["KodPGr"];
                this.columnKodR2 = base.Columns["KodR2"];
                this.columnNameR2 = base.Columns["NameR2"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnKodGr = new global::System.Data.DataColumn("KodGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodGr);
                this.columnKodPGr = new global::System.Data.DataColumn("KodPGr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodPGr);
                this.columnKodR2 = new global::System.Data.DataColumn("KodR2", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodR2);
                this.columnNameR2 = new global::System.Data.DataColumn("NameR2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNameR2);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbCountryDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdCountry;
            private global::System.Data.DataColumn columnnameCountryShort;
            private global::System.Data.DataColumn columnnameCountry;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbCountryDataTable() {
                this.TableName = "tbCountry";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdCountryColumn {
                get {
                    return this.columnIdCountry;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nameCountryShortColumn {
                get {
                    return this.columnnameCountryShort;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nameCountryColumn {
                get {
                    return this.columnnameCountry;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                tbCountryDataTable cln = ((tbCountryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdCountry = base.Columns["IdCountry"];
                this.columnnameCountryShort = base.Columns["nameCountryShort"];
                this.columnnameCountry = base.Columns["nameCountry"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdCountry = new global::System.Data.DataColumn("IdCountry", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdCountry);
                this.columnnameCountryShort = new global::System.Data.DataColumn("nameCountryShort", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnameCountryShort);
                this.columnnameCountry = new global::System.Data.DataColumn("nameCountry", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnameCountry);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbCountryRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbCountryRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class tbPredprDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIdPredpr;
            private global::System.Data.DataColumn columnnamePredprShort;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbPredprDataTable() {
                this.TableName = "tbPredpr";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IdPredprColumn {
                get {
                    return this.columnIdPredpr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn namePredprShortColumn {
                get {
                    return this.columnnamePredprShort;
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
            public override global::System.Data.DataTable Clone() {
                tbPredprDataTable cln = ((tbPredprDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnIdPredpr = base.Columns["IdPredpr"];
                this.columnnamePredprShort = base.Columns["namePredprShort"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIdPredpr = new global::System.Data.DataColumn("IdPredpr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIdPredpr);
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
        public partial class SprPriznSyriaDataTable : global::System.Data.DataTable {
            
            private global::System.Data.DataColumn columnIDPriznSyria;
            private global::System.Data.DataColumn columnNamePriznSyria;
            private global::System.Data.DataColumn columnordnumber;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SprPriznSyriaDataTable() {
                this.TableName = "SprPriznSyria";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IDPriznSyriaColumn {
                get {
                    return this.columnIDPriznSyria;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NamePriznSyriaColumn {
                get {
                    return this.columnNamePriznSyria;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ordnumberColumn {
                get {
                    return this.columnordnumber;
                }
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
                this.columnordnumber = base.Columns["ordnumber"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnIDPriznSyria = new global::System.Data.DataColumn("IDPriznSyria", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIDPriznSyria);
                this.columnNamePriznSyria = new global::System.Data.DataColumn("NamePriznSyria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNamePriznSyria);
                this.columnordnumber = new global::System.Data.DataColumn("ordnumber", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnordnumber);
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
        public partial class SprTovarRow : global::System.Data.DataRow {
            
            private SprTovarDataTable tableSprTovar;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SprTovarRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSprTovar = ((SprTovarDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbSortRow : global::System.Data.DataRow {
            
            private tbSortDataTable tabletbSort;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbSortRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbSort = ((tbSortDataTable)(this.Table));
            }
        }
        

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SprTovarRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte IdSort {
                get {
                    try {
                        return ((byte)(this[this.tableSprTovar.IdSortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdSort\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.IdSortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameSort {
                get {
                    try {
                        return ((string)(this[this.tableSprTovar.NameSortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameSort\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.NameSortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Jirn {
                get {
                    return ((decimal)(this[this.tableSprTovar.JirnColumn]));
                }
                set {
                    this[this.tableSprTovar.JirnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Vlajn {
                get {
                    return ((decimal)(this[this.tableSprTovar.VlajnColumn]));
                }
                set {
                    this[this.tableSprTovar.VlajnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal MinUp {
                get {
                    try {
                        return ((decimal)(this[this.tableSprTovar.MinUpColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinUp\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.MinUpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string VidUp {
                get {
                    try {
                        return ((string)(this[this.tableSprTovar.VidUpColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VidUp\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.VidUpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Fasov {
                get {
                    try {
                        return ((decimal)(this[this.tableSprTovar.FasovColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Fasov\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.FasovColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdPredpr {
                get {
                    try {
                        return ((int)(this[this.tableSprTovar.IdPredprColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdPredpr\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.IdPredprColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short IdCountry {
                get {
                    try {
                        return ((short)(this[this.tableSprTovar.IdCountryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdCountry\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.IdCountryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PNTTar1 {
                get {
                    try {
                        return ((int)(this[this.tableSprTovar.PNTTar1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PNTTar1\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.PNTTar1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PNTTar2 {
                get {
                    try {
                        return ((int)(this[this.tableSprTovar.PNTTar2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PNTTar2\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.PNTTar2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DatePrih {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSprTovar.DatePrihColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DatePrih\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.DatePrihColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SrokGodn {
                get {
                    try {
                        return ((string)(this[this.tableSprTovar.SrokGodnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SrokGodn\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.SrokGodnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PriznSyria {
                get {
                    try {
                        return ((string)(this[this.tableSprTovar.PriznSyriaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PriznSyria\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.PriznSyriaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CenO {
                get {
                    try {
                        return ((decimal)(this[this.tableSprTovar.CenOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CenO\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.CenOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte IdPriznNac {
                get {
                    try {
                        return ((byte)(this[this.tableSprTovar.IdPriznNacColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdPriznNac\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.IdPriznNacColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal NDS {
                get {
                    if (this.IsNDSNull()) {
                        return 0M;
                    }
                    else {
                        return ((decimal)(this[this.tableSprTovar.NDSColumn]));
                    }
                }
                set {
                    this[this.tableSprTovar.NDSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdEnterprise {
                get {
                    try {
                        return ((int)(this[this.tableSprTovar.IdEnterpriseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdEnterprise\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.IdEnterpriseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int pnt_as_key {
                get {
                    try {
                        return ((int)(this[this.tableSprTovar.pnt_as_keyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pnt_as_key\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.pnt_as_keyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TOTAL {
                get {
                    try {
                        return ((decimal)(this[this.tableSprTovar.TOTALColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOTAL\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.TOTALColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Ostatok {
                get {
                    try {
                        return ((decimal)(this[this.tableSprTovar.OstatokColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Ostatok\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.OstatokColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdStr {
                get {
                    try {
                        return ((int)(this[this.tableSprTovar.IdStrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IdStr\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.IdStrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal NalTr {
                get {
                    if (this.IsNalTrNull()) {
                        return 0M;
                    }
                    else {
                        return ((decimal)(this[this.tableSprTovar.NalTrColumn]));
                    }
                }
                set {
                    this[this.tableSprTovar.NalTrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SkidPost {
                get {
                    if (this.IsSkidPostNull()) {
                        return 0M;
                    }
                    else {
                        return ((decimal)(this[this.tableSprTovar.SkidPostColumn]));
                    }
                }
                set {
                    this[this.tableSprTovar.SkidPostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal NacPosr {
                get {
                    if (this.IsNacPosrNull()) {
                        return 0M;
                    }
                    else {
                        return ((decimal)(this[this.tableSprTovar.NacPosrColumn]));
                    }
                }
                set {
                    this[this.tableSprTovar.NacPosrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte PrSyrja {
                get {
                    try {
                        return ((byte)(this[this.tableSprTovar.PrSyrjaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrSyrja\' in table \'SprTovar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprTovar.PrSyrjaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal NacObpit {
                get {
                    if (this.IsNacObpitNull()) {
                        return 0M;
                    }
                    else {
                        return ((decimal)(this[this.tableSprTovar.NacObpitColumn]));
                    }
                }
                set {
                    this[this.tableSprTovar.NacObpitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SkidPokup {
                get {
                    if (this.IsSkidPokupNull()) {
                        return 0M;
                    }
                    else {
                        return ((decimal)(this[this.tableSprTovar.SkidPokupColumn]));
                    }
                }
                set {
                    this[this.tableSprTovar.SkidPokupColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal CenPriobr {
                get {
                    if (this.IsCenPriobrNull()) {
                        return 0M;
                    }
                    else {
                        return ((decimal)(this[this.tableSprTovar.CenPriobrColumn]));
                    }
                }
                set {
                    this[this.tableSprTovar.CenPriobrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGlKodNull() {
                return this.IsNull(this.tableSprTovar.GlKodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGlKodNull() {
                this[this.tableSprTovar.GlKodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameTNull() {
                return this.IsNull(this.tableSprTovar.NameTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameTNull() {
                this[this.tableSprTovar.NameTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameTovNull() {
                return this.IsNull(this.tableSprTovar.NameTovColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameTovNull() {
                this[this.tableSprTovar.NameTovColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsArtNull() {
                return this.IsNull(this.tableSprTovar.ArtColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetArtNull() {
                this[this.tableSprTovar.ArtColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSertifNull() {
                return this.IsNull(this.tableSprTovar.SertifColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSertifNull() {
                this[this.tableSprTovar.SertifColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVesNull() {
                return this.IsNull(this.tableSprTovar.VesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVesNull() {
                this[this.tableSprTovar.VesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEdIzIDNull() {
                return this.IsNull(this.tableSprTovar.EdIzIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEdIzIDNull() {
                this[this.tableSprTovar.EdIzIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEdIzNull() {
                return this.IsNull(this.tableSprTovar.EdIzColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEdIzNull() {
                this[this.tableSprTovar.EdIzColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdSortNull() {
                return this.IsNull(this.tableSprTovar.IdSortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdSortNull() {
                this[this.tableSprTovar.IdSortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameSortNull() {
                return this.IsNull(this.tableSprTovar.NameSortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameSortNull() {
                this[this.tableSprTovar.NameSortColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinUpNull() {
                return this.IsNull(this.tableSprTovar.MinUpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinUpNull() {
                this[this.tableSprTovar.MinUpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVidUpNull() {
                return this.IsNull(this.tableSprTovar.VidUpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVidUpNull() {
                this[this.tableSprTovar.VidUpColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFasovNull() {
                return this.IsNull(this.tableSprTovar.FasovColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFasovNull() {
                this[this.tableSprTovar.FasovColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdPredprNull() {
                return this.IsNull(this.tableSprTovar.IdPredprColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdPredprNull() {
                this[this.tableSprTovar.IdPredprColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdCountryNull() {
                return this.IsNull(this.tableSprTovar.IdCountryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdCountryNull() {
                this[this.tableSprTovar.IdCountryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPNTTar1Null() {
                return this.IsNull(this.tableSprTovar.PNTTar1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPNTTar1Null() {
                this[this.tableSprTovar.PNTTar1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPNTTar2Null() {
                return this.IsNull(this.tableSprTovar.PNTTar2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPNTTar2Null() {
                this[this.tableSprTovar.PNTTar2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDatePrihNull() {
                return this.IsNull(this.tableSprTovar.DatePrihColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDatePrihNull() {
                this[this.tableSprTovar.DatePrihColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSrokGodnNull() {
                return this.IsNull(this.tableSprTovar.SrokGodnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSrokGodnNull() {
                this[this.tableSprTovar.SrokGodnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriznSyriaNull() {
                return this.IsNull(this.tableSprTovar.PriznSyriaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriznSyriaNull() {
                this[this.tableSprTovar.PriznSyriaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCenONull() {
                return this.IsNull(this.tableSprTovar.CenOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCenONull() {
                this[this.tableSprTovar.CenOColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdPriznNacNull() {
                return this.IsNull(this.tableSprTovar.IdPriznNacColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdPriznNacNull() {
                this[this.tableSprTovar.IdPriznNacColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNDSNull() {
                return this.IsNull(this.tableSprTovar.NDSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNDSNull() {
                this[this.tableSprTovar.NDSColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdEnterpriseNull() {
                return this.IsNull(this.tableSprTovar.IdEnterpriseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdEnterpriseNull() {
                this[this.tableSprTovar.IdEnterpriseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ispnt_as_keyNull() {
                return this.IsNull(this.tableSprTovar.pnt_as_keyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setpnt_as_keyNull() {
                this[this.tableSprTovar.pnt_as_keyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTOTALNull() {
                return this.IsNull(this.tableSprTovar.TOTALColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTOTALNull() {
                this[this.tableSprTovar.TOTALColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOstatokNull() {
                return this.IsNull(this.tableSprTovar.OstatokColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOstatokNull() {
                this[this.tableSprTovar.OstatokColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdStrNull() {
                return this.IsNull(this.tableSprTovar.IdStrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdStrNull() {
                this[this.tableSprTovar.IdStrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNalTrNull() {
                return this.IsNull(this.tableSprTovar.NalTrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNalTrNull() {
                this[this.tableSprTovar.NalTrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSkidPostNull() {
                return this.IsNull(this.tableSprTovar.SkidPostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSkidPostNull() {
                this[this.tableSprTovar.SkidPostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNacPosrNull() {
                return this.IsNull(this.tableSprTovar.NacPosrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNacPosrNull() {
                this[this.tableSprTovar.NacPosrColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrSyrjaNull() {
                return this.IsNull(this.tableSprTovar.PrSyrjaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrSyrjaNull() {
                this[this.tableSprTovar.PrSyrjaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNacObpitNull() {
                return this.IsNull(this.tableSprTovar.NacObpitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNacObpitNull() {
                this[this.tableSprTovar.NacObpitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSkidPokupNull() {
                return this.IsNull(this.tableSprTovar.SkidPokupColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSkidPokupNull() {
                this[this.tableSprTovar.SkidPokupColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCenPriobrNull() {
                return this.IsNull(this.tableSprTovar.CenPriobrColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCenPriobrNull() {
                this[this.tableSprTovar.CenPriobrColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbCountryRow : global::System.Data.DataRow {
            
            private tbCountryDataTable tabletbCountry;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbCountryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbCountry = ((tbCountryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short IdCountry {
                get {
                    return ((short)(this[this.tabletbCountry.IdCountryColumn]));
                }
                set {
                    this[this.tabletbCountry.IdCountryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nameCountryShort {
                get {
                    try {
                        return ((string)(this[this.tabletbCountry.nameCountryShortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'nameCountryShort\' in table \'tbCountry\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbCountry.nameCountryShortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nameCountry {
                get {
                    return ((string)(this[this.tabletbCountry.nameCountryColumn]));
                }
                set {
                    this[this.tabletbCountry.nameCountryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnameCountryShortNull() {
                return this.IsNull(this.tabletbCountry.nameCountryShortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnameCountryShortNull() {
                this[this.tabletbCountry.nameCountryShortColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbPredprRow : global::System.Data.DataRow {
            
            private tbPredprDataTable tabletbPredpr;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbPredprRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbPredpr = ((tbPredprDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IdPredpr {
                get {
                    return ((int)(this[this.tabletbPredpr.IdPredprColumn]));
                }
                set {
                    this[this.tabletbPredpr.IdPredprColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string namePredprShort {
                get {
                    try {
                        return ((string)(this[this.tabletbPredpr.namePredprShortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'namePredprShort\' in table \'tbPredpr\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbPredpr.namePredprShortColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnamePredprShortNull() {
                return this.IsNull(this.tabletbPredpr.namePredprShortColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnamePredprShortNull() {
                this[this.tabletbPredpr.namePredprShortColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SprPriznSyriaRow : global::System.Data.DataRow {
            
            private SprPriznSyriaDataTable tableSprPriznSyria;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SprPriznSyriaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSprPriznSyria = ((SprPriznSyriaDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short IDPriznSyria {
                get {
                    try {
                        return ((short)(this[this.tableSprPriznSyria.IDPriznSyriaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDPriznSyria\' in table \'SprPriznSyria\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprPriznSyria.IDPriznSyriaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NamePriznSyria {
                get {
                    return ((string)(this[this.tableSprPriznSyria.NamePriznSyriaColumn]));
                }
                set {
                    this[this.tableSprPriznSyria.NamePriznSyriaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short ordnumber {
                get {
                    try {
                        return ((short)(this[this.tableSprPriznSyria.ordnumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ordnumber\' in table \'SprPriznSyria\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSprPriznSyria.ordnumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDPriznSyriaNull() {
                return this.IsNull(this.tableSprPriznSyria.IDPriznSyriaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDPriznSyriaNull() {
                this[this.tableSprPriznSyria.IDPriznSyriaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsordnumberNull() {
                return this.IsNull(this.tableSprPriznSyria.ordnumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetordnumberNull() {
                this[this.tableSprPriznSyria.ordnumberColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbSortRowChangeEvent : global::System.EventArgs {
            
            private tbSortRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbSortRowChangeEvent(tbSortRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbSortRow Row {
                get {
                    return this.eventRow;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
