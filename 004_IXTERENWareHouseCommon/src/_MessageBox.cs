using System;
using System.Windows.Forms;
using System.Resources;

namespace IXTEREN.WareHouse.Common
{
	/// <summary>
	/// The constants are resource keys, each equal to its own name.
	/// </summary>
	public class _Message
	{
		
		public const string QUERY_DELETE = "QUERY_DELETE";
		
		public const string MESSAGE_CONNECT_ERROR = "MESSAGE_CONNECT_ERROR";	
		public const string MESSAGE_DELETE_ERROR = "MESSAGE_DELETE_ERROR";	
		public const string MESSAGE_INSERT_ERROR = "MESSAGE_INSERT_ERROR";
		public const string MESSAGE_UPDATE_ERROR = "MESSAGE_UPDATE_ERROR";

		public const string CAPTION_ERROR = "CAPTION_ERROR";
		public const string CAPTION_DELETE = "CAPTION_DELETE";
		public const string CAPTION_INSERT = "CAPTION_INSERT";
		public const string CAPTION_UPDATE = "CAPTION_UPDATE";

		
		/// <summary>
		/// Метод считывающий данные Message из Resource файла		
		/// </summary>
		/// <param name="String"> Наименование тэги в файле ресурсов strings</param>
		public static  string  String(string String)
		{
			// A new manager is created on each call and reads strings.resources from the current
			// directory. If the file is missing, GetString throws.
			ResourceManager myResourceManager = ResourceManager.CreateFileBasedResourceManager("strings","",null);
			return myResourceManager.GetString(String);	
		}
	}

	/// <summary>
	/// Every message takes its caption from the CAPTION_ERROR resource and shows only an OK button.
	/// </summary>
	public class _MessageBox
	{

		/// <summary>
		/// Метод выводящий сообщения, описывающие ошибку на этапе обновления записи
		/// </summary>		
		public static void UpdateError(string sSqlMessage)
		{
			MessageBox.Show(_Message.String(_Message.MESSAGE_UPDATE_ERROR)+"\t\n Message: "+sSqlMessage,_Message.String(_Message.CAPTION_ERROR),MessageBoxButtons.OK);
		}
		/// <summary>
		/// Метод выводящий сообщения, описывающие ошибку на этапе добавления записи
		/// </summary>		
		public static void InsertError(string sSqlMessage)
		{
			MessageBox.Show(_Message.String(_Message.MESSAGE_INSERT_ERROR)+"\t\n Message: "+sSqlMessage,_Message.String(_Message.CAPTION_ERROR),MessageBoxButtons.OK);
		}
		/// <summary>
		/// Метод выводящий сообщения, описывающие ошибку на этапе удаления записи
		/// </summary>		
		public static void DeleteError(string sSqlMessage)
		{
			MessageBox.Show(_Message.String(_Message.MESSAGE_DELETE_ERROR)+"\t\n Message: "+sSqlMessage,_Message.String(_Message.CAPTION_ERROR),MessageBoxButtons.OK);
		}
		/// <summary>
		/// Метод выводящий сообщения ошибки для пользователя
		/// </summary>		
		public static void MessageError(string sMessage)
		{
			MessageBox.Show(sMessage,_Message.String(_Message.CAPTION_ERROR),MessageBoxButtons.OK);
		}
	}
}
