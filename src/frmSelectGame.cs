/*
 * Asks the user for a game number from 1 to 1000000 and prefills a random one on load. GameNr is
 * the only store of the accepted number. Its setter rejects out-of-range values, and the OK
 * handler closes the form only when the setter accepted the parsed text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ReCell
{
	/// <summary>
	/// Summary description for frmSelectGame.
	/// </summary>
	public class frmSelectGame : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Label lblSelect;
		private System.Windows.Forms.TextBox txtGameNr;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays 0 until the setter accepts a value, and Load sets a valid random one when the form
		/// first loads.
		/// </summary>
		private int lcGameNr=0;

		public frmSelectGame()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSelectGame));
			this.butOK = new System.Windows.Forms.Button();
			this.lblSelect = new System.Windows.Forms.Label();
			this.txtGameNr = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			//
			// butOK
			//
			this.butOK.AccessibleDescription = ((string)(resources.GetObject("butOK.AccessibleDescription")));
			this.butOK.AccessibleName = ((string)(resources.GetObject("butOK.AccessibleName")));
			this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("butOK.Anchor")));
			this.butOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butOK.BackgroundImage")));
			this.butOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("butOK.Dock")));
			this.butOK.Enabled = ((bool)(resources.GetObject("butOK.Enabled")));
			this.butOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("butOK.FlatStyle")));
			this.butOK.Font = ((System.Drawing.Font)(resources.GetObject("butOK.Font")));
			this.butOK.Image = ((System.Drawing.Image)(resources.GetObject("butOK.Image")));
			this.butOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butOK.ImageAlign")));
			this.butOK.ImageIndex = ((int)(resources.GetObject("butOK.ImageIndex")));
			this.butOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("butOK.ImeMode")));
			this.butOK.Location = ((System.Drawing.Point)(resources.GetObject("butOK.Location")));
			this.butOK.Name = "butOK";
			this.butOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("butOK.RightToLeft")));
			this.butOK.Size = ((System.Drawing.Size)(resources.GetObject("butOK.Size")));
			this.butOK.TabIndex = ((int)(resources.GetObject("butOK.TabIndex")));
			this.butOK.Text = resources.GetString("butOK.Text");
			this.butOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butOK.TextAlign")));
			this.butOK.Visible = ((bool)(resources.GetObject("butOK.Visible")));
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			//
			// lblSelect
			//
			this.lblSelect.AccessibleDescription = ((string)(resources.GetObject("lblSelect.AccessibleDescription")));
			this.lblSelect.AccessibleName = ((string)(resources.GetObject("lblSelect.AccessibleName")));
			this.lblSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSelect.Anchor")));
			this.lblSelect.AutoSize = ((bool)(resources.GetObject("lblSelect.AutoSize")));
			this.lblSelect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSelect.Dock")));
			this.lblSelect.Enabled = ((bool)(resources.GetObject("lblSelect.Enabled")));
			this.lblSelect.Font = ((System.Drawing.Font)(resources.GetObject("lblSelect.Font")));
			this.lblSelect.Image = ((System.Drawing.Image)(resources.GetObject("lblSelect.Image")));
			this.lblSelect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelect.ImageAlign")));
			this.lblSelect.ImageIndex = ((int)(resources.GetObject("lblSelect.ImageIndex")));
			this.lblSelect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSelect.ImeMode")));
			this.lblSelect.Location = ((System.Drawing.Point)(resources.GetObject("lblSelect.Location")));
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSelect.RightToLeft")));
			this.lblSelect.Size = ((System.Drawing.Size)(resources.GetObject("lblSelect.Size")));
			this.lblSelect.TabIndex = ((int)(resources.GetObject("lblSelect.TabIndex")));
			this.lblSelect.Tag = "";
			this.lblSelect.Text = resources.GetString("lblSelect.Text");
			this.lblSelect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelect.TextAlign")));
			this.lblSelect.Visible = ((bool)(resources.GetObject("lblSelect.Visible")));
			//
			// txtGameNr
			//
			this.txtGameNr.AccessibleDescription = ((string)(resources.GetObject("txtGameNr.AccessibleDescription")));
			this.txtGameNr.AccessibleName = ((string)(resources.GetObject("txtGameNr.AccessibleName")));
			this.txtGameNr.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtGameNr.Anchor")));
			this.txtGameNr.AutoSize = ((bool)(resources.GetObject("txtGameNr.AutoSize")));
			this.txtGameNr.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtGameNr.BackgroundImage")));
			this.txtGameNr.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtGameNr.Dock")));
			this.txtGameNr.Enabled = ((bool)(resources.GetObject("txtGameNr.Enabled")));
			this.txtGameNr.Font = ((System.Drawing.Font)(resources.GetObject("txtGameNr.Font")));
			this.txtGameNr.HideSelection = false;
			this.txtGameNr.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtGameNr.ImeMode")));
			this.txtGameNr.Location = ((System.Drawing.Point)(resources.GetObject("txtGameNr.Location")));
			this.txtGameNr.MaxLength = ((int)(resources.GetObject("txtGameNr.MaxLength")));
			this.txtGameNr.Multiline = ((bool)(resources.GetObject("txtGameNr.Multiline")));
			this.txtGameNr.Name = "txtGameNr";
			this.txtGameNr.PasswordChar = ((char)(resources.GetObject("txtGameNr.PasswordChar")));
			this.txtGameNr.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtGameNr.RightToLeft")));
			this.txtGameNr.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtGameNr.ScrollBars")));
			this.txtGameNr.Size = ((System.Drawing.Size)(resources.GetObject("txtGameNr.Size")));
			this.txtGameNr.TabIndex = ((int)(resources.GetObject("txtGameNr.TabIndex")));
			this.txtGameNr.Text = resources.GetString("txtGameNr.Text");
			this.txtGameNr.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtGameNr.TextAlign")));
			this.txtGameNr.Visible = ((bool)(resources.GetObject("txtGameNr.Visible")));
			this.txtGameNr.WordWrap = ((bool)(resources.GetObject("txtGameNr.WordWrap")));
			//
			// frmSelectGame
			//
			this.AcceptButton = this.butOK;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.txtGameNr,
																		  this.butOK,
																		  this.lblSelect});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmSelectGame";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Load += new System.EventHandler(this.frmSelectGame_Load);
			this.ResumeLayout(false);

		}
		#endregion
		public int GameNr
		{
			get
			{
				return lcGameNr;
			}
			set
			{
				if (value > 0 & value < 1000001)
				{
					lcGameNr = value;
					this.txtGameNr.Text = value.ToString();
				}
				else
				{
					// A rejected value leaves lcGameNr unchanged but resets the box to 1,
					// selected, so the user can type over it.
					this.txtGameNr.Text = "1";
					this.txtGameNr.SelectAll();
				}
			}
		}

		private void butOK_Click(object sender, System.EventArgs e)
		{
			int lcValue = 0;
			try
			{
				lcValue = Convert.ToInt32(this.txtGameNr.Text);
			}
			catch
			{
				lcValue = 0;
			}
			// For example, the text "abc" fails to parse and gives 0. The setter rejects 0 and
			// lcGameNr keeps its earlier value, such as 42. Since 42 is not 0, the form stays
			// open.
			this.GameNr = lcValue;
			if (this.GameNr == lcValue)
			{
				this.Close();
			}
		}

		private void frmSelectGame_Load(object sender, System.EventArgs e)
		{
			Random RandomGen = new Random();
			// Next(1, 1000001) yields 1 to 1000000, so GameNr always holds a valid number.
			this.GameNr = RandomGen.Next(1, 1000001);
			this.txtGameNr.SelectAll();
			this.txtGameNr.Focus();
		}

	}
}
