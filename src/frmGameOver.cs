/*
 * Shows the end-of-game result and asks whether to play again. Setting GameWon switches between
 * the win and lose labels and adjusts which restart options are allowed. The buttons store the
 * player's answer in PlayAgain and close the form, and the caller then reads PlayAgain together
 * with SameGame, SelectGame or RandomGame.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

// Stellt das Fenster mit den Ergebnis dar.

namespace ReCell
{
	public class frmGameOver : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton rabSame;
		private System.Windows.Forms.RadioButton rabSelect;
		private System.Windows.Forms.RadioButton rabRandom;
		private System.Windows.Forms.Button butYes;
		private System.Windows.Forms.Label lblPlay;
		private System.Windows.Forms.Button butNo;
		private System.Windows.Forms.Label lblWon;
		private System.Windows.Forms.Label lblLose;
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		// Methoden und Konstruktoren
		public frmGameOver()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmGameOver));
			this.lblWon = new System.Windows.Forms.Label();
			this.butYes = new System.Windows.Forms.Button();
			this.butNo = new System.Windows.Forms.Button();
			this.rabSame = new System.Windows.Forms.RadioButton();
			this.rabSelect = new System.Windows.Forms.RadioButton();
			this.rabRandom = new System.Windows.Forms.RadioButton();
			this.lblPlay = new System.Windows.Forms.Label();
			this.lblLose = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblWon
			// 
			this.lblWon.AccessibleDescription = resources.GetString("lblWon.AccessibleDescription");
			this.lblWon.AccessibleName = resources.GetString("lblWon.AccessibleName");
			this.lblWon.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblWon.Anchor")));
			this.lblWon.AutoSize = ((bool)(resources.GetObject("lblWon.AutoSize")));
			this.lblWon.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblWon.Dock")));
			this.lblWon.Enabled = ((bool)(resources.GetObject("lblWon.Enabled")));
			this.lblWon.Font = ((System.Drawing.Font)(resources.GetObject("lblWon.Font")));
			this.lblWon.Image = ((System.Drawing.Image)(resources.GetObject("lblWon.Image")));
			this.lblWon.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWon.ImageAlign")));
			this.lblWon.ImageIndex = ((int)(resources.GetObject("lblWon.ImageIndex")));
			this.lblWon.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblWon.ImeMode")));
			this.lblWon.Location = ((System.Drawing.Point)(resources.GetObject("lblWon.Location")));
			this.lblWon.Name = "lblWon";
			this.lblWon.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblWon.RightToLeft")));
			this.lblWon.Size = ((System.Drawing.Size)(resources.GetObject("lblWon.Size")));
			this.lblWon.TabIndex = ((int)(resources.GetObject("lblWon.TabIndex")));
			this.lblWon.Tag = "";
			this.lblWon.Text = resources.GetString("lblWon.Text");
			this.lblWon.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblWon.TextAlign")));
			this.lblWon.Visible = ((bool)(resources.GetObject("lblWon.Visible")));
			// 
			// butYes
			// 
			this.butYes.AccessibleDescription = resources.GetString("butYes.AccessibleDescription");
			this.butYes.AccessibleName = resources.GetString("butYes.AccessibleName");
			this.butYes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("butYes.Anchor")));
			this.butYes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butYes.BackgroundImage")));
			this.butYes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("butYes.Dock")));
			this.butYes.Enabled = ((bool)(resources.GetObject("butYes.Enabled")));
			this.butYes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("butYes.FlatStyle")));
			this.butYes.Font = ((System.Drawing.Font)(resources.GetObject("butYes.Font")));
			this.butYes.Image = ((System.Drawing.Image)(resources.GetObject("butYes.Image")));
			this.butYes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butYes.ImageAlign")));
			this.butYes.ImageIndex = ((int)(resources.GetObject("butYes.ImageIndex")));
			this.butYes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("butYes.ImeMode")));
			this.butYes.Location = ((System.Drawing.Point)(resources.GetObject("butYes.Location")));
			this.butYes.Name = "butYes";
			this.butYes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("butYes.RightToLeft")));
			this.butYes.Size = ((System.Drawing.Size)(resources.GetObject("butYes.Size")));
			this.butYes.TabIndex = ((int)(resources.GetObject("butYes.TabIndex")));
			this.butYes.Text = resources.GetString("butYes.Text");
			this.butYes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butYes.TextAlign")));
			this.butYes.Visible = ((bool)(resources.GetObject("butYes.Visible")));
			this.butYes.Click += new System.EventHandler(this.butYes_Click);
			// 
			// butNo
			// 
			this.butNo.AccessibleDescription = resources.GetString("butNo.AccessibleDescription");
			this.butNo.AccessibleName = resources.GetString("butNo.AccessibleName");
			this.butNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("butNo.Anchor")));
			this.butNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butNo.BackgroundImage")));
			this.butNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("butNo.Dock")));
			this.butNo.Enabled = ((bool)(resources.GetObject("butNo.Enabled")));
			this.butNo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("butNo.FlatStyle")));
			this.butNo.Font = ((System.Drawing.Font)(resources.GetObject("butNo.Font")));
			this.butNo.Image = ((System.Drawing.Image)(resources.GetObject("butNo.Image")));
			this.butNo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butNo.ImageAlign")));
			this.butNo.ImageIndex = ((int)(resources.GetObject("butNo.ImageIndex")));
			this.butNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("butNo.ImeMode")));
			this.butNo.Location = ((System.Drawing.Point)(resources.GetObject("butNo.Location")));
			this.butNo.Name = "butNo";
			this.butNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("butNo.RightToLeft")));
			this.butNo.Size = ((System.Drawing.Size)(resources.GetObject("butNo.Size")));
			this.butNo.TabIndex = ((int)(resources.GetObject("butNo.TabIndex")));
			this.butNo.Text = resources.GetString("butNo.Text");
			this.butNo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("butNo.TextAlign")));
			this.butNo.Visible = ((bool)(resources.GetObject("butNo.Visible")));
			this.butNo.Click += new System.EventHandler(this.butNo_Click);
			// 
			// rabSame
			// 
			this.rabSame.AccessibleDescription = resources.GetString("rabSame.AccessibleDescription");
			this.rabSame.AccessibleName = resources.GetString("rabSame.AccessibleName");
			this.rabSame.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rabSame.Anchor")));
			this.rabSame.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rabSame.Appearance")));
			this.rabSame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rabSame.BackgroundImage")));
			this.rabSame.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rabSame.CheckAlign")));
			this.rabSame.Checked = true;
			this.rabSame.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rabSame.Dock")));
			this.rabSame.Enabled = ((bool)(resources.GetObject("rabSame.Enabled")));
			this.rabSame.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rabSame.FlatStyle")));
			this.rabSame.Font = ((System.Drawing.Font)(resources.GetObject("rabSame.Font")));
			this.rabSame.Image = ((System.Drawing.Image)(resources.GetObject("rabSame.Image")));
			this.rabSame.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rabSame.ImageAlign")));
			this.rabSame.ImageIndex = ((int)(resources.GetObject("rabSame.ImageIndex")));
			this.rabSame.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rabSame.ImeMode")));
			this.rabSame.Location = ((System.Drawing.Point)(resources.GetObject("rabSame.Location")));
			this.rabSame.Name = "rabSame";
			this.rabSame.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rabSame.RightToLeft")));
			this.rabSame.Size = ((System.Drawing.Size)(resources.GetObject("rabSame.Size")));
			this.rabSame.TabIndex = ((int)(resources.GetObject("rabSame.TabIndex")));
			this.rabSame.TabStop = true;
			this.rabSame.Text = resources.GetString("rabSame.Text");
			this.rabSame.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rabSame.TextAlign")));
			this.rabSame.Visible = ((bool)(resources.GetObject("rabSame.Visible")));
			// 
			// rabSelect
			// 
			this.rabSelect.AccessibleDescription = resources.GetString("rabSelect.AccessibleDescription");
			this.rabSelect.AccessibleName = resources.GetString("rabSelect.AccessibleName");
			this.rabSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rabSelect.Anchor")));
			this.rabSelect.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rabSelect.Appearance")));
			this.rabSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rabSelect.BackgroundImage")));
			this.rabSelect.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rabSelect.CheckAlign")));
			this.rabSelect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rabSelect.Dock")));
			this.rabSelect.Enabled = ((bool)(resources.GetObject("rabSelect.Enabled")));
			this.rabSelect.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rabSelect.FlatStyle")));
			this.rabSelect.Font = ((System.Drawing.Font)(resources.GetObject("rabSelect.Font")));
			this.rabSelect.Image = ((System.Drawing.Image)(resources.GetObject("rabSelect.Image")));
			this.rabSelect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rabSelect.ImageAlign")));
			this.rabSelect.ImageIndex = ((int)(resources.GetObject("rabSelect.ImageIndex")));
			this.rabSelect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rabSelect.ImeMode")));
			this.rabSelect.Location = ((System.Drawing.Point)(resources.GetObject("rabSelect.Location")));
			this.rabSelect.Name = "rabSelect";
			this.rabSelect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rabSelect.RightToLeft")));
			this.rabSelect.Size = ((System.Drawing.Size)(resources.GetObject("rabSelect.Size")));
			this.rabSelect.TabIndex = ((int)(resources.GetObject("rabSelect.TabIndex")));
			this.rabSelect.Text = resources.GetString("rabSelect.Text");
			this.rabSelect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rabSelect.TextAlign")));
			this.rabSelect.Visible = ((bool)(resources.GetObject("rabSelect.Visible")));
			// 
			// rabRandom
			// 
			this.rabRandom.AccessibleDescription = resources.GetString("rabRandom.AccessibleDescription");
			this.rabRandom.AccessibleName = resources.GetString("rabRandom.AccessibleName");
			this.rabRandom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rabRandom.Anchor")));
			this.rabRandom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rabRandom.Appearance")));
			this.rabRandom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rabRandom.BackgroundImage")));
			this.rabRandom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rabRandom.CheckAlign")));
			this.rabRandom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rabRandom.Dock")));
			this.rabRandom.Enabled = ((bool)(resources.GetObject("rabRandom.Enabled")));
			this.rabRandom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rabRandom.FlatStyle")));
			this.rabRandom.Font = ((System.Drawing.Font)(resources.GetObject("rabRandom.Font")));
			this.rabRandom.Image = ((System.Drawing.Image)(resources.GetObject("rabRandom.Image")));
			this.rabRandom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rabRandom.ImageAlign")));
			this.rabRandom.ImageIndex = ((int)(resources.GetObject("rabRandom.ImageIndex")));
			this.rabRandom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rabRandom.ImeMode")));
			this.rabRandom.Location = ((System.Drawing.Point)(resources.GetObject("rabRandom.Location")));
			this.rabRandom.Name = "rabRandom";
			this.rabRandom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rabRandom.RightToLeft")));
			this.rabRandom.Size = ((System.Drawing.Size)(resources.GetObject("rabRandom.Size")));
			this.rabRandom.TabIndex = ((int)(resources.GetObject("rabRandom.TabIndex")));
			this.rabRandom.Text = resources.GetString("rabRandom.Text");
			this.rabRandom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rabRandom.TextAlign")));
			this.rabRandom.Visible = ((bool)(resources.GetObject("rabRandom.Visible")));
			// 
			// lblPlay
			// 
			this.lblPlay.AccessibleDescription = resources.GetString("lblPlay.AccessibleDescription");
			this.lblPlay.AccessibleName = resources.GetString("lblPlay.AccessibleName");
			this.lblPlay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPlay.Anchor")));
			this.lblPlay.AutoSize = ((bool)(resources.GetObject("lblPlay.AutoSize")));
			this.lblPlay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPlay.Dock")));
			this.lblPlay.Enabled = ((bool)(resources.GetObject("lblPlay.Enabled")));
			this.lblPlay.Font = ((System.Drawing.Font)(resources.GetObject("lblPlay.Font")));
			this.lblPlay.Image = ((System.Drawing.Image)(resources.GetObject("lblPlay.Image")));
			this.lblPlay.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPlay.ImageAlign")));
			this.lblPlay.ImageIndex = ((int)(resources.GetObject("lblPlay.ImageIndex")));
			this.lblPlay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPlay.ImeMode")));
			this.lblPlay.Location = ((System.Drawing.Point)(resources.GetObject("lblPlay.Location")));
			this.lblPlay.Name = "lblPlay";
			this.lblPlay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPlay.RightToLeft")));
			this.lblPlay.Size = ((System.Drawing.Size)(resources.GetObject("lblPlay.Size")));
			this.lblPlay.TabIndex = ((int)(resources.GetObject("lblPlay.TabIndex")));
			this.lblPlay.Text = resources.GetString("lblPlay.Text");
			this.lblPlay.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPlay.TextAlign")));
			this.lblPlay.Visible = ((bool)(resources.GetObject("lblPlay.Visible")));
			// 
			// lblLose
			// 
			this.lblLose.AccessibleDescription = resources.GetString("lblLose.AccessibleDescription");
			this.lblLose.AccessibleName = resources.GetString("lblLose.AccessibleName");
			this.lblLose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLose.Anchor")));
			this.lblLose.AutoSize = ((bool)(resources.GetObject("lblLose.AutoSize")));
			this.lblLose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLose.Dock")));
			this.lblLose.Enabled = ((bool)(resources.GetObject("lblLose.Enabled")));
			this.lblLose.Font = ((System.Drawing.Font)(resources.GetObject("lblLose.Font")));
			this.lblLose.Image = ((System.Drawing.Image)(resources.GetObject("lblLose.Image")));
			this.lblLose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLose.ImageAlign")));
			this.lblLose.ImageIndex = ((int)(resources.GetObject("lblLose.ImageIndex")));
			this.lblLose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLose.ImeMode")));
			this.lblLose.Location = ((System.Drawing.Point)(resources.GetObject("lblLose.Location")));
			this.lblLose.Name = "lblLose";
			this.lblLose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLose.RightToLeft")));
			this.lblLose.Size = ((System.Drawing.Size)(resources.GetObject("lblLose.Size")));
			this.lblLose.TabIndex = ((int)(resources.GetObject("lblLose.TabIndex")));
			this.lblLose.Tag = "Glückwunsch, du hast gewonnen!";
			this.lblLose.Text = resources.GetString("lblLose.Text");
			this.lblLose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLose.TextAlign")));
			this.lblLose.Visible = ((bool)(resources.GetObject("lblLose.Visible")));
			// 
			// frmGameOver
			// 
			this.AcceptButton = this.butYes;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblWon,
																		  this.lblLose,
																		  this.lblPlay,
																		  this.rabRandom,
																		  this.rabSelect,
																		  this.rabSame,
																		  this.butNo,
																		  this.butYes});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmGameOver";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion

		#region "Property Procedures"
		// Eigenschaften
		// True wenn gewonnen.
		private bool lcGameWon = false;
		public bool GameWon
		{
			get
			{
				return lcGameWon;
			}
			set 
			{
				lcGameWon = value;
				lblWon.Visible = lcGameWon;
				lblLose.Visible = !lcGameWon;
				rabSame.Enabled = !lcGameWon;
				// InitializeComponent checks rabSame, so after a win the check moves to rabSelect
				// and SameGame never reports a disabled option. Setting GameWon back to false
				// enables rabSame again but leaves rabSelect checked.
				if(!rabSame.Enabled && rabSame.Checked)
					rabSelect.Checked = true;
			}
		}

		// True wenn ein neues Spiel begonnen werden sollte.
		private bool lcPlayAgain = false;

		/// <summary>
		/// Stays false unless butYes was clicked, because the form has no control box and butNo
		/// also sets false.
		/// </summary>
		public bool PlayAgain
		{
			get
			{
				return lcPlayAgain;
			}
		}

		// True wenn das aktuelle Spiel von vorne gestartet werden sollte.
		public bool SameGame
		{
			get
			{
				// The three radio buttons share the form as their container, so at most one of
				// these getters returns true.
				return rabSame.Checked;
			}
		}

		// True wenn ein Spiel ausgewählt werden will.
		public bool SelectGame
		{
			get
			{
				return rabSelect.Checked;
			}
		}

		// True wenn ein zufälliges Spiel gestartet werden soll.
		public bool RandomGame
		{
			get
			{
				return rabRandom.Checked;
			}
		}
		#endregion
    
		private void butYes_Click(object sender, System.EventArgs e)
		{
			// Der Spieler möchte ein neues Spiel beginnen.
			lcPlayAgain = true;
			// The flag is set before Close so the caller can read it once the form has closed.
			this.Close();
		}

		private void butNo_Click(object sender, System.EventArgs e)
		{
			// Der Spieler möchte nicht weitermachen.
			lcPlayAgain = false;
			this.Close();
		}	
	}
}
