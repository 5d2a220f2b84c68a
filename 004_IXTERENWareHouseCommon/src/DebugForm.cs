using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXTEREN.WareHouse.Common
{
	/// <summary>
	/// Bare window with a grid filling it. The grid is public so the caller can bind data to it and
	/// show it directly.
	/// </summary>
	public class DebugForm : System.Windows.Forms.Form
	{
		public Janus.Windows.GridEX.GridEX grid;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor

		public DebugForm()
		{
			InitializeComponent();
		}

		#endregion Constructor

		#region Methods



		// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grid = new Janus.Windows.GridEX.GridEX();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.GroupByBoxVisible = false;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(624, 317);
			this.grid.TabIndex = 0;
			// 
			// DebugForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 317);
			this.Controls.Add(this.grid);
			this.Name = "DebugForm";
			this.Text = "DebugForm";
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
