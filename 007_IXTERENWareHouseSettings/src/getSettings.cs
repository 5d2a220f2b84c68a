using System;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Common;

namespace IXTEREN.WareHouse.Settings
{
    /// <summary>
    /// The program's settings, one instance per process. The production type is the program's
    /// _Common.IdEnterprise; the rest of the settings come from "<type>.xml" (see
    /// globalSettingsAbstract). Values are read once, when the instance is made.
    /// </summary>
    public class getSettings : globalSettingsAbstract
    {
        private static getSettings instance = null;

        private int manufactureType;
        private string manufactureName = null;
        private string warehouseName = null;

        private getSettings()
        {
            con_Str = dataBaseConnect.getConnectionString();
            manufactureType = _Common.IdEnterprise;
            fileMaunufactureSettings = Convert.ToString(manufactureType) + ".xml";
            readSettings();
        }

        public static getSettings GetInstance()
        {
            if (instance == null)
                instance = new getSettings();
            return instance;
        }

        /// <summary>
        /// Each call gives a new, closed connection.
        /// </summary>
        public SqlConnection SqlConMainDB
        {
            get { return new SqlConnection(ConStr + "MainDataBase"); }
        }

        public SqlConnection SqlConTechnolog
        {
            get { return new SqlConnection(ConStr + "Technolog"); }
        }

        public int ManufactureType
        {
            get { return manufactureType; }
            set { manufactureType = value; }
        }

        /// <summary>
        /// The names are looked up in the database on first use, unless set before.
        /// </summary>
        public string ManufactureName
        {
            get
            {
                if (manufactureName == null)
                    dataBaseConnect.getManufactureType(manufactureType, out manufactureName, ConStr);
                return manufactureName;
            }
            set { manufactureName = value; }
        }

        public string WarehouseName
        {
            get
            {
                if (warehouseName == null)
                    dataBaseConnect.getWarehouse(Warehouse, out warehouseName, ConStr);
                return warehouseName;
            }
            set { warehouseName = value; }
        }

        public string EnterpriseName
        {
            get
            {
                string enterpriseName;
                dataBaseConnect.getEnterprise(Enterprise, out enterpriseName, ConStr);
                return enterpriseName;
            }
        }

        /// <summary>
        /// Stores the production type as the program's _Common.IdEnterprise and the other settings
        /// in the file of that type.
        /// </summary>
        public void writeAppSettings()
        {
            _Common.IdEnterprise = manufactureType;
            fileMaunufactureSettings = Convert.ToString(manufactureType) + ".xml";
            writeSettings();
        }
    }
}
