/*
 * Holds a two-level settings file in memory: sections are the elements under the root, and each
 * section holds named fields with text content. The constructor loads the file into Sections. The
 * Write methods change only the in-memory lists, and Commit rewrites the whole file in
 * windows-1251 from them. The Read methods scan sections and fields in order and convert the first
 * matching field's text. Overloads without a default show a stop message box when conversion
 * fails, while overloads with a default fail silently.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Xml;

namespace IXTEREN.WareHouse.Common
{
	public class XMLini
	{
		/// <summary>
		/// The path goes straight to the reader and the writers, so a relative name resolves
		/// against the process's current directory.
		/// </summary>
		public string FileName;
		public Partitions Sections;

		public XMLini( string fName)
		{
			FileName = fName;
			Sections = new Partitions();
			Load();
		}
		
		/// <summary>
		/// Overwrites FileName with an empty Settings root and no sections; returns false instead
		/// of throwing when the file can't be written.
		/// </summary>
		public bool Create()
		{
			try
			{
				System.IO.StreamWriter sw = new System.IO.StreamWriter(this.FileName);

				sw.WriteLine("<?xml version='1.0' encoding='windows-1251' standalone='yes'?>");
				sw.WriteLine("<Settings>");
				sw.WriteLine("</Settings>");
				
				sw.Close();
				
				return true;
			}
			catch {return false;}
		}

		/// <summary>
		/// Sections is not cleared first, so a second call appends duplicates of everything read.
		/// </summary>
		public bool Load()
		{
			Items items = null;
			Item item = null;

			XmlTextReader r = new XmlTextReader( FileName );
			try 
			{
				while( r.Read() )
					switch ( r.NodeType )
					{
						case XmlNodeType.Element:
						{
							switch ( r.Depth )
							{
								// The root is skipped, so its name is never checked.
								case 0: break;
								case 1: {items = new Items();items.Name = r.Name; if (r.IsEmptyElement) this.Sections.Add (items); break;}
								case 2: {item = new Item(); item.Name = r.Name; if (r.IsEmptyElement) items.Add ( item); break;}
								// Elements nested inside a field are ignored, and their text lies
								// at depth 4, which no case reads.
								case 3: break;
							}
							break;
						}
						case XmlNodeType.Text:
						{
							switch ( r.Depth )
							{
								case 0: break;
								case 1: break;
								case 2: break;
								// Example: in <Settings><Sect><Key>5</Key></Sect></Settings>, the
								// text 5 is at depth 3 and goes into the current item, and the end
								// tag of Key at depth 2 then adds that item to Sect. A field
								// written as open and close tags with nothing between them has no
								// Text node, so its Content stays null.
								case 3: {item.Content = r.Value;  break;}
							}
							break;
						}
						// A self-closing element raises no EndElement, so an empty field or
						// section written in that form is added where its start is read.
						case XmlNodeType.EndElement:
						{
							switch ( r.Depth )
							{
								case 0: {r.Close();              break;}
								case 1: {this.Sections.Add (items);   break;}
								case 2: {items.Add ( item);          break;}
								case 3: break;
							}
							break;
						}
						case XmlNodeType.Attribute:
						{
							break;
						}
					}
				r.Close();
				return true;
			}
			catch
			{
				// Any failure, including a missing file or malformed XML, ends here. The file is
				// replaced by an empty Settings document, and sections already read stay in
				// Sections.
				r.Close();
				Create();
				return false;
			}
		}

		
		/// <summary>
		/// Writes every section and field in list order and returns false on any exception, for
		/// example when a name isn't a valid XML element name.
		/// </summary>
		public bool Commit()
		{
			try
			{
				System.Xml.XmlTextWriter w = new System.Xml.XmlTextWriter(FileName, System.Text.Encoding.GetEncoding(1251));

				Items items;

				// The declaration is written verbatim, the same one Create writes, so it names the
				// 1251 encoding given to the writer.
				w.WriteRaw("<?xml version='1.0' encoding='windows-1251' standalone='yes'?>");
				w.WriteStartElement ("Settings");
				
				for (int I=0; I<Sections.Count; I++)
				{
					w.WriteStartElement (Sections[I].Name);
					items = Sections[I];
					for (int J=0; J<items.Count; J++)
					{
						w.WriteStartElement ( items[J].Name );
						w.WriteString( items[J].Content );
						w.WriteEndElement ();
					}
					w.WriteEndElement ();
				}
				w.WriteEndElement ();
				w.Close ();
				return true;
			}
			catch
			{
				return false;
			}

		}

		public void Clear()
		{
			Sections.Clear();
		}

		public class Item
		{
			public string Name;
			public string Content;

			// Конструктор по умолчанию
			public Item(){}

			// Конструктор с параметрами
			public Item(string Nm, string Cnt)
			{
				Name =Nm;
				Content=Cnt;
			}
			

		}

		/// <summary>
		/// One section: its element Name and its fields in file order. Duplicate field names are
		/// kept, and reads see only the first.
		/// </summary>
		public class Items:System.Collections.CollectionBase
		{
			public string Name;

			public Item this[int Index]  
			{
				get  {  return (Item)List[Index];  } 
				set  {  List[Index] = value;  }
			}

			public int Add (Item value)  {  return(List.Add(value));  }
			public int IndexOf (Item value)  {  return(List.IndexOf(value));  }
			public void Insert (int index, Item value)  {  List.Insert(index, value);  }
			public void Remove (Item value)  {  List.Remove(value);  }
			public bool Contains (Item value)  {  return(List.Contains(value));  }
		}

		/// <summary>
		/// All sections in file order; sections with the same name stay separate entries, and reads
		/// search them one after another.
		/// </summary>
		public class Partitions:System.Collections.CollectionBase
		{
			public Items this[int Index]  
			{
				get  {  return (Items)List[Index];  } 
				set  {  List[Index] = value;  }
			}

			public int Add (Items value)  {  return(List.Add(value));  }
			public int IndexOf (Items value)  {  return(List.IndexOf(value));  }
			public void Insert (int index, Items value)  {  List.Insert(index, value);  }
			public void Remove (Items value)  {  List.Remove(value);  }
			public bool Contains (Items value)  {  return(List.Contains(value));  }
		}

		// methods for writing of values
		public bool WriteString( string Partition, string Field, string Val)
		{
			Items It;
			int Ndx = -1;

			for (int I=0; I<Sections.Count; I++)
				if (Sections[I].Name==Partition)
				{
					Ndx=I;
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
						if (It[J].Name==Field)
						{
							It[J].Content=Val;
							return true;
						}
				}

			try
			{
				if (Ndx<0)
				{
					It=new Items();
					It.Name=Partition;
					Sections.Add(It);
					Ndx=Sections.Count-1;
				}
				Sections[Ndx].Add(new Item(Field, Val));
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		public bool WriteInteger(string Partition, string Field, int Val)
		{
			try
			{
				return this.WriteString(Partition, Field, Val.ToString());
			}
			catch
			{
				return false;
			}
		}
		
		public bool WriteDouble(string Partition, string Field, double Val)
		{
			try
			{
				return this.WriteString(Partition, Field, Val.ToString());
			}
			catch
			{
				return false;
			}
		}
		
		public bool WriteBoolean(string Partition, string Field, bool Val)
		{
			try
			{
				return this.WriteString(Partition, Field, Val.ToString());
			}
			catch
			{
				return false;
			}
		}
		
		public bool WriteDate(string Partition, string Field, DateTime Val)
		{
			try
			{
				// Only the date part is stored; the time is reset to midnight before formatting.
				return this.WriteString(Partition, Field, Val.Date.ToString());
			}
			catch
			{
				return false;
			}
		}

		// methods for reading of values
		public string ReadString(string Partition, string Field)
		{
			Items It;
			for (int I=0; I<Sections.Count; I++)
			{
				if (Sections[I].Name==Partition)
				{
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
						if (It[J].Name==Field)
							return It[J].Content;
				}
			}
			// A missing field gives an empty string, but a field that exists with no text returns
			// its null Content.
			return "";
		}

		public string ReadString(string Partition, string Field, string DefVal)
		{
			Items It;
			for (int I=0; I<Sections.Count; I++)
			{
				if (Sections[I].Name==Partition)
				{
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
						if (It[J].Name==Field)
							return It[J].Content;
				}
			}
			return DefVal;
		}

		public bool ReadInteger(string Partition, string Field, out int Result)
		{
			// When false is returned, Result is 0. A field with null Content converts to 0 and
			// returns true, because Convert.ToInt32 maps null to 0. Text that can't be parsed also
			// shows a blocking stop message box.
			Result = 0;
			Items It;
			for (int I=0; I<Sections.Count; I++)
			{
				if (Sections[I].Name==Partition)
				{
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
					{
						if (It[J].Name==Field)
						{
							try 
							{
								Result = Convert.ToInt32(It[J].Content);
								return true;
							}
							catch
							{
								MessageBox.Show(null, "Class XMLini. Ошибка преобразования " + It[J].Content + " в Int32.", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Stop);
								return false;
							}
						}
					}
				
				}
			}
			Result = 0;
			return false;
		}

		public bool ReadInteger(string Partition, string Field, out int Result, int DefVal)
		{
			// Result keeps DefVal when the section or field is missing and also when parsing
			// fails; both cases return false and show no message.
			Result = DefVal;
			Items It;
			for (int I=0; I<Sections.Count; I++)
			{
				if (Sections[I].Name==Partition)
				{
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
					{
						if (It[J].Name==Field)
						{
							try 
							{
								Result = Convert.ToInt32(It[J].Content);
								return true;
							}
							catch
							{
								return false;
							}
						}
					}
				
				}
			}
			return false;
		}

		public bool ReadDouble(string Partition, string Field, out double Result)
		{
			Result = 0.0;
			Items It;
			for (int I=0; I<Sections.Count; I++)
			{
				if (Sections[I].Name==Partition)
				{
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
					{
						
						if (It[J].Name==Field)
						{
							
							try 
							{
								Result = Convert.ToDouble(It[J].Content);
								return true;
							}
							catch
							{
								MessageBox.Show(null, "Class XMLini. Ошибка преобразования " + It[J].Content + " в Double.", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Stop);
								return false;
							}
						}
					}
				
				}
			}
			Result = 0.0;
			return false;
		}

		public bool ReadDouble(string Partition, string Field, out double Result, double DefVal)
		{
			Result = DefVal;
			Items It;
			for (int I=0; I<Sections.Count; I++)
			{
				if (Sections[I].Name==Partition)
				{
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
					{
						if (It[J].Name==Field)
						{
							try 
							{
								Result = Convert.ToDouble(It[J].Content);
								return true;
							}
							catch
							{
								return false;
							}
						}
					}
				
				}
			}
			return false;
		}

		/// <summary>
		/// Convert.ToBoolean accepts only text such as True or false, which matches what
		/// WriteBoolean stores. Text such as 1 or yes shows the error box and returns false.
		/// </summary>
		public bool ReadBoolean(string Partition, string Field, out bool Result)
		{
			Result = false;
			Items It;
			for (int I=0; I<Sections.Count; I++)
			{
				if (Sections[I].Name==Partition)
				{
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
					{
						if (It[J].Name==Field)
						{
							try 
							{
								Result = Convert.ToBoolean(It[J].Content);
								return true;
							}
							catch
							{
								MessageBox.Show(null, "Class XMLini. Ошибка преобразования " + It[J].Content + " в Boolean.", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Stop);
								return false;
							}
						}
					}
				
				}
			}
			Result = false;
			return false;
		}

		public bool ReadBoolean(string Partition, string Field, out bool Result, bool DefVal)
		{
			Result = DefVal;
			Items It;
			for (int I=0; I<Sections.Count; I++)
			{
				if (Sections[I].Name==Partition)
				{
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
					{
						if (It[J].Name==Field)
						{
							try 
							{
								Result = Convert.ToBoolean(It[J].Content);
								return true;
							}
							catch
							{
								return false;
							}
						}
					}
				
				}
			}
			return false;
		}
		
		public bool ReadDate(string Partition, string Field, out DateTime Result)
		{
			// Result starts at the current time and stays there when the field is missing or can't
			// be parsed. Null Content converts to DateTime.MinValue and returns true.
			Result = DateTime.Now;
			Items It;
			for (int I=0; I<Sections.Count; I++)
			{
				if (Sections[I].Name==Partition)
				{
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
					{
						if (It[J].Name==Field)
						{
							try 
							{
								Result = Convert.ToDateTime(It[J].Content);
								return true;
							}
							catch
							{
								MessageBox.Show(null, "Class XMLini. Ошибка преобразования " + It[J].Content + " в DateTime.", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Stop);
								return false;
							}
						}
					}
				
				}
			}
			return false;
		}

		public bool ReadDate(string Partition, string Field, out DateTime Result, DateTime DefVal)
		{
			Result = DefVal;
			Items It;
			for (int I=0; I<Sections.Count; I++)
			{
				if (Sections[I].Name==Partition)
				{
					It=Sections[I];
					for (int J=0; J<It.Count; J++)
					{
						if (It[J].Name==Field)
						{
							try 
							{
								Result = Convert.ToDateTime(It[J].Content);
								return true;
							}
							catch
							{
								return false;
							}
						}
					}
				
				}
			}
			return false;
		}
	}
}
