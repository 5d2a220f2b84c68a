/*
 * Holds one production type's settings in memory and moves them to and from an XML ini file:
 * readSettings fills every field from section "Settings", giving a default for each absent key,
 * and writeSettings writes the same eighteen keys back and commits. The derived class owns the
 * file name and the connection string. getSettings sets both in its constructor before calling
 * readSettings, and resets the file name before each write, so any other derived class must set
 * them before using either method.
 */
using System;
using IXTEREN.WareHouse.Common;

namespace IXTEREN.WareHouse.Settings
{
    /// <summary>
    /// Settings of one production type, kept in the file "<type>.xml" (section "Settings") beside
    /// the program. The base connection string comes from connectionInfo.txt; callers append the
    /// catalog name ("Technolog" or "Maindatabase").
    /// </summary>
    public abstract class globalSettingsAbstract
    {
        /// <summary>
        /// Name of the file that both readSettings and writeSettings open, so it must be set first;
        /// getSettings builds it from the production type, so type 3 gives "3.xml".
        /// </summary>
        protected string fileMaunufactureSettings;
        /// <summary>
        /// Only a derived class assigns this; until it does, ConStr returns null.
        /// </summary>
        protected string con_Str;

        /// <summary>
        /// Warehouse and enterprise load as -1 when their keys are absent.
        /// </summary>
        private int warehouse;
        private int estimateMethod;
        private int enterprise;
        private bool chbArt;
        private bool chbCountry;
        private bool chbFasov;
        private bool chbJirn;
        private bool chbMinUp;
        private bool chbPredprIzg;
        private bool chbSertif;
        private bool chbSrokGodn;
        private bool chbTar1;
        private bool chbTar2;
        private bool chbVidUp;
        private bool chbVlajn;
        private bool chbCheckRemains;
        private bool chbPriceFix;
        private string tbPriceFix;

        /// <summary>
        /// Read-only outside the class hierarchy; getSettings appends a catalog name to it, e.g.
        /// ConStr + "Technolog".
        /// </summary>
        public string ConStr { get { return con_Str; } }

        public int Warehouse { get { return warehouse; } set { warehouse = value; } }
        public int EstimateMethod { get { return estimateMethod; } set { estimateMethod = value; } }
        public int Enterprise { get { return enterprise; } set { enterprise = value; } }

        /// <summary>
        /// Setting any of these properties changes only the field; the file stays as it was until
        /// writeSettings runs.
        /// </summary>
        public bool ChbArt { get { return chbArt; } set { chbArt = value; } }
        public bool ChbCountry { get { return chbCountry; } set { chbCountry = value; } }
        public bool ChbFasov { get { return chbFasov; } set { chbFasov = value; } }
        public bool ChbJirn { get { return chbJirn; } set { chbJirn = value; } }
        public bool ChbMinUp { get { return chbMinUp; } set { chbMinUp = value; } }
        public bool ChbPredprIzg { get { return chbPredprIzg; } set { chbPredprIzg = value; } }
        public bool ChbSertif { get { return chbSertif; } set { chbSertif = value; } }
        public bool ChbSrokGodn { get { return chbSrokGodn; } set { chbSrokGodn = value; } }
        public bool ChbTar1 { get { return chbTar1; } set { chbTar1 = value; } }
        public bool ChbTar2 { get { return chbTar2; } set { chbTar2 = value; } }
        public bool ChbVidUp { get { return chbVidUp; } set { chbVidUp = value; } }
        public bool ChbVlajn { get { return chbVlajn; } set { chbVlajn = value; } }
        public bool ChbCheckRemains { get { return chbCheckRemains; } set { chbCheckRemains = value; } }
        public bool ChbPriceFix { get { return chbPriceFix; } set { chbPriceFix = value; } }
        public string TbPriceFix { get { return tbPriceFix; } set { tbPriceFix = value; } }

        /// <summary>
        /// A missing file or key gives -1 for the numbers (the settings form then selects the first
        /// item), false for the flags and "" for the fixed price.
        /// </summary>
        public void readSettings()
        {
            XMLini ini = new XMLini(fileMaunufactureSettings);
            ini.ReadInteger("Settings", "Warehouse", out warehouse, -1);
            // EstimateMethod defaults to 0, not -1 like Warehouse and Enterprise, so a missing key
            // reads as 0.
            ini.ReadInteger("Settings", "EstimateMethod", out estimateMethod, 0);
            ini.ReadInteger("Settings", "Enterprise", out enterprise, -1);
            ini.ReadBoolean("Settings", "ChbArt", out chbArt, false);
            ini.ReadBoolean("Settings", "ChbCountry", out chbCountry, false);
            ini.ReadBoolean("Settings", "ChbFasov", out chbFasov, false);
            ini.ReadBoolean("Settings", "ChbJirn", out chbJirn, false);
            ini.ReadBoolean("Settings", "ChbMinUp", out chbMinUp, false);
            ini.ReadBoolean("Settings", "ChbPredprIzg", out chbPredprIzg, false);
            ini.ReadBoolean("Settings", "ChbSertif", out chbSertif, false);
            ini.ReadBoolean("Settings", "ChbSrokGodn", out chbSrokGodn, false);
            ini.ReadBoolean("Settings", "ChbTar1", out chbTar1, false);
            ini.ReadBoolean("Settings", "ChbTar2", out chbTar2, false);
            ini.ReadBoolean("Settings", "ChbVidUp", out chbVidUp, false);
            ini.ReadBoolean("Settings", "ChbVlajn", out chbVlajn, false);
            ini.ReadBoolean("Settings", "ChbCheckRemains", out chbCheckRemains, false);
            ini.ReadBoolean("Settings", "ChbPriceFix", out chbPriceFix, false);
            // The fixed price is kept as text, and an absent key yields an empty string rather
            // than null.
            tbPriceFix = ini.ReadString("Settings", "TbPriceFix", "");
        }

        /// <summary>
        /// Protected, so only a derived class saves; getSettings.writeAppSettings calls it after
        /// pointing fileMaunufactureSettings at the current type. Each key name here matches the
        /// one readSettings uses, so renaming a key on one side only would make that value come
        /// back as its default.
        /// </summary>
        protected void writeSettings()
        {
            XMLini ini = new XMLini(fileMaunufactureSettings);
            ini.WriteInteger("Settings", "Warehouse", warehouse);
            ini.WriteInteger("Settings", "EstimateMethod", estimateMethod);
            ini.WriteInteger("Settings", "Enterprise", enterprise);
            ini.WriteBoolean("Settings", "ChbArt", chbArt);
            ini.WriteBoolean("Settings", "ChbCountry", chbCountry);
            ini.WriteBoolean("Settings", "ChbFasov", chbFasov);
            ini.WriteBoolean("Settings", "ChbJirn", chbJirn);
            ini.WriteBoolean("Settings", "ChbMinUp", chbMinUp);
            ini.WriteBoolean("Settings", "ChbPredprIzg", chbPredprIzg);
            ini.WriteBoolean("Settings", "ChbSertif", chbSertif);
            ini.WriteBoolean("Settings", "ChbSrokGodn", chbSrokGodn);
            ini.WriteBoolean("Settings", "ChbTar1", chbTar1);
            ini.WriteBoolean("Settings", "ChbTar2", chbTar2);
            ini.WriteBoolean("Settings", "ChbVidUp", chbVidUp);
            ini.WriteBoolean("Settings", "ChbVlajn", chbVlajn);
            ini.WriteBoolean("Settings", "ChbCheckRemains", chbCheckRemains);
            ini.WriteBoolean("Settings", "ChbPriceFix", chbPriceFix);
            ini.WriteString("Settings", "TbPriceFix", tbPriceFix);
            // Runs after every Write call, so any key added to the list belongs above it.
            ini.Commit();
        }
    }
}
