/*
 * Computes the Result column of a table of resource rows by running each row's formula as script
 * code through an ActiveX script control. Calculate numbers the rows, flags which rows allow
 * manual entry and clears every Result. It then walks the rows from top to bottom. For each row,
 * CalcFormula builds a function that declares the five global parameters plus $Cnn variables
 * holding the Results of all earlier rows, so a formula can only refer to rows above it. Each
 * value is rounded by the row's IdOkrugl mode.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AxMSScriptControl;
using IXTEREN.WareHouse.Produce;
using System.Collections.Generic ;

namespace FactRecipe
{
	public class calcFactCalculation
	{
		public static void Calculate(DataTable resData, 
							 double OS, 
							 double DS, 
							 double GP, 
							 double WG, 
							 double NDS, 
							 AxScriptControl sc)
		{
			// Заполнение порядкового номера(col[Numbers]) и признака ручного ввода(col[AllowEnter])
			FillNumbers(resData);

			// Очистка знаений
			resData.Columns["Result"].ReadOnly = false;
			// Results are cleared first, so no value from a previous run is left behind.
			for (int i = 0; i < resData.Rows.Count; i++)
				resData.Rows[i]["Result"] = DBNull.Value;

			// Order matters because row i reads the Results of rows 0 to i-1.
			for (int i = 0; i < resData.Rows.Count; i++)
			{
				try
				{
					resData.Rows[i]["Result"] = Round((int)resData.Rows[i]["IdOkrugl"],
						CalcFormula(i, (string)resData.Rows[i]["Formula"], resData, OS, DS, GP, NDS, WG, sc));
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
					// Returning here leaves the failing row and all rows below it as DBNull.
					return;
				}
			}
		}

		/// <summary>
		/// Unknown modes return Val unchanged. Modes 1-3 go through Convert.ToInt32, which rounds
		/// half to even: in mode 1, 12500 gives 12.5, then 12, then 12000.
		/// </summary>
		private static double Round(int RoundMode, double Val)
		{
			double retVal = Val;
			switch (RoundMode)
			{
				case 0: retVal = Val;//Факсимильно                    
					break;

				case 1: retVal = Convert.ToDouble(Convert.ToInt32(Val / 1000) * 1000);//тыс
					break;

				case 2: retVal = Convert.ToDouble(Convert.ToInt32(Val / 100) * 100);   //сотни
					break;

				case 3: retVal = Convert.ToDouble(Convert.ToInt32(Val / 10) * 10);    //Десятки
					break;

				case 4: retVal = Math.Round(Val, 0); //целые
					break;

				case 5: retVal = Math.Round(Val, 1); //десятые
					break;

				case 6: retVal = Math.Round(Val, 2);  //сотые
					break;

				case 7: retVal = Math.Round(Val, 3);  //тысячные
					break;

				case 8: retVal = Math.Round(Val, 4);// //десятитысячные
					break;

				case 9: retVal = Math.Round(Val / 10) * 10;//до 10 руб
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Numbers holds 1-based positions used by the $Cnn names. AllowEnter is set true for blank
		/// formulas or ones containing '%', which both read the Data column, and is otherwise left
		/// as it was.
		/// </summary>
		private static void FillNumbers(DataTable resData)
		{
			string formula = "";

			for (int i = 0; i < resData.Rows.Count; i++)
			{
				resData.Rows[i]["Numbers"] = i + 1;
				formula = resData.Rows[i]["Formula"].ToString();
				if (formula.Trim() == "")
					resData.Rows[i]["AllowEnter"] = true;
				else{
					if (formula.IndexOf("%") != -1)
						resData.Rows[i]["AllowEnter"] = true;
				}
			}
		}

		private static void sc_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// DataTable resData - Таблица с ресурсами
		/// Int32 Index   - Текущая расчитываемая строка таблицы
		/// $C01 -строка № 1  
		/// $C02 -строка № 2  
		/// </summary>
		private static double CalcFormula(int Index, string Formula, DataTable resData, double OS, double DS, double GP, double NDS, double WG, AxScriptControl sc)
		{
			double retVal = 0;
			ArrayList ls = new ArrayList();

			ls.Add("$OS");
			ls.Add("$DS");
			ls.Add("$GP");
			ls.Add("$WG");
			ls.Add("$NDS");
			for (int i = 0; i < Index; i++)
			{
				string s = Convert.ToString(resData.Rows[i]["Numbers"]);
				// Numbers below 10 are zero-padded: row 3 becomes $C03, and row 12 stays $C12.
				s = "$C" + (s.Length == 1 ? "0" + s : s);
				if (!ls.Contains(s))
					ls.Add(s);
			}
			// Формирование списка переменных
			string sc_text = "var ";
			for (int i = 0; i < ls.Count; i++)
			{
				sc_text += " " + ls[i].ToString() + ",";
			}

			// Формирование списка параметров со значениями
			string passvars = "";
			passvars += String.Format("$OS = {0};\r\n\t", OS);
			passvars += String.Format("$DS = {0};\r\n\t", DS);
			passvars += String.Format("$GP = {0};\r\n\t", GP);
			passvars += String.Format("$WG = {0};\r\n\t", WG);
			passvars += String.Format("$NDS = {0};\r\n\t", NDS);

			// From index 5 on, ls holds the $C names in row order, so ls[i] belongs to row i-5.
			for (int i = 5; i < ls.Count; i++)
			{
				// Culture-formatted decimal commas are turned into dots for the script.
				passvars += String.Format("{0} = {1};\r\n\t", ls[i].ToString(), resData.Rows[i - 5]["Result"].ToString().Replace(",","."));
			}
			// Удаление последней запятой
			sc_text = sc_text.Remove(sc_text.Length - 1, 1) + ";";

			if (Formula.Trim() == "")
			{
				// A blank formula evaluates the row's own Data value.
				Formula = resData.Rows[Index]["Data"].ToString();
			}
            
			// Подстановка текущего значения в формулу, если есть символ '%'
			if (Formula.IndexOf("%") != -1)
			{
				// With Data 20, the formula %$C01 becomes 20 / 100 * $C01.
				string nds = String.Format("{0} / 100 * ", resData.Rows[Index]["Data"].ToString());
				Formula = Formula.Replace("%", nds);
			}

			// Предварительный расчет формулы 
			Formula = Formula.Replace(",", ".");
			passvars = passvars.Replace(",", ".");

			if (Formula.Trim() == "")
				Formula = "0.0";
			// The formula is uppercased so that it matches the upper-case variable names declared
			// above.
			string sc_script = "function func() \r\n{\r\n\t" +
                       sc_text + "\r\n\t" +
                       passvars + "\r\n\treturn " + Formula.ToUpper() + ";\r\n}";
			sc.AddCode(sc_script);

			object[] passval = { };
			// A result that is not numeric throws here, which stops Calculate.
			retVal = Convert.ToDouble(sc.Run("func", ref passval).ToString());
			return retVal;
		}
	}
}
