using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ReCell
{
  /// <summary>
  /// Cards holds one row per card index 0 to 51 and three columns matching CardTyp: face up,
  /// inverted and inverted on green.
  /// </summary>
  public class Deck
  {
    private Image OneCardImg, CardsImg;
    public readonly Bitmap[,] Cards;
    public readonly Size CardSize;
    public event DefaultEventHandler CardCreated;
    private Size CardValueSize;
    private Point CardValueSourceLoc;
    private Point CardValueSourceInkrement;
    private Point CardValueLocUpperLeft;
    private Point CardValueLocLowerRight;
    private Size CardSymSmallSize;
    private Point CardSymSmallSourceLoc;
    private Point CardSymSmallSourceInkrement;
    private Point CardSymSmallLocUpperLeft;
    private Point CardSymSmallLocLowerRight;
    private Size CardSymLargeSize;
    private Point CardSymLargeSourceLoc;
    private Point CardSymLargeSourceInkrement;
    private Point[] CardSymLargeLoc;
    private Size CardImgSize;
    private Point CardImgSourceLoc;
    private Point CardImgSourceInkrement;
    private Point CardImgLocUpper;
    private Point CardImgLocLower;

    /// <summary>
    /// CardsImg is the sheet of card parts: row 0 the 13 values, then the small and the large
    /// symbol of each suit side by side, then the upper halves of Jack, Queen and King, one row per
    /// suit. OneCardImg is the blank card that every card starts from.
    /// </summary>
    public Deck(Image CardsImg, Image OneCardImg)
    {
      this.CardsImg = CardsImg;
      this.OneCardImg = OneCardImg;
      CardSize = OneCardImg.Size;
      Cards = new Bitmap[52, 3];
      int W = CardSize.Width, H = CardSize.Height;

      CardValueSize = new Size(9, 10);
      CardValueSourceLoc = new Point(0, 0);
      CardValueSourceInkrement = new Point(10, 0);
      CardValueLocUpperLeft = new Point(3, 3);
      CardValueLocLowerRight = new Point(W - 4 - CardValueSize.Width, H - 4 - CardValueSize.Height);

      CardSymSmallSize = new Size(9, 9);
      CardSymSmallSourceLoc = new Point(0, 12);
      CardSymSmallSourceInkrement = new Point(10, 0);
      CardSymSmallLocUpperLeft = new Point(3, 15);
      CardSymSmallLocLowerRight = new Point(W - 4 - CardSymSmallSize.Width, H - 16 - CardSymSmallSize.Height);

      CardSymLargeSize = new Size(15, 15);
      CardSymLargeSourceLoc = new Point(0, 24);
      CardSymLargeSourceInkrement = new Point(16, 0);
      // Three columns (left, centre, right) and the rows top, upper middle, middle, lower middle
      // and bottom; slot 2 is the centre of the card.
      int L = W / 2 - 22, C = (W - CardSymLargeSize.Width) / 2, R = W - L - CardSymLargeSize.Width - 1;
      int Top = 8, Bottom = H - 9 - CardSymLargeSize.Height, Mid = (Top + Bottom) / 2;
      int Third = (Bottom - Top) / 3, Quarter = (Bottom - Top) / 4;
      CardSymLargeLoc = new Point[] {
        new Point(C, Top), new Point(C, Bottom), new Point(C, Mid),
        new Point(L, Top), new Point(R, Top), new Point(L, Bottom), new Point(R, Bottom),
        new Point(L, Mid), new Point(R, Mid), new Point(C, Top + Quarter), new Point(C, Bottom - Quarter),
        new Point(L, Top + Third), new Point(R, Top + Third), new Point(L, Bottom - Third), new Point(R, Bottom - Third),
        new Point(C, Top + Third / 2), new Point(C, Bottom - Third / 2)};

      CardImgSize = new Size(41, 37);
      CardImgSourceLoc = new Point(0, 40);
      CardImgSourceInkrement = new Point(42, 38);
      CardImgLocUpper = new Point((W - CardImgSize.Width) / 2, H / 2 - CardImgSize.Height);
      CardImgLocLower = new Point(CardImgLocUpper.X, CardImgLocUpper.Y + CardImgSize.Height);
    }

    /// <summary>
    /// Returns a Width by Height copy of Bmp in which the colour of pixel X, Y is transparent.
    /// </summary>
    public static Bitmap SetTransparent(Bitmap Bmp, int Width, int Height, int X, int Y)
    {
      Bitmap MyBmp = new Bitmap(Bmp, Width, Height);
      MyBmp.MakeTransparent(MyBmp.GetPixel(X, Y));
      return MyBmp;
    }

    public void CreateCards()
    {
      Graphics TargetGra;
      Bitmap MyCard;
      int MyCardValue;
      Rectangle SourceRect;
      Image SourceImg;
      int CardNo;

      SourceImg = CardsImg;
      for (CardNo = 0; CardNo <= 51; CardNo++) {
	    //Create base card with correct number, no symbol and correct color;
	    //This card is presented face up.
	    MyCard = new Bitmap(OneCardImg);
	    TargetGra = Graphics.FromImage(MyCard);
	    MyCardValue = CardValue(CardNo);
	    int MySuit = CardSuit(CardNo);
	    bool MyBlack = CardBlack(CardNo);
	    //Card value, first copy then rotate
	    Point sourceloc = new Point(CardValueSourceLoc.X + MyCardValue * CardValueSourceInkrement.X, CardValueSourceLoc.Y + MyCardValue * CardValueSourceInkrement.Y);
	    SourceRect = new Rectangle(sourceloc, CardValueSize);
        CopyRectangle(SourceImg, TargetGra, SourceRect, CardValueLocUpperLeft, !MyBlack, false);
        CopyRectangle(SourceImg, TargetGra, SourceRect, CardValueLocLowerRight, !MyBlack, true);
	    //Small card symbol, first copy then rotate
	    sourceloc = new Point(CardSymSmallSourceLoc.X + MySuit * CardSymSmallSourceInkrement.X, CardSymSmallSourceLoc.Y + MySuit * CardSymSmallSourceInkrement.Y);
	    SourceRect = new Rectangle(sourceloc, CardSymSmallSize);
	    CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymSmallLocUpperLeft, false, false);
	    CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymSmallLocLowerRight, false, true);
	    //The center image of the card, different for A or number, for Jack, Queen und King
	    if (MyCardValue < 10) {
		//For an A or a number define a rectangle containing a large symbol
		sourceloc = new Point(CardSymLargeSourceLoc.X + MySuit * CardSymLargeSourceInkrement.X, CardSymLargeSourceLoc.Y + MySuit * CardSymLargeSourceInkrement.Y);
		SourceRect = new Rectangle(sourceloc, CardSymLargeSize);
	    }
	    else {
		//For Jacks, Queens and Kings define a rectangle containing a large colored image of the type of the card (Jack, Queen or King)
		sourceloc = new Point(CardImgSourceLoc.X + (MyCardValue - 10) * CardImgSourceInkrement.X, CardImgSourceLoc.Y + MySuit * CardImgSourceInkrement.Y);
		SourceRect = new Rectangle(sourceloc, CardImgSize);
	    }
	    // Each count draws to fixed slots in CardSymLargeLoc, and rotated slots belong to the
	    // lower half of the card; slots 0 and 1 are used only by the two and three, and slot 2 is
	    // the centre.
	    switch (MyCardValue) {
		case 0:
		  //Card is an A, copy to a fixed location from corresponding rectangle
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[2], false, false);
		  break;
		case 1:
		  //Card is a 2, copy to two fixed locations from corresponding rectangle, one is rotated
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[0], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[1], false, true);
		  break;
		case 2:
		  //Card is a 3, copy to three fixed locations from corresponding rectangle, one is rotated
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[0], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[1], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[2], false, false);
		  break;
		case 3:
		  //Card is a 4, copy to four fixed locations from corresponding rectangle, two are rotated
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[3], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[4], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[5], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[6], false, true);
		  break;
		case 4:
		  //Card is a 5, copy to five fixed locations from corresponding rectangle, two are rotated
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[2], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[3], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[4], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[5], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[6], false, true);
		  break;
		case 5:
		  //Card is a 6, copy to six fixed locations from corresponding rectangle, two are rotated
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[3], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[4], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[5], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[6], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[7], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[8], false, false);
		  break;
		case 6:
		  //Card is a 7, copy to seven fixed locations from corresponding rectangle, two are rotated
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[3], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[4], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[5], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[6], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[7], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[8], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[9], false, false);
		  break;
		case 7:
		  //Card is a 8, copy to eight fixed locations from corresponding rectangle, three are rotated
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[3], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[4], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[5], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[6], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[7], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[8], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[9], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[10], false, true);
		  break;
		case 8:
		  //Card is a 9, copy to nine fixed locations from corresponding rectangle, four are rotated
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[2], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[3], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[4], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[5], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[6], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[11], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[12], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[13], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[14], false, true);
		  break;
		case 9:
		  //Card is a 10, copy to ten fixed locations from corresponding rectangle, five are rotated
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[3], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[4], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[5], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[6], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[11], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[12], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[13], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[14], false, true);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[15], false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardSymLargeLoc[16], false, true);
		  break;
		case 10: case 11: case 12:
		  //For Jacks, Queens und Kings copy corresponding upper and lower halves and draw a box around
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardImgLocUpper, false, false);
		  CopyRectangle(SourceImg, TargetGra, SourceRect, CardImgLocLower, false, true);
		  // The frame encloses both halves with one pixel of margin, so CardImgLocLower is
		  // expected to sit directly below the upper half.
		  TargetGra.DrawRectangle(Pens.Black, CardImgLocUpper.X - 1, CardImgLocUpper.Y - 1, CardImgSize.Width + 2, 2 * CardImgSize.Height + 2);
		  break;
            }
	    TargetGra.Dispose();

	    //Here we have a card presented face up; re-organize memory and replace background to be able to handle transparency
        Bitmap CardNoUp = new Bitmap(MyCard);
        // The top-left pixel is taken as the background colour, so every pixel of that exact
        // colour becomes transparent, including any inside the card art that happen to match it.
        CardNoUp.MakeTransparent(CardNoUp.GetPixel(0, 0));
        Cards[CardNo, 0] = CardNoUp;

	    //Second image is colors inverted
	    InvertColors(MyCard);
	    //Re-organize memory and replace background to be able to handle transparency
	    MyCard.MakeTransparent(MyCard.GetPixel(0, 0));
        Cards[CardNo, 1] = new Bitmap(MyCard);
	    //Third image is colors inverted background converted from white to dark green
	    ReplaceColor(MyCard, Color.Black, Color.FromArgb(0, 128, 0));
        Cards[CardNo, 2] = new Bitmap(MyCard);
        MyCard.Dispose();

	    //Call handler if registered
	    if (CardCreated != null) {
            // CardNo + 1 is passed so listeners get the number of cards finished so far, from 1 to
            // 52, for example 52 after the last card.
            CardCreated(this, new DeckEventArgs(CardNo + 1));
        }
    }
}

    private void CopyRectangle(Image SourceImg, Graphics TargetGra, Rectangle SourceRect, Point TargetLoc, bool BlackToRed, bool Rotate)
    {
      Bitmap MyRect;
      Graphics MyGra;

      //Width or height of SourceRect sometimes need to be increased by one, do some grid lines disappear due to lack of exactness of calculations?
      MyRect = new Bitmap(SourceRect.Width + 1, SourceRect.Height + 1);
      MyGra = Graphics.FromImage(MyRect);
      // Drawing the whole sheet shifted by the negative source position places exactly the wanted
      // region at the origin of the small bitmap; everything outside it is clipped.
      MyGra.DrawImageUnscaled(SourceImg, -SourceRect.X, -SourceRect.Y);
      if (BlackToRed)
        ReplaceColor(MyRect, Color.Black, Color.Red);
      if (Rotate)
        MyRect.RotateFlip(RotateFlipType.Rotate180FlipNone);

      MyGra.Dispose();
      // DrawImageUnscaled places the piece at its pixel size, so the sheet and OneCardImg must
      // share the same resolution for the layout points to line up.
      TargetGra.DrawImageUnscaled(MyRect, TargetLoc);
      MyRect.Dispose();
    }

    /// <summary>
    /// Abstract function to replace colors in a Bitmap
    /// </summary>
    /// <param name="Bmp">Bitmap image in which colors are to be replaced</param>
    /// <param name="OldColor">Original color that needs to be replaced</param>
    /// <param name="NewColor">New color that replaces old color</param>
    private void ReplaceColor(Bitmap Bmp, Color OldColor, Color NewColor)
    {
      ImageAttributes MyImgAttr;
      ColorMap MyColMap;
      ColorMap[] MyColMapArr;
      Graphics MyGra;

      //Create an ImageAttributes object and set a ColorMap array containing colors to convert
      MyImgAttr = new ImageAttributes();
      MyColMap = new ColorMap();
      MyColMap.OldColor = OldColor;
      MyColMap.NewColor = NewColor;
      MyColMapArr = new ColorMap[] {MyColMap};
      MyImgAttr.SetRemapTable(MyColMapArr, ColorAdjustType.Bitmap);

      MyGra = Graphics.FromImage(Bmp);
      //To overlay the old Bitmap with the new one with modified colors
      //We draw a rectangle of width and height exactly that of Bitmap with attributes set to our ColorMap
      MyGra.DrawImage(Bmp, new Rectangle(0, 0, Bmp.Width, Bmp.Height), 0, 0, Bmp.Width, Bmp.Height, GraphicsUnit.Pixel, MyImgAttr);
      MyGra.Dispose();
      MyImgAttr.Dispose();
    }
 
    private void InvertColors(Bitmap Bmp)
    {
      int Pos, Span;
      Color MyColor;
      int InvR, InvG, InvB;

      // GetPixel and SetPixel run once per pixel, so the cost grows with card area and is paid for
      // each of the 52 cards.
      for (Pos = 0; Pos < Bmp.Width; Pos++)
        for (Span = 0; Span < Bmp.Height; Span++) {
	  MyColor = Bmp.GetPixel(Pos, Span);
	  InvR = 255 - MyColor.R;
	  InvG = 255 - MyColor.G;
	  InvB = 255 - MyColor.B;
	  // The alpha channel is dropped, so every pixel comes out fully opaque, including those made
	  // transparent earlier; the caller calls MakeTransparent again afterwards for this reason.
	  MyColor = Color.FromArgb(InvR, InvG, InvB);
	  Bmp.SetPixel(Pos, Span, MyColor);
        }

    }

    public int CardCount
    {
      get { return Cards.GetLength(0); }
    }

    public static bool CardValid(int CardIndex)
    {
      // The non-short-circuit & is harmless here because both sides are plain comparisons.
      return (CardIndex >= 0 & CardIndex <= 51);
    }

    public static int CardValue(int CardIndex)
    {
      if (!CardValid(CardIndex))
        throw new System.ArgumentOutOfRangeException();
      // Cards are ordered by value first: indexes 0 to 3 are aces, 4 to 7 twos, up to 48 to 51
      // kings. For example, index 41 gives value 10, the jack.
      return CardIndex / 4;
    }

    public static int CardSuit(int CardIndex)
    {
      if (!CardValid(CardIndex))
        throw new System.ArgumentOutOfRangeException();
      // The suit is the index modulo 4, so 41 gives suit 1; this number also selects the symbol
      // offset in the sprite sheet.
      return CardIndex % 4;
    }

    public static bool CardBlack(int CardIndex)
    {
      int MySuit;

      if (!CardValid(CardIndex))
        throw new System.ArgumentOutOfRangeException();
      MySuit = CardSuit(CardIndex);
      // Suits 0 and 3 count as black, 1 and 2 as red; the card value is drawn in red for the red
      // suits.
      return (MySuit == 0 | MySuit == 3);
    }

    public enum CardTyp
    {
        CardTypDefault = 0, CardTypInvers = 1, CardTypBackground = 2
    }

    public class DeckEventArgs : System.EventArgs
    {
        public readonly int CardCount;
        public DeckEventArgs(int CardCount)
        {
            this.CardCount = CardCount;
        }
    }

    public delegate void DefaultEventHandler(object Deck, DeckEventArgs e);
  }
}
//namespace
