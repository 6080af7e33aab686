/*
 * Shows a splash image while a Deck is built, drawing a progress bar as each card is created, then
 * closes itself. A timer drives it. The first tick, 10 ms after creation, switches to one-second
 * ticks and builds the deck synchronously. Later ticks count seconds and close the form once the
 * build has finished and enough ticks have passed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ReCell
{
	/// <summary>
	/// Summary description for frmSplash.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picStatus;
		private System.Windows.Forms.Timer timCloseSelf;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This field is public so the caller can take the deck after the splash closes, and
		/// CreateCards replaces whatever the constructor stored here.
		/// </summary>
		public Deck Deck;
		private int DisplaySecondsCount = 0;
		/// <summary>
		/// Closing needs DisplaySecondsCount to be at least DisplaySecondsMin + 1, because the
		/// first tick is the build tick. With a value of 1, the form closes on the second tick,
		/// about one second after the build.
		/// </summary>
		private int DisplaySecondsMin = 1;
		private bool FLAG_MayCloseNow = false;

		public frmSplash(Deck Deck)
		{
			this.InitializeComponent();
			this.Deck = Deck;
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSplash));
			this.picStatus = new System.Windows.Forms.PictureBox();
			this.timCloseSelf = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			//
			// picStatus
			//
			this.picStatus.BackColor = System.Drawing.Color.White;
			this.picStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.picStatus.Location = new System.Drawing.Point(310, 296);
			this.picStatus.Name = "picStatus";
			this.picStatus.Size = new System.Drawing.Size(158, 8);
			this.picStatus.TabIndex = 2;
			this.picStatus.TabStop = false;
			//
			// timCloseSelf
			//
			this.timCloseSelf.Enabled = true;
			this.timCloseSelf.Interval = 10;
			this.timCloseSelf.Tick += new System.EventHandler(this.timCloseSelf_Tick);
			//
			// frmSplash
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(479, 319);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.picStatus});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}
		#endregion

		private void CreateCards()
		{
			// The splash paints first, so that its paint does not wipe the bar drawn during the build.
			Application.DoEvents();
			System.Reflection.Assembly AssemblyInstance = System.Reflection.Assembly.GetAssembly(this.GetType());
			Bitmap CardImage = new Bitmap(AssemblyInstance.GetManifestResourceStream("ReCell.Card.bmp"));
			Bitmap CardsImage = new Bitmap(AssemblyInstance.GetManifestResourceStream("ReCell.Cards.bmp"));
			this.Deck = new Deck(CardsImage, CardImage);
			// The handler is subscribed before CreateCards so that the bar advances for every card
			// built.
			this.Deck.CardCreated +=new Deck.DefaultEventHandler(Deck_CardCreated);
			this.Deck.CreateCards();
			this.FLAG_MayCloseNow = true;
		}

		private void timCloseSelf_Tick(object sender, System.EventArgs e)
		{
			if (this.DisplaySecondsCount == 0)
				this.timCloseSelf.Interval = 1000;
			this.DisplaySecondsCount++;
			if (this.DisplaySecondsCount == 1)
				this.CreateCards();
			if ((this.DisplaySecondsCount >= this.DisplaySecondsMin + 1) & (this.FLAG_MayCloseNow))
				this.Close();
		}

		private void Deck_CardCreated(object sender, Deck.DeckEventArgs e)
		{
			// The integer division happens first. With a client width of 156 and a CardCount of
			// 52, each card adds 3 pixels, so card 10 fills 30.
			int DrawWidth = this.picStatus.ClientSize.Width / this.Deck.CardCount * e.CardCount;
			int DrawHeight = this.picStatus.ClientSize.Height;
			Graphics g = this.picStatus.CreateGraphics();
			SolidBrush Brush = new SolidBrush(Color.FromArgb(220,220,0));
			g.FillRectangle(Brush, 0, 0, DrawWidth, DrawHeight);
			// The bar is painted straight onto the control and is not kept, so a later repaint of
			// picStatus clears it.
			g.DrawLine(Pens.Black, DrawWidth, 0, DrawWidth, DrawHeight);
			Brush.Dispose();
			g.Dispose();
		}
	}
}
