namespace IXTEREN.WareHouse.Produce {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsSyrie : global::System.Data.DataSet {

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
