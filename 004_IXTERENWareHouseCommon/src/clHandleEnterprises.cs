/*
 * Loads five tables named TbCountry, TbObl, TbRaion, TbTown and TbPredpr from one SQL Server
 * connection into a single DataSet. The constructor only stores the connection. Each call to
 * getGeographicalLocationHierarchy builds fresh adapters through dataBaseConnect, replaces the
 * adapter and DataSet fields, and returns the new DataSet.
 */
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Imaging;


using IXTEREN.WareHouse.Common;

namespace IXTEREN.WareHouse.Common
{
    public class clHandleEnterprises
    {
        private DataSet ds = null;

        private SqlConnection sqlCon = null;

        //Инстанция SqlDataAdapter для таблицы СТРАНА
        private SqlDataAdapter daCountry = null;

        //Инстанция SqlDataAdapter для таблицы ОБЛАСТЬ
        private SqlDataAdapter daArea = null;

        //Инстанция SqlDataAdapter для таблицы РАЙОН
        private SqlDataAdapter daRegion = null;

        //Инстанция SqlDataAdapter для таблицы ГОРОД
        private SqlDataAdapter daCity = null;

        //Инстанция SqlDataAdapter для таблицы тбПРЕДПРИЯТИЕ
        private SqlDataAdapter daEnterprise = null;

        /// <summary>
        /// Only stores the connection and does not open it; Fill opens and closes a closed
        /// connection itself.
        /// </summary>
        public clHandleEnterprises(SqlConnection sqlCon)
        { this.sqlCon = sqlCon; }

        public DataSet getGeographicalLocationHierarchy()
        {
            // A new DataSet is made on every call, so a DataSet returned by an earlier call is
            // left as it was.
            ds = new DataSet();

            daCountry = dataBaseConnect.createDA_Country(sqlCon);
            daArea = dataBaseConnect.createDA_Area(sqlCon);
            daRegion = dataBaseConnect.createDA_Region(sqlCon);
            daCity = dataBaseConnect.createDA_City(sqlCon);
            daEnterprise = dataBaseConnect.createDA_Enterprise(sqlCon);

            // FillSchema with SchemaType.Source runs before Fill so the table gets the source
            // column types and primary key; with a key present, Fill merges rows by key instead of
            // appending duplicates.
            daCountry.FillSchema(ds, SchemaType.Source, "TbCountry");
            daCountry.Fill(ds, "TbCountry");

            daArea.FillSchema(ds, SchemaType.Source, "TbObl");
            daArea.Fill(ds, "TbObl");

            daRegion.FillSchema(ds, SchemaType.Source, "TbRaion");
            daRegion.Fill(ds, "TbRaion");

            daCity.FillSchema(ds, SchemaType.Source, "TbTown");
            daCity.Fill(ds, "TbTown");

            daEnterprise.FillSchema(ds, SchemaType.Source, "TbPredpr");
            daEnterprise.Fill(ds, "TbPredpr");

            return ds;
        }
    }
}
