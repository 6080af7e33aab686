/*
 * Main window of a card game. On load it gets a deck from a splash dialog, sizes itself to fit the
 * cards and builds a Table, which draws the cards and takes the form's mouse input. It then starts
 * a random game. Table reports back through three events, and their handlers update the status-bar
 * panels, the Undo item and the cursor. At the end of a game a game-over dialog is shown, and its
 * choice can start a further game by clicking a menu item in code. A one-second timer shows the
 * time elapsed since GameStartedAt.
 */
namespace ReCell
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class frmMain : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picSmallHead;
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuGame;
		private System.Windows.Forms.MenuItem mnuGameNew;
		private System.Windows.Forms.MenuItem mnuGameSelect;
		private System.Windows.Forms.MenuItem mnuGameRestart;
		private System.Windows.Forms.MenuItem mnuGameOptions;
		private System.Windows.Forms.MenuItem mnuGameExit;
		private System.Windows.Forms.Label lblResign;
		private System.Windows.Forms.MenuItem mnuGameL1;
		private System.Windows.Forms.MenuItem mnuGameL3;
		private System.Windows.Forms.MenuItem mnuQM;
		private System.Windows.Forms.MenuItem mnuGameL2;
		private System.Windows.Forms.MenuItem mnuGameUndo;

		private Deck Deck;
		private Table Table;
		private frmGameOver GameOver;
		private frmSelectGame SelectGame;
		private frmOptions Options;
		private frmInfo Info;
		private System.Windows.Forms.Cursor CurCard;
		private System.Windows.Forms.Cursor CurStack;
		private System.Windows.Forms.StatusBar stbStatus;
		private System.Windows.Forms.StatusBarPanel stpGameNr;
		private System.Windows.Forms.StatusBarPanel stpCardsLeft;
		private System.Windows.Forms.StatusBarPanel stpMoveLeft;
		private System.Windows.Forms.StatusBarPanel stpGameTime;
		private System.Windows.Forms.StatusBarPanel stpLast;
		private System.Windows.Forms.Timer timClock;
		private System.Windows.Forms.MenuItem mnuQmHelp;
		private System.Windows.Forms.MenuItem mnuQmL1;
		private System.Windows.Forms.MenuItem mnuQmInfo;

		/// <summary>
		/// When true, Table.WriteLog is called after a won game; the options dialog can change it.
		/// </summary>
		bool ExportLogFile = true;
		/// <summary>
		/// Reset whenever Table reports a new game; timClock_Tick shows the time elapsed since this
		/// moment.
		/// </summary>
		DateTime GameStartedAt = DateTime.Now;

		public frmMain()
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
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.picSmallHead = new System.Windows.Forms.PictureBox();
			this.mnuMain = new System.Windows.Forms.MainMenu();
			this.mnuGame = new System.Windows.Forms.MenuItem();
			this.mnuGameNew = new System.Windows.Forms.MenuItem();
			this.mnuGameSelect = new System.Windows.Forms.MenuItem();
			this.mnuGameRestart = new System.Windows.Forms.MenuItem();
			this.mnuGameL1 = new System.Windows.Forms.MenuItem();
			this.mnuGameOptions = new System.Windows.Forms.MenuItem();
			this.mnuGameL2 = new System.Windows.Forms.MenuItem();
			this.mnuGameUndo = new System.Windows.Forms.MenuItem();
			this.mnuGameL3 = new System.Windows.Forms.MenuItem();
			this.mnuGameExit = new System.Windows.Forms.MenuItem();
			this.mnuQM = new System.Windows.Forms.MenuItem();
			this.mnuQmHelp = new System.Windows.Forms.MenuItem();
			this.mnuQmL1 = new System.Windows.Forms.MenuItem();
			this.mnuQmInfo = new System.Windows.Forms.MenuItem();
			this.lblResign = new System.Windows.Forms.Label();
			this.stbStatus = new System.Windows.Forms.StatusBar();
			this.stpGameNr = new System.Windows.Forms.StatusBarPanel();
			this.stpCardsLeft = new System.Windows.Forms.StatusBarPanel();
			this.stpMoveLeft = new System.Windows.Forms.StatusBarPanel();
			this.stpGameTime = new System.Windows.Forms.StatusBarPanel();
			this.stpLast = new System.Windows.Forms.StatusBarPanel();
			this.timClock = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.stpGameNr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stpCardsLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stpMoveLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stpGameTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stpLast)).BeginInit();
			this.SuspendLayout();
			// 
			// picSmallHead
			// 
			this.picSmallHead.AccessibleDescription = ((string)(resources.GetObject("picSmallHead.AccessibleDescription")));
			this.picSmallHead.AccessibleName = ((string)(resources.GetObject("picSmallHead.AccessibleName")));
			this.picSmallHead.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picSmallHead.Anchor")));
			this.picSmallHead.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picSmallHead.BackgroundImage")));
			this.picSmallHead.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picSmallHead.Dock")));
			this.picSmallHead.Enabled = ((bool)(resources.GetObject("picSmallHead.Enabled")));
			this.picSmallHead.Font = ((System.Drawing.Font)(resources.GetObject("picSmallHead.Font")));
			this.picSmallHead.Image = ((System.Drawing.Image)(resources.GetObject("picSmallHead.Image")));
			this.picSmallHead.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picSmallHead.ImeMode")));
			this.picSmallHead.Location = ((System.Drawing.Point)(resources.GetObject("picSmallHead.Location")));
			this.picSmallHead.Name = "picSmallHead";
			this.picSmallHead.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picSmallHead.RightToLeft")));
			this.picSmallHead.Size = ((System.Drawing.Size)(resources.GetObject("picSmallHead.Size")));
			this.picSmallHead.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picSmallHead.SizeMode")));
			this.picSmallHead.TabIndex = ((int)(resources.GetObject("picSmallHead.TabIndex")));
			this.picSmallHead.TabStop = false;
			this.picSmallHead.Text = resources.GetString("picSmallHead.Text");
			this.picSmallHead.Visible = ((bool)(resources.GetObject("picSmallHead.Visible")));
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuGame,
																					this.mnuQM});
			this.mnuMain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mnuMain.RightToLeft")));
			// 
			// mnuGame
			// 
			this.mnuGame.Enabled = ((bool)(resources.GetObject("mnuGame.Enabled")));
			this.mnuGame.Index = 0;
			this.mnuGame.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuGameNew,
																					this.mnuGameSelect,
																					this.mnuGameRestart,
																					this.mnuGameL1,
																					this.mnuGameOptions,
																					this.mnuGameL2,
																					this.mnuGameUndo,
																					this.mnuGameL3,
																					this.mnuGameExit});
			this.mnuGame.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGame.Shortcut")));
			this.mnuGame.ShowShortcut = ((bool)(resources.GetObject("mnuGame.ShowShortcut")));
			this.mnuGame.Text = resources.GetString("mnuGame.Text");
			this.mnuGame.Visible = ((bool)(resources.GetObject("mnuGame.Visible")));
			// 
			// mnuGameNew
			// 
			this.mnuGameNew.Enabled = ((bool)(resources.GetObject("mnuGameNew.Enabled")));
			this.mnuGameNew.Index = 0;
			this.mnuGameNew.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGameNew.Shortcut")));
			this.mnuGameNew.ShowShortcut = ((bool)(resources.GetObject("mnuGameNew.ShowShortcut")));
			this.mnuGameNew.Text = resources.GetString("mnuGameNew.Text");
			this.mnuGameNew.Visible = ((bool)(resources.GetObject("mnuGameNew.Visible")));
			this.mnuGameNew.Click += new System.EventHandler(this.mnuGameNew_Click);
			// 
			// mnuGameSelect
			// 
			this.mnuGameSelect.Enabled = ((bool)(resources.GetObject("mnuGameSelect.Enabled")));
			this.mnuGameSelect.Index = 1;
			this.mnuGameSelect.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGameSelect.Shortcut")));
			this.mnuGameSelect.ShowShortcut = ((bool)(resources.GetObject("mnuGameSelect.ShowShortcut")));
			this.mnuGameSelect.Text = resources.GetString("mnuGameSelect.Text");
			this.mnuGameSelect.Visible = ((bool)(resources.GetObject("mnuGameSelect.Visible")));
			this.mnuGameSelect.Click += new System.EventHandler(this.mnuGameSelect_Click);
			// 
			// mnuGameRestart
			// 
			this.mnuGameRestart.Enabled = ((bool)(resources.GetObject("mnuGameRestart.Enabled")));
			this.mnuGameRestart.Index = 2;
			this.mnuGameRestart.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGameRestart.Shortcut")));
			this.mnuGameRestart.ShowShortcut = ((bool)(resources.GetObject("mnuGameRestart.ShowShortcut")));
			this.mnuGameRestart.Text = resources.GetString("mnuGameRestart.Text");
			this.mnuGameRestart.Visible = ((bool)(resources.GetObject("mnuGameRestart.Visible")));
			this.mnuGameRestart.Click += new System.EventHandler(this.mnuGameRestart_Click);
			// 
			// mnuGameL1
			// 
			this.mnuGameL1.Enabled = ((bool)(resources.GetObject("mnuGameL1.Enabled")));
			this.mnuGameL1.Index = 3;
			this.mnuGameL1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGameL1.Shortcut")));
			this.mnuGameL1.ShowShortcut = ((bool)(resources.GetObject("mnuGameL1.ShowShortcut")));
			this.mnuGameL1.Text = resources.GetString("mnuGameL1.Text");
			this.mnuGameL1.Visible = ((bool)(resources.GetObject("mnuGameL1.Visible")));
			// 
			// mnuGameOptions
			// 
			this.mnuGameOptions.Enabled = ((bool)(resources.GetObject("mnuGameOptions.Enabled")));
			this.mnuGameOptions.Index = 4;
			this.mnuGameOptions.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGameOptions.Shortcut")));
			this.mnuGameOptions.ShowShortcut = ((bool)(resources.GetObject("mnuGameOptions.ShowShortcut")));
			this.mnuGameOptions.Text = resources.GetString("mnuGameOptions.Text");
			this.mnuGameOptions.Visible = ((bool)(resources.GetObject("mnuGameOptions.Visible")));
			this.mnuGameOptions.Click += new System.EventHandler(this.mnuGameOptions_Click);
			// 
			// mnuGameL2
			// 
			this.mnuGameL2.Enabled = ((bool)(resources.GetObject("mnuGameL2.Enabled")));
			this.mnuGameL2.Index = 5;
			this.mnuGameL2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGameL2.Shortcut")));
			this.mnuGameL2.ShowShortcut = ((bool)(resources.GetObject("mnuGameL2.ShowShortcut")));
			this.mnuGameL2.Text = resources.GetString("mnuGameL2.Text");
			this.mnuGameL2.Visible = ((bool)(resources.GetObject("mnuGameL2.Visible")));
			// 
			// mnuGameUndo
			// 
			this.mnuGameUndo.Enabled = ((bool)(resources.GetObject("mnuGameUndo.Enabled")));
			this.mnuGameUndo.Index = 6;
			this.mnuGameUndo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGameUndo.Shortcut")));
			this.mnuGameUndo.ShowShortcut = ((bool)(resources.GetObject("mnuGameUndo.ShowShortcut")));
			this.mnuGameUndo.Text = resources.GetString("mnuGameUndo.Text");
			this.mnuGameUndo.Visible = ((bool)(resources.GetObject("mnuGameUndo.Visible")));
			this.mnuGameUndo.Click += new System.EventHandler(this.mnuGameUndo_Click);
			// 
			// mnuGameL3
			// 
			this.mnuGameL3.Enabled = ((bool)(resources.GetObject("mnuGameL3.Enabled")));
			this.mnuGameL3.Index = 7;
			this.mnuGameL3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGameL3.Shortcut")));
			this.mnuGameL3.ShowShortcut = ((bool)(resources.GetObject("mnuGameL3.ShowShortcut")));
			this.mnuGameL3.Text = resources.GetString("mnuGameL3.Text");
			this.mnuGameL3.Visible = ((bool)(resources.GetObject("mnuGameL3.Visible")));
			// 
			// mnuGameExit
			// 
			this.mnuGameExit.Enabled = ((bool)(resources.GetObject("mnuGameExit.Enabled")));
			this.mnuGameExit.Index = 8;
			this.mnuGameExit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuGameExit.Shortcut")));
			this.mnuGameExit.ShowShortcut = ((bool)(resources.GetObject("mnuGameExit.ShowShortcut")));
			this.mnuGameExit.Text = resources.GetString("mnuGameExit.Text");
			this.mnuGameExit.Visible = ((bool)(resources.GetObject("mnuGameExit.Visible")));
			this.mnuGameExit.Click += new System.EventHandler(this.mnuGameExit_Click);
			// 
			// mnuQM
			// 
			this.mnuQM.Enabled = ((bool)(resources.GetObject("mnuQM.Enabled")));
			this.mnuQM.Index = 1;
			this.mnuQM.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.mnuQmHelp,
																				  this.mnuQmL1,
																				  this.mnuQmInfo});
			this.mnuQM.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuQM.Shortcut")));
			this.mnuQM.ShowShortcut = ((bool)(resources.GetObject("mnuQM.ShowShortcut")));
			this.mnuQM.Text = resources.GetString("mnuQM.Text");
			this.mnuQM.Visible = ((bool)(resources.GetObject("mnuQM.Visible")));
			// 
			// mnuQmHelp
			// 
			this.mnuQmHelp.Enabled = ((bool)(resources.GetObject("mnuQmHelp.Enabled")));
			this.mnuQmHelp.Index = 0;
			this.mnuQmHelp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuQmHelp.Shortcut")));
			this.mnuQmHelp.ShowShortcut = ((bool)(resources.GetObject("mnuQmHelp.ShowShortcut")));
			this.mnuQmHelp.Text = resources.GetString("mnuQmHelp.Text");
			this.mnuQmHelp.Visible = ((bool)(resources.GetObject("mnuQmHelp.Visible")));
			this.mnuQmHelp.Click += new System.EventHandler(this.mnuQmHelp_Click);
			// 
			// mnuQmL1
			// 
			this.mnuQmL1.Enabled = ((bool)(resources.GetObject("mnuQmL1.Enabled")));
			this.mnuQmL1.Index = 1;
			this.mnuQmL1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuQmL1.Shortcut")));
			this.mnuQmL1.ShowShortcut = ((bool)(resources.GetObject("mnuQmL1.ShowShortcut")));
			this.mnuQmL1.Text = resources.GetString("mnuQmL1.Text");
			this.mnuQmL1.Visible = ((bool)(resources.GetObject("mnuQmL1.Visible")));
			// 
			// mnuQmInfo
			// 
			this.mnuQmInfo.Enabled = ((bool)(resources.GetObject("mnuQmInfo.Enabled")));
			this.mnuQmInfo.Index = 2;
			this.mnuQmInfo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuQmInfo.Shortcut")));
			this.mnuQmInfo.ShowShortcut = ((bool)(resources.GetObject("mnuQmInfo.ShowShortcut")));
			this.mnuQmInfo.Text = resources.GetString("mnuQmInfo.Text");
			this.mnuQmInfo.Visible = ((bool)(resources.GetObject("mnuQmInfo.Visible")));
			this.mnuQmInfo.Click += new System.EventHandler(this.mnuQmInfo_Click);
			// 
			// lblResign
			// 
			this.lblResign.AccessibleDescription = ((string)(resources.GetObject("lblResign.AccessibleDescription")));
			this.lblResign.AccessibleName = ((string)(resources.GetObject("lblResign.AccessibleName")));
			this.lblResign.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblResign.Anchor")));
			this.lblResign.AutoSize = ((bool)(resources.GetObject("lblResign.AutoSize")));
			this.lblResign.BackColor = System.Drawing.Color.Red;
			this.lblResign.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblResign.Dock")));
			this.lblResign.Enabled = ((bool)(resources.GetObject("lblResign.Enabled")));
			this.lblResign.Font = ((System.Drawing.Font)(resources.GetObject("lblResign.Font")));
			this.lblResign.Image = ((System.Drawing.Image)(resources.GetObject("lblResign.Image")));
			this.lblResign.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblResign.ImageAlign")));
			this.lblResign.ImageIndex = ((int)(resources.GetObject("lblResign.ImageIndex")));
			this.lblResign.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblResign.ImeMode")));
			this.lblResign.Location = ((System.Drawing.Point)(resources.GetObject("lblResign.Location")));
			this.lblResign.Name = "lblResign";
			this.lblResign.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblResign.RightToLeft")));
			this.lblResign.Size = ((System.Drawing.Size)(resources.GetObject("lblResign.Size")));
			this.lblResign.TabIndex = ((int)(resources.GetObject("lblResign.TabIndex")));
			this.lblResign.Text = resources.GetString("lblResign.Text");
			this.lblResign.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblResign.TextAlign")));
			this.lblResign.Visible = ((bool)(resources.GetObject("lblResign.Visible")));
			// 
			// stbStatus
			// 
			this.stbStatus.AccessibleDescription = ((string)(resources.GetObject("stbStatus.AccessibleDescription")));
			this.stbStatus.AccessibleName = ((string)(resources.GetObject("stbStatus.AccessibleName")));
			this.stbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stbStatus.Anchor")));
			this.stbStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stbStatus.BackgroundImage")));
			this.stbStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("stbStatus.Dock")));
			this.stbStatus.Enabled = ((bool)(resources.GetObject("stbStatus.Enabled")));
			this.stbStatus.Font = ((System.Drawing.Font)(resources.GetObject("stbStatus.Font")));
			this.stbStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stbStatus.ImeMode")));
			this.stbStatus.Location = ((System.Drawing.Point)(resources.GetObject("stbStatus.Location")));
			this.stbStatus.Name = "stbStatus";
			this.stbStatus.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.stpGameNr,
																						 this.stpCardsLeft,
																						 this.stpMoveLeft,
																						 this.stpGameTime,
																						 this.stpLast});
			this.stbStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("stbStatus.RightToLeft")));
			this.stbStatus.ShowPanels = true;
			this.stbStatus.Size = ((System.Drawing.Size)(resources.GetObject("stbStatus.Size")));
			this.stbStatus.SizingGrip = false;
			this.stbStatus.TabIndex = ((int)(resources.GetObject("stbStatus.TabIndex")));
			this.stbStatus.Text = resources.GetString("stbStatus.Text");
			this.stbStatus.Visible = ((bool)(resources.GetObject("stbStatus.Visible")));
			// 
			// stpGameNr
			// 
			this.stpGameNr.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("stpGameNr.Alignment")));
			this.stpGameNr.Icon = ((System.Drawing.Icon)(resources.GetObject("stpGameNr.Icon")));
			this.stpGameNr.MinWidth = ((int)(resources.GetObject("stpGameNr.MinWidth")));
			this.stpGameNr.Text = resources.GetString("stpGameNr.Text");
			this.stpGameNr.ToolTipText = resources.GetString("stpGameNr.ToolTipText");
			this.stpGameNr.Width = ((int)(resources.GetObject("stpGameNr.Width")));
			// 
			// stpCardsLeft
			// 
			this.stpCardsLeft.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("stpCardsLeft.Alignment")));
			this.stpCardsLeft.Icon = ((System.Drawing.Icon)(resources.GetObject("stpCardsLeft.Icon")));
			this.stpCardsLeft.MinWidth = ((int)(resources.GetObject("stpCardsLeft.MinWidth")));
			this.stpCardsLeft.Text = resources.GetString("stpCardsLeft.Text");
			this.stpCardsLeft.ToolTipText = resources.GetString("stpCardsLeft.ToolTipText");
			this.stpCardsLeft.Width = ((int)(resources.GetObject("stpCardsLeft.Width")));
			// 
			// stpMoveLeft
			// 
			this.stpMoveLeft.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("stpMoveLeft.Alignment")));
			this.stpMoveLeft.Icon = ((System.Drawing.Icon)(resources.GetObject("stpMoveLeft.Icon")));
			this.stpMoveLeft.MinWidth = ((int)(resources.GetObject("stpMoveLeft.MinWidth")));
			this.stpMoveLeft.Text = resources.GetString("stpMoveLeft.Text");
			this.stpMoveLeft.ToolTipText = resources.GetString("stpMoveLeft.ToolTipText");
			this.stpMoveLeft.Width = ((int)(resources.GetObject("stpMoveLeft.Width")));
			// 
			// stpGameTime
			// 
			this.stpGameTime.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("stpGameTime.Alignment")));
			this.stpGameTime.Icon = ((System.Drawing.Icon)(resources.GetObject("stpGameTime.Icon")));
			this.stpGameTime.MinWidth = ((int)(resources.GetObject("stpGameTime.MinWidth")));
			this.stpGameTime.Text = resources.GetString("stpGameTime.Text");
			this.stpGameTime.ToolTipText = resources.GetString("stpGameTime.ToolTipText");
			this.stpGameTime.Width = ((int)(resources.GetObject("stpGameTime.Width")));
			// 
			// stpLast
			// 
			this.stpLast.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("stpLast.Alignment")));
			this.stpLast.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.stpLast.Icon = ((System.Drawing.Icon)(resources.GetObject("stpLast.Icon")));
			this.stpLast.MinWidth = ((int)(resources.GetObject("stpLast.MinWidth")));
			this.stpLast.Text = resources.GetString("stpLast.Text");
			this.stpLast.ToolTipText = resources.GetString("stpLast.ToolTipText");
			this.stpLast.Width = ((int)(resources.GetObject("stpLast.Width")));
			// 
			// timClock
			// 
			this.timClock.Enabled = true;
			this.timClock.Interval = 1000;
			this.timClock.Tick += new System.EventHandler(this.timClock_Tick);
			// 
			// frmMain
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.Green;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.stbStatus,
																		  this.lblResign,
																		  this.picSmallHead});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.mnuMain;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmMain";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Resize += new System.EventHandler(this.frmMain_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.Closed += new System.EventHandler(this.frmMain_Closed);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmMain_Paint);
			((System.ComponentModel.ISupportInitialize)(this.stpGameNr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stpCardsLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stpMoveLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stpGameTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stpLast)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new frmMain());
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			int newwidth;
			int newheight;

			// Deck has not been assigned yet, so the splash dialog receives null and the deck is
			// read back from it afterwards.
			frmSplash SplD = new frmSplash(Deck);
			SplD.ShowDialog();
			Deck = SplD.Deck;

			// set width of form so that all cards on table fit in 
			newwidth = Deck.CardSize.Width + 10 * Deck.CardSize.Width;
			// The client area is 11 card widths wide; adding the frame width (Width minus client
			// width) turns that into a window width. For cards 71 pixels wide, the client area is
			// 781.
			Width = newwidth + (Width - ClientRectangle.Width);

			// set height of form so that 2 rows of cards fit in
			newheight = (int)(Deck.CardSize.Height *2.25 + 
				Deck.CardCount / 8 * Deck.CardSize.Height *0.35 + Deck.CardSize.Height);
			// Integer division counts whole groups of 8 cards, and each group adds 0.35 card
			// heights. For 52 cards of height 96: 216 + 6*96*0.35 (201.6) + 96 = 513.6, truncated
			// to 513.
			Height = newheight + (Height - ClientRectangle.Height);

			// Table must exist before the handlers below are wired and before RandomGame runs;
			// Paint and Resize skip their work while it is null.
			Table = new Table(CreateGraphics(), Deck, new Bitmap(picSmallHead.Image), 4, 4, 8);
			Table.CardsMoved += new Table.GameEventHandler(Table_CardsMoved);
			Table.GameStatusChanged += new Table.GameEventHandler(Table_GameStatusChanged);
			Table.MoveStatusChanged += new Table.MoveEventHandler(Table_MoveStatusChanged);
			this.MouseMove += new MouseEventHandler(Table.MouseMove);
			this.MouseDown += new MouseEventHandler(Table.MouseDown);

			System.Reflection.Assembly myAssembly;
			myAssembly = System.Reflection.Assembly.GetAssembly(this.GetType());
			// Both cursors are embedded resources; Table_MoveStatusChanged switches between them.
			CurCard = new System.Windows.Forms.Cursor(myAssembly.GetManifestResourceStream("ReCell.Card.cur"));
			CurStack = new System.Windows.Forms.Cursor(myAssembly.GetManifestResourceStream("ReCell.Stack.cur"));

			GameOver = new frmGameOver();
			SelectGame = new frmSelectGame();
			Options = new frmOptions();
			Info = new frmInfo();

			// Runs last because the GameStatusChanged handler it triggers uses Table, GameOver and
			// the timer.
			RandomGame();
		}

		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (Table.GameInProgress)
			{
				// Answering No to the resign question cancels closing; with no game in progress
				// the window closes without asking.
				e.Cancel = !AbortGame();
			}
		}

		private void frmMain_Closed(object sender, System.EventArgs e)
		{
			GameOver.Close();
			SelectGame.Close();
		}

		private void frmMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (Table != null)
			{
				Graphics gra = e.Graphics;
				// Limits drawing to the area that needs repainting.
				gra.SetClip(e.ClipRectangle);
				Table.Draw(gra);
			}
		}

		private void frmMain_Resize(object sender, System.EventArgs e)
		{
			if (Table != null)
			{
				Table.DefaultGra = CreateGraphics();
			}
		}

		private void Table_CardsMoved(object sender,Table.GameEventArgs e)
		{
			SetPanelText(stpCardsLeft,":", e.CardsLeft.ToString());
			SetPanelText(stpMoveLeft,":", e.MovesLeft.ToString());
			mnuGameUndo.Enabled = Table.GameInProgress;
		}

		private void Table_GameStatusChanged(object sender,Table.GameEventArgs e)
		{
			mnuGameUndo.Enabled = Table.GameInProgress;
			if (e.NewGame)
			{
				// Keeps the title up to and including its last '#' and appends the game number, so
				// "ReCell #" becomes "ReCell # 42".
				Text = Text.Substring(0,Text.LastIndexOf("#")+1) + " " + Table.GameNr.ToString();
				SetPanelText(stpGameNr,"#", Table.GameNr.ToString());
				SetPanelText(stpCardsLeft,":", e.CardsLeft.ToString());
				SetPanelText(stpMoveLeft,":", e.MovesLeft.ToString());
				GameStartedAt = DateTime.Now;
				timClock.Enabled = true;
			}

			bool GameOverFrm = false;
			// No cards left counts as a win and is logged when enabled. Cards left with no move
			// left counts as a loss.
			if (e.CardsLeft == 0)
			{
				if (ExportLogFile)
				{
					Table.WriteLog();
				}
				GameOver.GameWon = true;
				GameOver.ShowDialog();
				GameOverFrm = true;
			}
			if (e.CardsLeft > 0 & e.MovesLeft == 0)
			{
				GameOver.GameWon = false;
				GameOver.ShowDialog();
				GameOverFrm = true;
			}
			if (GameOverFrm)
			{
				timClock.Enabled = false;
			}
			// The player's choice in the dialog is carried out by clicking the matching menu item
			// in code, so it goes through the same handler as a user click.
			if (GameOverFrm & GameOver.PlayAgain)
			{
				if (GameOver.SameGame)
				{
					mnuGameRestart.PerformClick();
				}
				else if (GameOver.SelectGame)
				{
					mnuGameSelect.PerformClick();
 				}
				else if (GameOver.RandomGame)
				{
					mnuGameNew.PerformClick();
				}
			}
		}

		private void Table_MoveStatusChanged(object sender,Table.MoveEventArgs e)
		{
			if (e.MovePossible)
			{
				if (e.Stack)
				{
					Cursor = CurStack;
				}
				else
				{
					Cursor = CurCard;
				}
			}
			else
			{
				Cursor = Cursors.Default;
			}
		}

		private void mnuGameNew_Click(object sender, System.EventArgs e)
		{
			// AbortGame is only asked while a game is running; answering No keeps the current
			// game.
			if (Table.GameInProgress && !(AbortGame()))
			{
				return;
			}
			RandomGame();
		}

		private void mnuGameSelect_Click(object sender, System.EventArgs e)
		{
			if (Table.GameInProgress && !(AbortGame()))
			{
				return;
			}
			SelectGame.ShowDialog();
			Table.NewGame(SelectGame.GameNr);
		}

		private void mnuGameRestart_Click(object sender, System.EventArgs e)
		{
			if (Table.GameInProgress && !(AbortGame()))
			{
				return;
			}
			Table.NewGame(Table.GameNr);
		}

		private void mnuGameUndo_Click(object sender, System.EventArgs e)
		{
			Table.Undo();
		}
	
		private void mnuGameOptions_Click(object sender, System.EventArgs e)
		{
			// The dialog starts from the current settings, and its values are copied back after it
			// closes.
			Options.MoveFromFinal = Table.MoveFromFinalPosition;
			Options.ExportLog = ExportLogFile;
			Options.ShowDialog();
			Table.MoveFromFinalPosition = Options.MoveFromFinal;
			ExportLogFile = Options.ExportLog;
		}
	
		private void mnuGameExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void mnuQmHelp_Click(object sender, System.EventArgs e)
		{
			Help.ShowHelp(this, Application.StartupPath + @"\ReCell.chm");
		}
	
		private void mnuQmInfo_Click(object sender, System.EventArgs e)
		{
			Info.ShowDialog();
		}

		private void timClock_Tick(object sender, System.EventArgs e)
		{
			// The first 8 characters of the elapsed TimeSpan are shown, such as "00:01:05" from
			// "00:01:05.1234567".
			SetPanelText(stpGameTime,":", (DateTime.Now - GameStartedAt).ToString().Substring(0,8));
		}

		private void SetPanelText(StatusBarPanel stbPanel, string Separator, string NewValue)
		{
			// Keeps the panel text up to and including the separator and replaces the rest. For
			// example, "Cards: 40" with ":" and "39" becomes "Cards: 39".
			stbPanel.Text = stbPanel.Text.Substring(0,stbPanel.Text.IndexOf(Separator) + 1) + " " + NewValue; 
		}

		private void RandomGame()
		{
			// A new time-seeded Random is created on each call.
			System.Random rnd = new Random();
			// Game numbers are drawn from 1 through 1000000 inclusive.
			Table.NewGame(rnd.Next(1, 1000001));
		}

		private bool AbortGame()
		{
			// The caption is the window title up to its first space. Button2 is the default, so
			// pressing Enter answers No; only Yes returns true.
			if (MessageBox.Show(lblResign.Text,Text.Substring(0,Text.IndexOf(" ")),MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)  == DialogResult.Yes)
			{
				return(true);
			}
			return(false);
		}
	}
}
