/*
 * Keeps a two-level settings store in memory, made of sections that hold named string fields, and
 * maps it to an XML file. In that file the root holds one element per section and one child
 * element per field, with the value as its text. The constructor fills Sections from FileName
 * through Load. The Write methods change only memory, so Commit must be called to persist them,
 * and Commit rewrites the whole file. All typed Read and Write methods share one name lookup over
 * Sections and convert values with Convert and ToString in the current culture.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;

namespace Fenrator.Common
{
	public class XMLini
	{
		/// <summary>
		/// Path used by Load, Create and Commit on every call; changing it redirects later loads
		/// and saves without reloading anything.
		/// </summary>
		public string FileName;
		/// <summary>
		/// Sections in file order; nothing keeps their names unique.
		/// </summary>
		public Partitions Sections;

		/// <summary>
		/// Класс отдельного поля
		/// </summary>
		public class Item
		{
			/// <summary>
			/// Element name of the field inside its section and the lookup key for the Read and
			/// Write methods, compared case-sensitively with ==.
			/// </summary>
			public string Name;
			/// <summary>
			/// Text of the field; stays null for an empty element or for an Item made by the
			/// parameterless constructor.
			/// </summary>
			public string Content;

			public Item() {}

			public Item(string Nm, string Cnt)
			{
				Name = Nm;
				Content = Cnt;
			}
		}


		/// <summary>
		/// Класс коллекции полей
		/// </summary>
		public class Items : CollectionBase
		{    
			/// <summary>
			/// Typed access over CollectionBase's List; several items with the same Name may be
			/// stored, and the lookups in XMLini stop at the first one.
			/// </summary>
			public Item this[int Index] 
			{
				get 
				{ 
					return (Item)List[Index];
				}
				set 
				{ 
					List[Index] = value;
				} 
			}

			public int Add(Item value)
			{
				return( List.Add( value ) ); 
			}
  

			public int IndexOf(Item value)
			{
				return( List.IndexOf( value ) );
			}

  
			public void Insert(int index, Item value)
			{
				List.Insert( index, value );
			}
  
			public void Remove(Item value)
			{
				List.Remove( value );
			}
  
			public bool Contains(Item value)
			{
				return( List.Contains(value) );
			}

			/// <summary>
			/// Element name of the section, set by Load or WriteString before the collection is
			/// added to Sections.
			/// </summary>
			public string Name;
		}


		/// <summary>
		/// Класс коллекции коллекций полей
		/// </summary>
		public class Partitions : CollectionBase
		{    
			/// <summary>
			/// Same typed wrapper as Items one level up; IndexOf, Remove and Contains compare by
			/// reference, since Items does not override Equals.
			/// </summary>
			public Items this[int Index] 
			{
				get 
				{ 
					return (Items)List[Index];
				}
				set 
				{ 
					List[Index] = value;
				} 
			} 

			public int Add(Items value)
			{
				return( List.Add( value ) ); 
			}
  

			public int IndexOf(Items value)
			{
				return( List.IndexOf( value ) );
			}
  
			public void Insert(int index, Items value)
			{
				List.Insert( index, value );
			}
  
			public void Remove(Items value)
			{
				List.Remove( value );
			}
  
			public bool Contains(Items value)
			{
				return( List.Contains(value) );
			}
		}

		/// <summary>
		/// Loads at once, so a missing or unreadable file has already been replaced by an empty one
		/// through Load's catch when the constructor returns.
		/// </summary>
		public XMLini(string fName)
		{
			FileName = fName;
			Sections = new Partitions();
			Load();
		}


		/// <summary>
		/// Создает файл в который записывается корректная xml структура
		/// </summary>
		public bool Create()
		{
			// Overwrites FileName with only a declaration and an empty root element; any failure
			// to open or write returns false.
			try
			{
				XmlTextWriter writer = new XmlTextWriter(FileName, System.Text.Encoding.Default);
				writer.WriteRaw( "<?xml version='1.0' encoding='windows-1251' standalone='yes'?>" );
				writer.WriteStartElement("root");
				writer.WriteEndElement();
				writer.Close();
				return(true);
			}
			catch 
			{
				return(false);
			}
		}


		/// <summary>
		/// Загружает данные в память из INI-Xml строки
		/// </summary>
		public bool Load()
		{
			/*
			<root>
				<BD1>
					<field>name1</field>
					<field>name2</field>
				</BD1>
				<BD2>
					<field>name3</field>
					<field>name4</field>
				</BD2>
			</root>
			*/
			Items fields = null;
			Item field = null;

			// Reads node by node and uses Depth to tell levels apart. Elements at depth 1 start a
			// section, elements at depth 2 start a field, and text at depth 3 is a field's value.
			// The root's own name is never checked, so files written by Commit with root Settings
			// load the same way. Sections is not cleared first, so each call appends to what is
			// already held.
			XmlTextReader reader = new XmlTextReader(FileName);
			// With no resolver, the reader does not fetch external references such as a DTD.
			reader.XmlResolver = null;
			try
			{
				while( reader.Read() )
				{
					switch (reader.NodeType)
					{	 
						case XmlNodeType.Element:
							switch( reader.Depth )
							{
								case 0: // Корневой раздел
									break;
								case 1: // Подраздел
									fields = new Items();
									fields.Name = reader.Name;
									// An empty element such as <BD1/> produces no EndElement, so
									// it must be stored here; a non-empty section is stored when
									// its end tag is read.
									if( reader.IsEmptyElement )
										Sections.Add( fields );
									break;
								case 2: // Ключ
									field = new Item();
									field.Name = reader.Name;
									// An empty field such as <field/> is stored here with Content
									// still null.
									if( reader.IsEmptyElement )
										fields.Add( field );
									break;
							}
							break;
						case XmlNodeType.Text:
							switch( reader.Depth )
							{
								case 0: // Корневой раздел
									break;
								case 1: // Подраздел
									break;
								case 2: // Ключ
									break;
								case 3: // Значение поля
									// For <field>name1</field>, Content becomes name1. Whitespace
									// between elements arrives as other node types and falls
									// through this switch.
									field.Content = reader.Value;
									break;
							}
							break;
						case XmlNodeType.EndElement:
							switch( reader.Depth )
							{
								case 0: // Корневой раздел
									// Closing at the root's end tag makes the next Read return
									// false, which ends the loop; the Close after the loop repeats
									// it.
									reader.Close();
									break;
								case 1: // Подраздел
									// A non-empty section joins Sections only at its end tag,
									// after all its fields were added.
									Sections.Add( fields );
									break;
								case 2: // Ключ
									fields.Add( field );
									break;
								case 3: // Значение поля
									break;
							}
							break;
						case XmlNodeType.Attribute:
							break;
					}
				}

				reader.Close();
				return(true);
			}
			catch
			{
				// Any failure while reading, such as a missing file or malformed XML, overwrites
				// FileName with an empty document and returns false; sections and fields stored
				// before the failure stay in Sections.
				reader.Close();
				Create();
				return(false); 
			}
		}


		/// <summary>
		/// Записывает переменные из памяти в Ini-Xml файл
		/// </summary>
		public bool Commit()
		{
			/*
			<Settings>
				<BD1>
					<field>name1</field>
					<field>name2</field>
				</BD1>
				<BD2>
					<field>name3</field>
					<field>name4</field>
				</BD2>
			</Settings>
			*/
			try
			{
				// Writes the declaration, a Settings root, then each section and its fields in
				// collection order. A section with no fields becomes an empty element, which Load
				// reads back as an empty section. Returns false on any exception.
				XmlTextWriter writer = new XmlTextWriter(FileName, System.Text.Encoding.Default);
				writer.WriteRaw( "<?xml version='1.0' encoding='windows-1251' standalone='yes'?>" );
				writer.WriteStartElement("Settings");
				for( int i = 0; i < Sections.Count; i++ )
				{
					writer.WriteStartElement( Sections[i].Name );
					Items fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
					{
						writer.WriteStartElement( fields[j].Name );
						writer.WriteString( fields[j].Content );
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.Close();
				return(true);
			}
			catch 
			{
				return(false);
			}
		}


		/// <summary>
		/// Производит очистку памяти от загруженных разделов Xml-Ini файла
		/// </summary>
		public void Clear() 
		{
			// Only memory is emptied; the file keeps its contents until the next Commit.
			Sections.Clear();
		}


		/// <summary>
		/// Записывает строковое значение
		/// </summary>
		public bool WriteString( string Partition, string Field, string Val )
		{
			// Matches section and field by exact name. An existing field is updated in place;
			// otherwise the new field goes to the matching section, or to a new section appended
			// at the end.
			Items fields;
			int IndxPrt = -1;
			for( int i = 0; i < Sections.Count; i++ )
			{
				// The loop does not stop at the first matching section, so with two sections named
				// BD1 and the field in neither, IndxPrt ends at the later one and the new field
				// goes there.
				if( Sections[i].Name == Partition )
				{
					IndxPrt = i;
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
					{
						if( fields[j].Name == Field )
						{	// Если поле основного массива уже существует, то просто заменяем значение
							fields[j].Content = Val;
							return(true);
						}
					}
				}
			}

			try
			{
				if( IndxPrt < 0 )
				{ 
					fields = new Items();
					fields.Name = Partition; 
					Sections.Add( fields );
					// The new section is last, so with 3 sections already present it gets index 3.
					IndxPrt = Sections.Count - 1;
				}
				Sections[IndxPrt].Add( new Item( Field, Val ) );
				return(true);
			}
			catch 
			{
				return(false);
			}
		}


		/// <summary>
		/// Записывает целочисленное значение
		/// </summary>
		public bool WriteInteger( string Partition, string Field, int Val )
		{
			try
			{ 
				return( WriteString( Partition, Field, Val.ToString() ) );
			}
			catch 
			{
				return(false);
			}
		}


		/// <summary>
		/// Записывает вещественное значение
		/// </summary>
		public bool WriteDouble( string Partition, string Field, double Val )
		{
			try
			{ 
				// Double.ToString uses the current culture, for example a comma as decimal
				// separator, and ReadDouble parses in the current culture too, so the text
				// converts back only while the culture stays the same.
				return( WriteString( Partition, Field, Val.ToString() ) );
			}
			catch 
			{ 
				return(false);
			}
		}


		/// <summary>
		/// Записывает логическое значение
		/// </summary>
		public bool WriteBoolean( string Partition, string Field, bool Val )
		{
			try
			{ 
				// Stores True or False, which Convert.ToBoolean in ReadBoolean accepts.
				return( WriteString( Partition, Field, Val.ToString() ) );
			}
			catch 
			{
				return(false);
			}
		}


		/// <summary>
		/// Записывает даты
		/// </summary>
		public bool WriteDate( string Partition, string Field, DateTime Val )
		{
			try
			{ 
				// Only the date part is kept, so the time reads back as midnight; ToString uses
				// the current culture's format.
				return( WriteString( Partition, Field, Val.Date.ToString() ) );
			}
			catch 
			{
				return(false);
			}
		}


		/// <summary>
		/// Считывает строковое значение
		/// </summary>
		public string ReadString( string Partition, string Field)
		{
			// Scans sections in order and the fields of each matching section in order, and the
			// first match wins; a missing section or field gives an empty string, while a present
			// empty field can give null.
			Items fields;
			for( int i = 0; i < Sections.Count; i++ )
			{
				if( Sections[i].Name == Partition )
				{
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
						if( fields[j].Name == Field ) 
						{
							return( fields[j].Content );
						}
						
				}
			}
			return( "" );
		}
		/// <summary>
		/// DefVal is returned only when the field is missing, not when it is present with null or
		/// empty content.
		/// </summary>
		public string ReadString( string Partition, string Field, string DefVal )
		{
			Items fields;
			for( int i = 0; i < Sections.Count; i++ )
			{
				if( Sections[i].Name == Partition )
				{
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
						if( fields[j].Name == Field ) 
						{
							return( fields[j].Content );
						}
						
				}
			}
			return( DefVal );
		}


		/// <summary>
		/// Считывает целочисленное значение
		/// </summary>
		public bool ReadInteger( string Partition, string Field, out int Result )
		{
			// Result stays 0 when the field is missing or fails to convert, and a failed
			// conversion also shows a modal error box. Null content converts to 0 and returns
			// true.
			Result = 0;

			Items fields;
			for( int i = 0; i < Sections.Count; i++ )
			{
				if( Sections[i].Name == Partition )
				{
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
						if( fields[j].Name == Field ) 
						{
							try
							{ 
								Result = Convert.ToInt32( fields[j].Content );
								return( true );
							}
							catch
							{ 
								MessageBox.Show( null, "Class XMLini. Ошибка преобразования " + fields[j].Content + " в Int32.", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Error );
								return(false);
							}
						}

				}
			}
			return(false);
		}
		public bool ReadInteger( string Partition, string Field, out int Result, int DefVal )
		{
			// Result starts as DefVal and is overwritten only by a successful conversion, and
			// failures are silent. For example, content 12a with DefVal 5 leaves Result at 5 and
			// returns false.
			Result = DefVal;

			Items fields;
			for( int i = 0; i < Sections.Count; i++ )
			{
				if( Sections[i].Name == Partition )
				{
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
						if( fields[j].Name == Field ) 
						{
							try
							{ 
								Result = Convert.ToInt32( fields[j].Content );
								return( true );
							}
							catch
							{ return(false); }
						}
						
				}
			}
			return(false);
		}


		/// <summary>
		/// Считывает вещественное значение
		/// </summary>
		public bool ReadDouble( string Partition, string Field, out double Result )
		{
			Result = 0;

			Items fields;
			for( int i = 0; i < Sections.Count; i++ )
			{
				if( Sections[i].Name == Partition )
				{
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
						if( fields[j].Name == Field ) 
						{
							try
							{ 
								Result = Convert.ToDouble( fields[j].Content );
								return( true );
							}
							catch
							{ 
								MessageBox.Show( null, "Class XMLini. Ошибка преобразования " + fields[j].Content + " в Double.", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Error );
								return(false); 
							}
						}
						
				}
			}
			Result = 0;
			return(false);
		}
		public bool ReadDouble( string Partition, string Field, out double Result, double DefVal )
		{
			Result = DefVal;

			Items fields;
			for( int i = 0; i < Sections.Count; i++ )
			{
				if( Sections[i].Name == Partition )
				{
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
						if( fields[j].Name == Field ) 
						{
							try
							{ 
								Result = Convert.ToDouble( fields[j].Content );
								return( true );
							}
							catch
							{ return(false); }
						}
						
				}
			}
			return(false);
		}


		/// <summary>
		/// Считывает логическое значение
		/// </summary>
		public bool ReadBoolean( string Partition, string Field, out bool Result )
		{
			// Convert.ToBoolean accepts True or False in any letter case; text such as 1 fails and
			// shows the error box.
			Result = false;

			Items fields;
			for( int i = 0; i < Sections.Count; i++ )
			{
				if( Sections[i].Name == Partition )
				{
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
						if( fields[j].Name == Field ) 
						{
							try
							{ 
								Result = Convert.ToBoolean( fields[j].Content );
								return( true );
							}
							catch
							{ 
								MessageBox.Show( null, "Class XMLini. Ошибка преобразования " + fields[j].Content + " в Boolean.", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Error );
								return(false);
							}
						}
				}
			}
			return(false);
		}
		public bool ReadBoolean( string Partition, string Field, out bool Result, bool DefVal )
		{
			Result = DefVal;

			Items fields;
			for( int i = 0; i < Sections.Count; i++ )
			{
				if( Sections[i].Name == Partition )
				{
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
						if( fields[j].Name == Field ) 
						{
							try
							{ 
								Result = Convert.ToBoolean( fields[j].Content );
								return( true );
							}
							catch
							{ return(false); }
						}
						
				}
			}
			return(false);
		}


		/// <summary>
		/// Считывает дату
		/// </summary>
		public bool ReadDate( string Partition, string Field, out DateTime Result )
		{
			// A missing or unconvertible value leaves the current time in Result, unlike the other
			// reads, which leave zero or false.
			Result = DateTime.Now;

			Items fields;
			for( int i = 0; i < Sections.Count; i++ )
			{
				if( Sections[i].Name == Partition )
				{
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
						if( fields[j].Name == Field ) 
						{
							try
							{ 
								Result = Convert.ToDateTime( fields[j].Content );
								return( true );
							}
							catch
							{ 
								MessageBox.Show( null, "Class XMLini. Ошибка преобразования " + fields[j].Content + " в DateTime.", "Исключение", MessageBoxButtons.OK, MessageBoxIcon.Error );
								return(false); 
							}
						}
						
				}
			}
			return(false);
		}
		public bool ReadDate( string Partition, string Field, out DateTime Result, DateTime DefVal )
		{
			Result = DefVal;

			Items fields;
			for( int i = 0; i < Sections.Count; i++ )
			{
				if( Sections[i].Name == Partition )
				{
					fields = Sections[i];
					for( int j = 0; j < fields.Count; j++ )
						if( fields[j].Name == Field ) 
						{
							try
							{ 
								Result = Convert.ToDateTime( fields[j].Content );
								return( true );
							}
							catch
							{ return(false); }
						}
						
				}
			}
			return(false);
		}
	}
}
