/*
 * Previews and prints a report that the caller builds before showing the form, as pages of bands
 * of sections in the public report list. printDocument feeds both the preview control and the
 * Print button. Each rendering starts at BeginPrint, which resets printedPage; each PrintPage then
 * draws report[printedPage] and asks for another page until the list runs out. The toolbar moves
 * the preview's StartPage between pages, and DrawPage places each section by its band's Top plus
 * its own offsets, draws the text, and then draws any frame lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace IXTEREN.WareHouse.Common
{
	/// <summary>
	/// Простой отчет: предварительный просмотр и печать страниц, собранных вызывающим из полос
	/// (Band) и разделов (Section). Координаты — в сотых долях дюйма, как у printDocument:
	/// полоса ставится на странице по своему Top, раздел — по Left от края листа и по Top от
	/// верха полосы.
	/// </summary>
	public class SimpleReport : System.Windows.Forms.Form
	{
		public enum BandKind { Caption, DescriptionCaption, Detail, Footer }

		public enum SectionKind { Text, Cell }

		/// <summary>
		/// VA_Middle becomes a centred LineAlignment in DrawPage; VA_Top, the default, becomes
		/// Near.
		/// </summary>
		public enum VertAlignment { VA_Top, VA_Middle }

		/// <summary>Текст в прямоугольнике; Cell отступает от своих границ на 2.</summary>
		public class Section
		{
			public string Name;
			public SectionKind Kind;
			/// <summary>
			/// Left is measured from the sheet edge, but Top is relative to the band: a band at Top
			/// 100 with a section at Top 20 draws the section at y 120.
			/// </summary>
			public int Left, Top, Width, Height;
			public string Text;
			public bool Border;
			/// <summary>
			/// DrawPage draws with a clone of this format, so its LineAlignment and NoClip changes
			/// never alter the section's own format.
			/// </summary>
			public StringFormat format = new StringFormat();
			/// <summary>
			/// When this is null, DrawPage uses Arial 9.
			/// </summary>
			public Font font = null;
			public VertAlignment vert_al = VertAlignment.VA_Top;
			/// <summary>
			/// These three flags add single edges on top of any full Border rectangle; there is no
			/// bottom-edge flag.
			/// </summary>
			public bool LeftBorder = false;
			public bool RightBorder = false;
			public bool TopBorder = false;

			public Section(string name, SectionKind kind, int left, int top, int width, int height, string text, bool border)
			{
				Name = name;
				Kind = kind;
				Left = left;
				Top = top;
				Width = width;
				Height = height;
				Text = text;
				Border = border;
			}
		}

		public class Band
		{
			public string Name;
			public int Top, Height;
			public BandKind Kind;
			public List<Section> Sections = new List<Section>();

			public Band(string name, int top, int height, BandKind kind)
			{
				Name = name;
				Top = top;
				Height = height;
				Kind = kind;
			}

			public void Add(Section section)
			{
				Sections.Add(section);
			}
		}

		public class Page
		{
			public string Name;
			public List<Band> Bands = new List<Band>();

			public Page(string name)
			{
				Name = name;
			}

			public void Add(Band band)
			{
				Bands.Add(band);
			}
		}

		/// <summary>Страницы отчета в порядке печати.</summary>
		public List<Page> report = new List<Page>();
		public System.Drawing.Printing.PrintDocument printDocument;
		/// <summary>
		/// Index of the next page to render. BeginPrint resets it, so a preview pass and a later
		/// print pass each start again from page 0.
		/// </summary>
		private int printedPage = 0;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ToolBarButton tbSep;
		private System.Windows.Forms.ToolBarButton tbPrior;
		private System.Windows.Forms.ToolBarButton tbNext;
		private System.Windows.Forms.ToolBarButton tbClose;
		private System.Windows.Forms.PrintPreviewControl preview;

		public SimpleReport()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.tbSep = new System.Windows.Forms.ToolBarButton();
			this.tbPrior = new System.Windows.Forms.ToolBarButton();
			this.tbNext = new System.Windows.Forms.ToolBarButton();
			this.tbClose = new System.Windows.Forms.ToolBarButton();
			this.preview = new System.Windows.Forms.PrintPreviewControl();
			this.SuspendLayout();
			// 
			// printDocument
			// 
			this.printDocument.DocumentName = "Отчет";
			this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
			this.tbPrint,
			this.tbSep,
			this.tbPrior,
			this.tbNext,
			this.tbClose});
			this.toolBar.Divider = false;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar.Size = new System.Drawing.Size(792, 26);
			this.toolBar.TabIndex = 1;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// tbPrint
			// 
			this.tbPrint.Tag = "print";
			this.tbPrint.Text = "Печать";
			// 
			// tbSep
			// 
			this.tbSep.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbPrior
			// 
			this.tbPrior.Tag = "prior";
			this.tbPrior.Text = "<";
			this.tbPrior.ToolTipText = "Предыдущая страница";
			// 
			// tbNext
			// 
			this.tbNext.Tag = "next";
			this.tbNext.Text = ">";
			this.tbNext.ToolTipText = "Следующая страница";
			// 
			// tbClose
			// 
			this.tbClose.Tag = "close";
			this.tbClose.Text = "Закрыть";
			// 
			// preview
			// 
			this.preview.AutoZoom = true;
			this.preview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.preview.Document = this.printDocument;
			this.preview.Location = new System.Drawing.Point(0, 26);
			this.preview.Name = "preview";
			this.preview.Size = new System.Drawing.Size(792, 540);
			this.preview.TabIndex = 0;
			// 
			// SimpleReport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.preview);
			this.Controls.Add(this.toolBar);
			this.Name = "SimpleReport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Предварительный просмотр";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion

		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch ((string)e.Button.Tag)
			{
				case "print":
					// Mono's preview leaves its own controller on the document: printing goes to the printer again.
					printDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
					printDocument.Print();
					break;
				case "prior":
					// StartPage stays within 0 to report.Count - 1: with 3 pages it moves only
					// between 0 and 2, and with an empty report Next never moves it.
					if (preview.StartPage > 0) preview.StartPage--;
					break;
				case "next":
					if (preview.StartPage < report.Count - 1) preview.StartPage++;
					break;
				case "close":
					Close();
					break;
			}
		}

		private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			printedPage = 0;
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// With an empty report, the first call draws nothing, printedPage becomes 1 and
			// HasMorePages is false, so a single blank page comes out.
			if (printedPage < report.Count)
				DrawPage(e.Graphics, report[printedPage]);
			printedPage++;
			e.HasMorePages = printedPage < report.Count;
		}

		private void DrawPage(Graphics g, Page page)
		{
			using (Font defaultFont = new Font("Arial", 9))
			{
				foreach (Band band in page.Bands)
					foreach (Section sect in band.Sections)
					{
						Rectangle r = new Rectangle(sect.Left, band.Top + sect.Top, sect.Width, sect.Height);
						Rectangle textRect = r;
						// The text box shrinks by 2 on the left and right and by 1 on the top and
						// bottom: a 100×20 cell at (10, 50) puts its text in 96×18 at (12, 51),
						// while the frame keeps using r.
						if (sect.Kind == SectionKind.Cell) textRect.Inflate(-2, -1);
						StringFormat format = (StringFormat)sect.format.Clone();
						format.LineAlignment = sect.vert_al == VertAlignment.VA_Middle ? StringAlignment.Center : StringAlignment.Near;
						// Mono's printing drops a line whose layout box it measures as too low: the text is not clipped.
						format.FormatFlags |= StringFormatFlags.NoClip;
						g.DrawString(sect.Text, sect.font != null ? sect.font : defaultFont, Brushes.Black, textRect, format);
						// The clone is made for each section, so it is disposed here; the default
						// font is disposed when the using block ends.
						format.Dispose();
						// The frame and edges are drawn after the text, so their lines lie over
						// any text that runs past the box.
						if (sect.Border)
							g.DrawRectangle(Pens.Black, r);
						if (sect.LeftBorder)
							g.DrawLine(Pens.Black, r.Left, r.Top, r.Left, r.Bottom);
						if (sect.RightBorder)
							g.DrawLine(Pens.Black, r.Right, r.Top, r.Right, r.Bottom);
						if (sect.TopBorder)
							g.DrawLine(Pens.Black, r.Left, r.Top, r.Right, r.Top);
					}
			}
		}
	}
}
