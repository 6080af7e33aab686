/*
 * Presents two option check boxes, both checked by default, and an OK button that closes the
 * dialog. The MoveFromFinal and ExportLog properties read and write those boxes directly, so a
 * caller sets them before showing the form and reads them after the user closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ReCell
{
	/// <summary>
	/// Summary description for frmOptions.
	/// </summary>
	public class frmOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox chkMoveFromFinal;
		private System.Windows.Forms.CheckBox chkLog;
		private System.Windows.Forms.Button butOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmOptions()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOptions));
			this.chkMoveFromFinal = new System.Windows.Forms.CheckBox();
			this.chkLog = new System.Windows.Forms.CheckBox();
			this.butOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// chkMoveFromFinal
			//
			this.chkMoveFromFinal.AccessibleDescription = ((string)(resources.GetObject("chkMoveFromFinal.AccessibleDescription")));
			this.chkMoveFromFinal.AccessibleName = ((string)(resources.GetObject("chkMoveFromFinal.AccessibleName")));
			this.chkMoveFromFinal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkMoveFromFinal.Anchor")));
			this.chkMoveFromFinal.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkMoveFromFinal.Appearance")));
			this.chkMoveFromFinal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkMoveFromFinal.BackgroundImage")));
			this.chkMoveFromFinal.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMoveFromFinal.CheckAlign")));
			this.chkMoveFromFinal.Checked = true;
			this.chkMoveFromFinal.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMoveFromFinal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkMoveFromFinal.Dock")));
			this.chkMoveFromFinal.Enabled = ((bool)(resources.GetObject("chkMoveFromFinal.Enabled")));
			this.chkMoveFromFinal.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkMoveFromFinal.FlatStyle")));
			this.chkMoveFromFinal.Font = ((System.Drawing.Font)(resources.GetObject("chkMoveFromFinal.Font")));
			this.chkMoveFromFinal.Image = ((System.Drawing.Image)(resources.GetObject("chkMoveFromFinal.Image")));
			this.chkMoveFromFinal.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMoveFromFinal.ImageAlign")));
			this.chkMoveFromFinal.ImageIndex = ((int)(resources.GetObject("chkMoveFromFinal.ImageIndex")));
			this.chkMoveFromFinal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkMoveFromFinal.ImeMode")));
			this.chkMoveFromFinal.Location = ((System.Drawing.Point)(resources.GetObject("chkMoveFromFinal.Location")));
			this.chkMoveFromFinal.Name = "chkMoveFromFinal";
			this.chkMoveFromFinal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkMoveFromFinal.RightToLeft")));
			this.chkMoveFromFinal.Size = ((System.Drawing.Size)(resources.GetObject("chkMoveFromFinal.Size")));
			this.chkMoveFromFinal.TabIndex = ((int)(resources.GetObject("chkMoveFromFinal.TabIndex")));
			this.chkMoveFromFinal.Text = resources.GetString("chkMoveFromFinal.Text");
			this.chkMoveFromFinal.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMoveFromFinal.TextAlign")));
			this.chkMoveFromFinal.Visible = ((bool)(resources.GetObject("chkMoveFromFinal.Visible")));
			//
			// chkLog
			//
			this.chkLog.AccessibleDescription = ((string)(resources.GetObject("chkLog.AccessibleDescription")));
			this.chkLog.AccessibleName = ((string)(resources.GetObject("chkLog.AccessibleName")));
			this.chkLog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkLog.Anchor")));
			this.chkLog.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkLog.Appearance")));
			this.chkLog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkLog.BackgroundImage")));
			this.chkLog.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLog.CheckAlign")));
			this.chkLog.Checked = true;
			this.chkLog.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkLog.Dock")));
			this.chkLog.Enabled = ((bool)(resources.GetObject("chkLog.Enabled")));
			this.chkLog.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkLog.FlatStyle")));
			this.chkLog.Font = ((System.Drawing.Font)(resources.GetObject("chkLog.Font")));
			this.chkLog.Image = ((System.Drawing.Image)(resources.GetObject("chkLog.Image")));
			this.chkLog.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLog.ImageAlign")));
			this.chkLog.ImageIndex = ((int)(resources.GetObject("chkLog.ImageIndex")));
			this.chkLog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkLog.ImeMode")));
			this.chkLog.Location = ((System.Drawing.Point)(resources.GetObject("chkLog.Location")));
			this.chkLog.Name = "chkLog";
			this.chkLog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkLog.RightToLeft")));
			this.chkLog.Size = ((System.Drawing.Size)(resources.GetObject("chkLog.Size")));
			this.chkLog.TabIndex = ((int)(resources.GetObject("chkLog.TabIndex")));
			this.chkLog.Text = resources.GetString("chkLog.Text");
			this.chkLog.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkLog.TextAlign")));
			this.chkLog.Visible = ((bool)(resources.GetObject("chkLog.Visible")));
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
			// frmOptions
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
																		  this.butOK,
																		  this.chkLog,
																		  this.chkMoveFromFinal});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmOptions";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// There is no separate field: the value is the check box state itself, so it always
		/// matches what is on screen.
		/// </summary>
		public bool MoveFromFinal
		{
			get {return this.chkMoveFromFinal.Checked;}
			set {this.chkMoveFromFinal.Checked = value;}
		}

		public bool ExportLog
		{
			get {return this.chkLog.Checked;}
			set {this.chkLog.Checked = value;}
		}

		/// <summary>
		/// The form has no control box, so this button, which is also the Enter-key accept button,
		/// is the shown way to close it.
		/// </summary>
		private void butOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
