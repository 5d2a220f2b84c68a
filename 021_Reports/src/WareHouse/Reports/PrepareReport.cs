/*
 * Shows the turnover balance sheet for the dataset it is given, after choosing which item groups
 * to load. The constructor reads the connection string and manufacture type from the shared
 * settings, builds a comma-separated group id list from the XML file's node for that type, and
 * passes it with the dataset's "tbGroups" table to dataBaseConnect.selectGroups. The same dataset
 * then becomes the report's data source and is shown in a ReportForm.
 */
using System;
using System.Collections;
using System.Data;
using System.Xml;
using IXTEREN.WareHouse.Settings;
using Fenrator.Common;
using Reports;

namespace WareHouse.Reports
{
	
	/// <summary>
	/// Summary description for PrepareReport.
	/// </summary>
	public class PrepareReport
	{
		private ArrayList arGroups;
		private CrystalDecisions.CrystalReports.Engine.ReportDocument rpt;
        private String conStr;
		private String groups;
        private String groupsXML_File = "Syrie.xml";

		public PrepareReport(DataSet dsAccount)
		
		{
			getSettings s = getSettings.GetInstance();
			conStr= s.ConStr;
			int manufactureType = s.ManufactureType;

            // Must run before selectGroups, because it sets the groups field that call reads.
            getGroups(manufactureType);

			dataBaseConnect.selectGroups(conStr,groups, dsAccount.Tables["tbGroups"]);

			printTurnoverBalanceSheet(dsAccount,manufactureType);
		}

		private void printTurnoverBalanceSheet(DataSet dsAccount,int manufactureTypeId)
		{
			rpt = new crTurnoverBalanceSheet();
			rpt.SetDataSource(dsAccount);
			IXTEREN.WareHouse.Common.ReportForm f2 = new IXTEREN.WareHouse.Common.ReportForm(rpt);
			f2.ShowDialog();
		}
		private void getGroups(int manufactureTypeId)
		{
            arGroups = new ArrayList();
			XmlDocument doc = new XmlDocument();
			try
			{
				// A missing file, or no node for this type (typeNode is null), lands in the catch,
				// which only shows a message.
				doc.Load(groupsXML_File);
				XmlNode root = doc.DocumentElement;
				XmlNode typeNode = root.SelectSingleNode("_" + manufactureTypeId.ToString());
				foreach (XmlNode child in typeNode.ChildNodes)
				{
					arGroups.Add(child.NamespaceURI);
				}
			}
			catch
			{
				_MessageBox.MessageError("Произошла ошибка во время загрузки файла " + groupsXML_File + " !!!\t\nБудет загружено полное дерево групп...\t\nДля продолжения корректной работы рекомендуется произвести настройку групп...");
			}

			// Joins the stored values as integers: entries "3" and "7" give "3,7"; no entries give
			// an empty string.
			string list = "";
			for (int i = 0; i < arGroups.Count; i++)
			{
				if (!list.Equals(""))
					list += ",";
				list += Convert.ToInt32(arGroups[i]);
			}
			groups = list;
		}
	}
}
