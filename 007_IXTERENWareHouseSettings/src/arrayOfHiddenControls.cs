/*
 * Builds a list of control names to hide. The first names come from boolean flags on the shared
 * getSettings instance. More are added from an XML file where the elements chbTransportCharg,
 * chbDiscountCustomer or chbExtraMediator have a value attribute equal to "false". Duplicate names
 * are not filtered.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace IXTEREN.WareHouse.Settings
{
    public class arrayOfHiddenControls
    {
        public static ArrayList createArray(string file)
        {
            ArrayList al = new ArrayList();
            getSettings gs = getSettings.GetInstance();

            if (gs.ChbArt) al.Add("tbArt");
            if (gs.ChbSertif) al.Add("tbSertif");
            if (gs.ChbSrokGodn) al.Add("tbSrokGodn");
            if (gs.ChbPredprIzg) al.Add("cbPredpr");
            if (gs.ChbCountry) al.Add("cbCountry");
            if (gs.ChbVidUp) al.Add("tbVidUp");
            if (gs.ChbMinUp) al.Add("tbMinUp");
            if (gs.ChbFasov) al.Add("tbFasov");
            if (gs.ChbTar1) al.Add("cbTar1");
            if (gs.ChbTar2) al.Add("cbTar2");
            // One name covers both flags, so it is added once when either flag is set.
            if (gs.ChbVlajn || gs.ChbJirn) al.Add("dbVlajnJirn");
            
            XmlTextReader reader = new XmlTextReader(file);
            reader.WhitespaceHandling = WhitespaceHandling.None;
            // With no resolver, the reader does not fetch external entities or DTDs referenced by
            // the file.
            reader.XmlResolver = null;

            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.HasAttributes)
                        {
                            if (reader.Name == "chbTransportCharg")
                            {
                                // Only the exact string "false" hides the control. Any other
                                // value, or a missing value attribute, leaves it visible.
                                if (getAttributeValue(reader) == "false")
                                    al.Add("tbTransportCharges");
                            }
                            if (reader.Name == "chbDiscountCustomer")
                            {
                                if (getAttributeValue(reader) == "false")
                                    al.Add("tbDiscount");
                            }
                            if (reader.Name == "chbExtraMediator")
                            {
                                if (getAttributeValue(reader) == "false")
                                    al.Add("tbExtra");

                            }
                        }
                    }
                }
            }
            catch (Exception)
            { MessageBox.Show("Укажите ставку НДС по фиксированной цене", "Настройки", MessageBoxButtons.OK); }
            finally
            {
                reader.Close();
            }
            return al;
        }
        /// <summary>
        /// The reader is left positioned on the attribute, and the next Read continues from there.
        /// </summary>
        private static string getAttributeValue(XmlTextReader reader)
        {
            reader.MoveToAttribute("value");
            return reader.Value;
        }
    }
}
