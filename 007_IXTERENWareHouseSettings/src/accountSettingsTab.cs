using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace IXTEREN.WareHouse.Settings
{
    public class accountSettingsTab
    {
        /// <summary>
        /// Reads the file the settings form writes (CalcSettings_<type>.xml): every element with a
        /// "value" attribute gives one entry, its name as the key and the attribute text as the
        /// value (rateTax1, rateTax2, chbTransportCharg, chbDiscountSupplier, chbExtraMediator,
        /// chbExtraCatering, chbDiscountCustomer). A missing key reads as null.
        /// </summary>
        public static Hashtable readCalcSettings(string file)
        {
            Hashtable ht = new Hashtable();

            XmlTextReader reader = new XmlTextReader(file);
            reader.WhitespaceHandling = WhitespaceHandling.None;
            reader.XmlResolver = null;

            try
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.HasAttributes)
                    {
                        string name = reader.Name;
                        if (reader.MoveToAttribute("value"))
                            ht[name] = reader.Value;
                    }
                }
            }
            catch (Exception)
            { MessageBox.Show("Укажите ставку НДС по фиксированной цене", "Настройки", MessageBoxButtons.OK); }
            finally
            {
                reader.Close();
            }
            return ht;
        }
    }
}
