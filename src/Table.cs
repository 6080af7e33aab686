namespace ReCell
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class Table
    {
        public Graphics DefaultGra;
        Graphics ActiveGra;

        // MAIN SETUP
        // Number of FreeCells
        readonly int FreeCellCount = 4;
        // Number of Stacks
        readonly int StackCount = 4;
        // Number of Columns
        readonly int ColumnCount = 8;
        // First column printed (Column number)
        readonly int FirstColumn = 0;
        // Last column printed (Column number)
        readonly int LastColumn = 7;
        // First FreeCell (Column number)
        readonly int FirstFreeCell = 8;
        // Last FreeCell (Column number)
        readonly int LastFreeCell = 11;
        // First Stack (Column number)
        readonly int FirstStack = 12;
        // Last Stack (Column number)
        readonly int LastStack = 15;
        // Deck object
        public readonly Deck Deck;

        // SmallHeadBmp
        Bitmap SmallHeadBmp = ReCell.Deck.SetTransparent(new Bitmap(typeof(Table), "SmallHead.bmp"), 17, 17, 0, 0);
        // holds the integer values of a randomly aranged deck
        int[,] Game;
        // holds the same values as solution
        int[,] Solution;
        // holds the next move, struct Move
        Move NextMove;
        // last game loaded last
        int lcGameNr;
        // holds all moves made
        ArrayList Log;

        // Variable to indicate whether stack should be incrementet correctly of from FinalPosition. 120% compatibility
        public bool MoveFromFinalPosition = true;

        // import a shuffler to continu running a badly randomized game
        [System.Runtime.InteropServices.DllImport("ReCeRand.dll", EntryPoint = "Shuffle")]
        public static extern int ShuffleCards(int GameNr, ref int pTargetArray);

        private struct Move
        {
            public int From;
            public int To;
            public int Offset;

            public Move(int From, int To, int Offset)
            {
                this.From = From;
                this.To = To;
                this.Offset = Offset;
            }

            public void Clear()
            {
                // Both -1 values mark that no card is selected. Step1 then waits for a pick, and
                // Step2 means a card is picked and a target is awaited.
                this.From = -1;
                this.To = -1;
                this.Offset = 0;
            }

            public bool Step1 { get { return (From == -1 & To == -1); } }
            public bool Step2 { get { return (From != -1 & To == -1); } }

            public string FormatToLog()
            {
                // The format is two digits each for From, To and Offset, joined by '_'. FromLog
                // reads the same positions 0, 3 and 6.
                return From.ToString("00") + "_" + To.ToString("00") + "_" + Offset.ToString("00");
            }
            public Move FromLog(string MoveText)
            {
                int f,t,o;
                // The text must have at least 8 characters in that layout, or Substring or Convert
                // throws.
                f = Convert.ToInt32(MoveText.Substring(0, 2));
                t = Convert.ToInt32(MoveText.Substring(3, 2));
                o = Convert.ToInt32(MoveText.Substring(6, 2));
                return new Move(f, t, o);
            }
        }

        public Table(Graphics Gra, Deck Deck, Bitmap SmallHead, int FreeCellCount, int StackCount, int ColumnCount)
        {
            this.DefaultGra = Gra;
            this.ActiveGra = Gra;
            this.Deck = Deck;
            this.SmallHeadBmp = ReCell.Deck.SetTransparent(SmallHead, 17, 17, 0, 0);
            this.FreeCellCount = FreeCellCount;
            this.StackCount = StackCount;
            this.ColumnCount = ColumnCount;
            // Line 0 stays unused; one line past LineCount keeps the -1 that ends LastLine's scan.
            this.Game = new int[this.LastStack + 1, this.LineCount + 2];
            // Solution is one line behind Game, so a column of LineCount cards reads up to line LineCount.
            this.Solution = new int[ColumnCount, this.LineCount + 1];
            this.NextMove.Clear();
            this.Log = new ArrayList();
        }

        #region Events

        public event GameEventHandler CardsMoved;
        public event GameEventHandler GameStatusChanged;
        public event MoveEventHandler MoveStatusChanged;

        public delegate void GameEventHandler(object Table, GameEventArgs e);
        public delegate void MoveEventHandler(object Table, MoveEventArgs e);

        public class GameEventArgs : EventArgs
        {
            public readonly int GameNr;
            public readonly int CardsLeft;
            public readonly int MovesLeft;
            public readonly bool NewGame;

            public GameEventArgs(int GameNr, int CardsLeft, int MovesLeft)
            {
                this.GameNr = GameNr;
                this.CardsLeft = CardsLeft;
                this.MovesLeft = MovesLeft;
            }

            public GameEventArgs(int GameNr, int CardsLeft, int MovesLeft, bool NewGame)
            {
                this.GameNr = GameNr;
                this.CardsLeft = CardsLeft;
                this.MovesLeft = MovesLeft;
                this.NewGame = NewGame;
            }
        }

        public class MoveEventArgs : EventArgs
        {
            public readonly bool MovePossible;
            public readonly bool Stack;

            public MoveEventArgs(bool MovePossible, bool Stack)
            {
                this.MovePossible = MovePossible;
                this.Stack = Stack;
            }
        }

        #endregion

        #region Funktionen

        // current game

        // number of current game
        public int GameNr
        {
            get { return lcGameNr; }
        }

        // number of lines to print
        private int LineCount
        {
            get { return 19; }
        }

        // indicates whether column is a column that holds cards to sort (1-8)
        private bool IsSortingColumn(int Column)
        {
            return Column >= this.FirstColumn & Column <= this.LastColumn;
        }
        // indicates whether column is a FreeCell (9-12)
        private bool IsFreeCell(int Column)
        {
            return Column >= this.FirstFreeCell & Column <= this.LastFreeCell;
        }
        // indicates whether column is a Stack (13-16)
        private bool IsStack(int Column)
        {
            return Column >= this.FirstStack & Column <= this.LastStack;
        }
        // indicates whether column is a playable column
        private bool IsPlayableColumn(int Column)
        {
            return this.IsSortingColumn(Column) | this.IsFreeCell(Column) | this.IsStack(Column);
        }

        // location of cards

        // index of column's last line
        private int LastLine(int Column)
        {
            // jump to top of stack
            int Line;
            // Line 0 is never used for a card. The scan starts at line 1 and stops at the first
            // -1, so an empty column gives LastLine 0.
            for (Line = Game.GetLowerBound(1) + 1; Game[Column, Line] > -1; Line++) ;

            // return last line
            return Line - 1;
        }
        // index of column's last card
        private int LastCard(int Column)
        {
            return Game[Column, LastLine(Column)];
        }
        // index of column's last + Offset card
        private int LastCard(int Column, int LineOffset)
        {
            // LineOffset counts down from the top card. Offset 0 is the top card and offset 1 is
            // the card beneath it.
            return Game[Column, LastLine(Column) - LineOffset];
        }

        // column condition

        // indicates whether column has all cards sorted correctly
        private bool ColumnReady(int Column)
        {
            if (!this.IsSortingColumn(Column))
            {
                throw new ArgumentException();
            }

            // checking from top to bottom
            for (int Line = this.LastLine(Column); Line >= Game.GetLowerBound(1) + 1; Line--)
            {
                //  if anyone was left out, false
                if (Game[Column, Line] != Solution[Column, Line - 1])
                {
                    return false;
                }
            }

            // else true
            return true;
        }
        // gibt Anzahl der Karten, die bereits korrekt abgelegt sind zurück
        private int CardsReady()
        {
            int Ready = 0;

            for (int Column = this.FirstColumn; Column <= this.LastColumn; Column++)
            {
                // This counts every card in the sorting columns that matches its solution
                // position, even when a wrong card lies underneath it.
                for (int Line = 1; Line <= LastLine(Column); Line++)
                {
                    if (Game[Column, Line] == Solution[Column, Line - 1])
                    {
                        Ready++;
                    }
                }
            }
            return Ready;
        }
        // Anzahl der Karten, die auf Stacks liegen
        private int CardsOnStack
        {
            get
            {
                int Ready = 0;

                for (int Column = FirstStack; Column <= this.LastStack; Column++)
                {
                    for (int Line = 1; Line <= LastLine(Column); Line++)
                    {
                        if (Game[Column, Line] > -1)
                        {
                            Ready++;
                        }
                    }
                }

                return Ready;
            }
        }
        // Anzahl der Karten, die noch sortiert werden müssen
        public int CardsLeft
        {
            get
            {
                // CardsLeft reaches 0 only when every card sits at its solution place. Cards on
                // the Stacks are never counted as ready.
                return Deck.CardCount - this.CardsReady();
            }
        }
        // gibt an, ob ein Spiel noch am Laufen ist
        public bool GameInProgress
        {
            get
            {
                // The game counts as in progress only after one move has been made, while cards
                // are still unsorted and moves remain.
                return (this.Log.Count > 0 & this.CardsLeft > 0 & this.MovesLeft > 0);
            }
        }

        // Gibt Anzahl bereits korrekt abgelegter Karten auf einem Columnstapel zurück
        private int SortedCount(int Column)
        {
            int Length = 0;

            // nur für korrekte Spalten
            if (!IsSortingColumn(Column))
            {
                return 0;
            }

            // jump to top of stack
            // loop until cards don´t fit
            while (Length < LastLine(Column) - 1 && CardOnCardValid(LastCard(Column, Length), LastCard(Column, Length + 1)))
            {
                Length++;
            }

            return Length;
        }
        // Ermittelt, wie viel Karten bewegt werden dürfen
        private int MovableStackLength(int Column)
        {
            int Result = 0;
            int FreeFreeCell = FreeFreeCellCount();
            // The target column is excluded because it fills up and cannot serve as temporary
            // space for this move.
            int FreeColumn = FreeColumnCount(Column);

            // calculate result
            if (FreeFreeCell == 0)
            {
                // With no empty FreeCell, the empty columns add up as a triangle. Example: 2 free
                // columns give 1 + 2 = 3, plus 1 below makes 4 cards.
                for (int i = 1; i <= FreeColumn; i++)
                {
                    Result += i;
                }
            }
            else
            {
                // With at least one empty FreeCell, each empty column multiplies the FreeCell
                // capacity. Example: 2 free cells and 1 free column give 2 + 3 * 1 = 5, plus 1
                // below makes 6 cards.
                Result = FreeFreeCell + (FreeFreeCell + 1) * FreeColumn;
            }

            // The extra 1 is the card that moves directly, so the result is always at least 1 even
            // when nothing is free.
            return Result + 1;
        }
        // gibt Anzahl der freien Columns zurück
        private int FreeColumnCount(int Exclude)
        {
            int Free = 0;
            for (int Counter = this.FirstColumn; Counter <= this.LastColumn; Counter++)
            {
                // The Exclude column does not count even when it is empty.
                if (LastLine(Counter) == 0 & Counter != Exclude)
                {
                    Free++;
                }
            }
            return Free;
        }
        // gibt Anzahl der freien FreeCells zurück
        private int FreeFreeCellCount()
        {
            int Free = 0;
            for (int Counter = this.FirstFreeCell; Counter <= this.LastFreeCell; Counter++)
            {
                if (this.LastLine(Counter) == 0)
                {
                    Free++;
                }
            }
            return Free;
        }

        #endregion

        #region MouseEvents

        // Nested Table Function for mouse control
        public void MouseMove(Object sender, MouseEventArgs e)
        {
            // think it´s better than DisplayColumn(e.X, e.Y)
            int Line = -1;
            int Column = DisplayColumn(e.X, e.Y, ref Line);

            if (this.IsFreeCell(Column))
            {
                DrawSmallHead(true);
            }
            if (this.IsStack(Column))
            {
                DrawSmallHead(false);
            }

            // setting up a move to test whether move is possible
            bool Cont = false;
            // test for move
            if (NextMove.Step2 & IsPlayableColumn(Column))
            {
                Move TestMove = new Move(NextMove.From, Column, NextMove.Offset);

                if (MovePossibleMultiple(TestMove))
                {
                    MoveStatusChanged(this, new MoveEventArgs(true, true));
                    Cont = true;
                }
                // Both checks can succeed. The single-move event then follows the run event, and
                // the handler sees the last one.
                if (NextMove.Offset == 0 && MovePossibleSingle(TestMove))
                {
                    MoveStatusChanged(this, new MoveEventArgs(true, false));
                    Cont = true;
                }
            }

            // if move not possible, return false
            if (!Cont)
            {
                MoveStatusChanged(this, new MoveEventArgs(false, false));
            }
        }

        public void MouseDown(Object sender, MouseEventArgs e)
        {
            // if the left button is pressed
            if (e.Button == MouseButtons.Left)
            {
                int Line = -1;
                int Column = DisplayColumn(e.X, e.Y, ref Line);

                if (!IsPlayableColumn(Column))
                {
                    return;
                }

                // mouse double click and no free cell pressed -> try to move to freecell
                if (e.Clicks > 1 & !IsFreeCell(Column))
                {
                    // The target 0 is only a placeholder. It is overwritten in the loop with each
                    // FreeCell in turn, and the first one that accepts the card wins.
                    Move MoveFreeCell = new Move(Column, 0, 0);

                    for (Int32 FreeCellCounter = this.FirstFreeCell; FreeCellCounter <= this.LastFreeCell; FreeCellCounter++)
                    {
                        MoveFreeCell.To = FreeCellCounter;

                        // check for possible Move
                        if (this.MovePossibleSingle(MoveFreeCell))
                        {
                            MoveExecuteSingle(MoveFreeCell, false);
                            this.NextMove.Clear();
                            this.DrawColumn(MoveFreeCell.From);
                            this.DrawColumn(MoveFreeCell.To);
                            return;
                        }
                    }
                    return;
                }
                // pressed after first step -> select card on column
                if (NextMove.Step1)
                {

                    if (LastCard(Column) > -1)
                    {
                        NextMove.From = Column;
                        if (IsSortingColumn(Column))
                        {
                            // Offset is the number of cards above the clicked one. It is clamped
                            // between 0 and the sorted run length, so a click below the run
                            // selects the whole run and a click past the top selects the top card.
                            NextMove.Offset = LastLine(Column) - Line;
                            Int32 Max = this.SortedCount(NextMove.From);
                            if (NextMove.Offset > Max)
                            {
                                // if counter > max
                                NextMove.Offset = Max;
                            }
                            // value underflow
                            if (NextMove.Offset < 0)
                            {
                                NextMove.Offset = 0;
                            }
                        }

                        DrawGame(Column);
                    }
                    return;
                }
                // pressed after second step -> drop card
                if (NextMove.Step2)
                {
                    NextMove.To = Column;
                    bool AktionAusfuehren = false;
                    if (MovePossibleMultiple(NextMove))
                    {
                        MoveExecuteMultiple(NextMove, false);
                        AktionAusfuehren = true;
                    }
                    // A single move is tried only when no run move happened and just one card was
                    // selected, so one click never runs both.
                    if (!AktionAusfuehren && NextMove.Offset == 0 && MovePossibleSingle(NextMove))
                    {
                        MoveExecuteSingle(NextMove, false);
                        AktionAusfuehren = true;
                    }
                    // The source column is always redrawn so the selection highlight goes away,
                    // even when the drop is refused.
                    DrawColumn(NextMove.From);
                    if (AktionAusfuehren)
                    {
                        DrawColumn(NextMove.To);
                    }

                    NextMove.Clear();

                    // The status event is raised only when the game is won or no single move
                    // remains.
                    if (CardsLeft == 0 | MovesLeft <= 0)
                    {
                        GameStatusChanged(this, new GameEventArgs(GameNr, CardsLeft, MovesLeft));
                    }
                    return;
                }
            }
        }

        #endregion

        #region Display

        // space beetween cards
        private int DisplayColumnSpaceC
        {
            get { return (int)(0.3 * this.Deck.CardSize.Width); }
        }
        // space beetween FreeCells and Stacks
        private int DisplayColumnSpaceFS
        {
            get { return (int)(0.1 * this.Deck.CardSize.Width); }
        }

        // x offset of SLs
        private int DisplayColumnOffsetC
        {
            get { return this.Deck.CardSize.Width + this.DisplayColumnSpaceC; }
        }
        // x offset of FCs / Stacks
        private int DisplayColumnOffsetFS
        {
            get { return this.Deck.CardSize.Width + this.DisplayColumnSpaceFS; }
        }
        // total width of SL area
        private int DisplayColumnTotalWidthC
        {
            get { return this.ColumnCount * this.Deck.CardSize.Width + (this.ColumnCount - 1) * this.DisplayColumnSpaceC; }
        }
        // total width of Freecell area
        private int DisplayColumnTotalWidthF
        {
            get { return this.FreeCellCount * this.Deck.CardSize.Width + (this.FreeCellCount - 1) * this.DisplayColumnSpaceFS; }
        }
        // total width of Stack area
        private int DisplayColumnTotalWidthS
        {
            get { return this.StackCount * this.Deck.CardSize.Width + (this.StackCount - 1) * this.DisplayColumnSpaceFS; }
        }
        // left pos of CF area
        private int DisplayColumnLeftCF
        {
            get { return (int)(0.5 * this.Deck.CardSize.Width); }
        }
        // left pos of Stack area
        private int DisplayColumnLeftS
        {
            // The Stack area ends where the sorting area ends, so its left edge is the total width
            // minus the Stack width.
            get { return this.DisplayColumnLeftCF + this.DisplayColumnTotalWidthC - this.DisplayColumnTotalWidthS; }
        }

        // top pos of drawin line area
        private int DisplayLinesTop
        {
            get { return (int)(1.25 * this.Deck.CardSize.Height); }
        }
        // y offset between lines
        private int DisplayLinesOffset
        {
            get { return (int)(this.Deck.CardSize.Height * 0.35); }
        }

        // gibt xAbstand von Columns zuruck
        private int DisplayX(int Column)
        {
            if (!(this.IsPlayableColumn(Column) | Column == -1))
            {
                throw new ArgumentOutOfRangeException("Column");
            }

            // return x pos of a Column
            if (Column == -1) // for return pos
            {
                // Column -1 stands for the centre of the sorting area, where the small head is
                // drawn between the FreeCells and the Stacks.
                return (DisplayColumnLeftCF + DisplayColumnTotalWidthC / 2);
            }
            else // else itlls give real x for card
            {
                if (IsSortingColumn(Column))
                {
                    return DisplayColumnLeftCF + Column * DisplayColumnOffsetC;
                }
                if (IsFreeCell(Column))
                {
                    // FreeCells start at the left edge of the area. Subtracting ColumnCount turns
                    // column 8 into slot 0.
                    return DisplayColumnLeftCF + (Column - this.ColumnCount) * DisplayColumnOffsetFS;
                }
                if (IsStack(Column))
                {
                    // Stacks are aligned to the right edge of the sorting area. Subtracting 12
                    // turns column 12 into slot 0.
                    return DisplayColumnLeftS + (Column - this.ColumnCount - this.FreeCellCount) * DisplayColumnOffsetFS;
                }
                return -1;
            }
        }
        // gibt yAbstand der Karten zurück
        private int DisplayY(int Line)
        {
            return DisplayLinesTop + Line * DisplayLinesOffset;
        }
        // gibt Columns anhand des Mausclick Location zurück
        public int DisplayColumn(int X, int Y, ref int Line)
        {
            // DisplayLine returns -1 for the card row at the top, 0 for the gap below it, and from
            // 1 up for the rows of the sorting columns.
            Line = this.DisplayLine(Y);
            int Column = -1;

            // when mouse in top card area..
            if (Line == -1)
            {
                // ..and in FreeCell area
                if (X >= DisplayColumnLeftCF & X < DisplayColumnLeftCF + DisplayColumnTotalWidthF)
                {
                    X -= DisplayColumnLeftCF;
                    Column = X / DisplayColumnOffsetFS;
                    // X lies in the space between two cards, so there is no column here.
                    if (X >= Column * DisplayColumnOffsetFS + this.Deck.CardSize.Width) // Spaltenzwischenbereich
                    {
                        Column = -1;
                    }
                    else
                    {
                        Column += this.FirstFreeCell;
                    }
                }
                // ..and in Stack area
                if (X >= DisplayColumnLeftS & X < DisplayColumnLeftS + DisplayColumnTotalWidthS)
                {
                    X -= DisplayColumnLeftS;
                    Column = X / DisplayColumnOffsetFS;
                    if (X >= Column * DisplayColumnOffsetFS + Deck.CardSize.Width) // Spaltenzwischenbereich
                    {
                        Column = -1;
                    }
                    else
                    {
                        Column += this.FirstStack;
                    }
                }
            }
            // if in line area
            if (Line > 0 && X >= DisplayColumnLeftCF && X < DisplayColumnLeftCF + DisplayColumnTotalWidthC)
            {
                // get x offset
                X -= DisplayColumnLeftCF;
                // get column
                Column = X / DisplayColumnOffsetC;
                // exclude clicks on space beetween cards
                if (X >= Column * DisplayColumnOffsetC + this.Deck.CardSize.Width)
                {
                    Column = -1;
                }
            }
            return Column;
        }
        public int DisplayColumn(int X, int Y)
        {
            int Line = -1;
            return this.DisplayColumn(X, Y, ref Line);
        }
        // gibt Lines anhand des Mausclick Location zurück
        private int DisplayLine(int Y)
        {
            if (Y >= 0 & Y < this.Deck.CardSize.Height)
            {
                return -1; // Cards possibly
            }
            else
                if (Y >= this.DisplayLinesTop)
                {
                    // Example: with a card height of 100, the rows start at 125 and are 35 apart,
                    // so Y = 200 gives (75 / 35) + 1 = 3.
                    return (Y - this.DisplayLinesTop) / this.DisplayLinesOffset + 1;
                }
                else
                {
                    return 0;
                }
        }

        // Lotstellen zeichnen
        private void DrawPlaceHolder(int Column)
        {
            if (!(this.IsFreeCell(Column) | this.IsStack(Column)))
            {
                throw new ArgumentOutOfRangeException("Column");
            }

            // get x value of desired column
            int Left = this.DisplayX(Column);
            int Top = 0;
            int Width = this.Deck.CardSize.Width - 1;
            int Height = this.Deck.CardSize.Height - 1;

            // load pen
            Pen LocalPen = new Pen(Color.Black);

            LocalPen.Color = Color.Black;
            ActiveGra.DrawLine(LocalPen, Left, Top, Left + Width, Top);
            ActiveGra.DrawLine(LocalPen, Left, Top, Left, Top + Height);
            LocalPen.Color = Color.FromArgb(0, 255, 0);

            ActiveGra.DrawLine(LocalPen, Left, Top + Height, Left + Width, Top + Height);
            ActiveGra.DrawLine(LocalPen, Left + Width, Top, Left + Width, Top + Height);
            LocalPen.Dispose();
        }
        private void DrawPlaceHolder()
        {
            for (int Column = this.FirstFreeCell; Column <= this.LastStack; Column++)
            {
                DrawPlaceHolder(Column);
            }
        }

        // draw small hero and shadow
        private void DrawSmallHead(bool Left)
        {
            // set pic in correct position
            Bitmap LocalHead = new Bitmap(this.SmallHeadBmp);
            int HeadLeft = (DisplayX(-1) - LocalHead.Width / 2);
            int Top = ((Deck.CardSize.Height / 2) - LocalHead.Height / 2);

            // load pen
            Pen LocalPen = new Pen(Color.FromArgb(0, 255, 0));

            // Bild bei Bedarf spiegeln
            if (!Left)
            {
                LocalHead.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }

            // draw image
            ActiveGra.DrawImageUnscaled(LocalHead, HeadLeft, Top);

            // draw shadow
            HeadLeft--; // set offset
            Top--;
            int Width = LocalHead.Width + 1;
            int Height = LocalHead.Height + 1;

            ActiveGra.DrawLine(LocalPen, HeadLeft, Top, (HeadLeft + Width), Top);
            ActiveGra.DrawLine(LocalPen, HeadLeft, Top, HeadLeft, (Top + Height));
            LocalPen.Color = Color.Black;
            ActiveGra.DrawLine(LocalPen, (HeadLeft + Width), Top, (HeadLeft + Width), (Top + Height));
            ActiveGra.DrawLine(LocalPen, HeadLeft, (Top + Height), (HeadLeft + Width), (Top + Height));
            LocalPen.Dispose();
            LocalHead.Dispose();
        }

        // Lösung für das zu legende Deck als Hintergrund zeichnen
        private void DrawSolution(int Column)
        {
            if (!IsSortingColumn(Column))
            {
                throw new ArgumentOutOfRangeException("Column");
            }

            // The solution is drawn 20% of a card width to the left of each column. Its left edge
            // stays visible behind the cards that are played.
            int XOffset = (int)(this.Deck.CardSize.Width * 0.2);
            // Example: 52 cards give 52 / 8 + 1 = 7 lines per column. Unused slots hold -1 and are
            // skipped.
            for (int Line = 0; Line < this.Deck.CardCount / ColumnCount + 1; Line++)
            {
                int CardIndex = Solution[Column, Line];
                if (CardIndex > -1)
                {
                    Point LocalPoint = new Point(DisplayX(Column) - XOffset, DisplayY(Line));
                    // The solution line is one below the Game line. A card already at its place is
                    // drawn normally, and the rest as a background outline.
                    if (Game[Column, Line + 1] == CardIndex)
                    {
                        DrawCard(CardIndex, LocalPoint, Deck.CardTyp.CardTypDefault);
                    }
                    else
                    {
                        DrawCard(CardIndex, LocalPoint, Deck.CardTyp.CardTypBackground);
                    }
                }
            }
        }
        private void DrawSolution()
        {
            // for all cols
            for (int Column = this.FirstColumn; Column <= this.LastColumn; Column++)
            {
                DrawSolution(Column);
            }
        }

        // Karten eines bestimmten Columns zeichnen
        private void DrawGame(int Column)
        {
            if (!IsPlayableColumn(Column))
            {
                throw new ArgumentOutOfRangeException("Column");
            }

            // log invert cards
            ArrayList InvertedCards = new ArrayList();

            // if step 2 -> save cards to be inverted
            if (NextMove.Step2)
            {
                // The selected run from NextMove.From is drawn inverted. It is collected once so
                // that each drawn card can be checked against it.
                for (int Counter = NextMove.Offset; Counter >= 0; Counter--)
                {
                    InvertedCards.Add(LastCard(NextMove.From, Counter));
                }
            }

            // make placeholder for frreecell and stacks
            if ((IsFreeCell(Column) | IsStack(Column)) & LastLine(Column) == 0)
            {
                DrawPlaceHolder(Column);
            }

            // for column lines
            for (int Line = 1; Line <= LastLine(Column); Line++)
            {
                // for every non-empty line
                int CardIndex = Game[Column, Line];
                if (CardIndex > -1)
                {
                    // calc location
                    Point LocalPoint = new Point(DisplayX(Column), DisplayY(Line - 1));
                    // FreeCells and Stacks are drawn at the top
                    if (this.IsFreeCell(Column) | this.IsStack(Column))
                    {
                        // FreeCells and Stacks show only their top card at Y = 0, and the cards
                        // drawn later cover the earlier ones.
                        LocalPoint.Y = 0;
                    }
                    // if invert array contains card to draw
                    if (InvertedCards.Contains(CardIndex))
                    {
                        DrawCard(CardIndex, LocalPoint, Deck.CardTyp.CardTypInvers);
                    }
                    else // no, normal, draw it
                    {
                        DrawCard(CardIndex, LocalPoint, Deck.CardTyp.CardTypDefault);
                    }
                }
            }

        }
        private void DrawGame()
        {
            // for every card
            for (int Column = this.FirstColumn; Column <= this.LastStack; Column++)
            {
                DrawGame(Column);
            }
        }

        // Beliebige Karte zeichnen
        private void DrawCard(int CardIndex, Point Location, Deck.CardTyp Typ)
        {
            // draw card with a given index
            ActiveGra.DrawImage(Deck.Cards[CardIndex, (int)Typ], Location);
        }

        #region Column

        // Zeichnet ein bestimmtes Column
        private void DrawColumn(int Column)
        {
            this.ClearColumn(Column);

            if (this.IsSortingColumn(Column))
            {
                this.DrawSolution(Column);
            }

            this.DrawGame(Column);
        }
        // Zeichnet alle Columns
        private void DrawColumn()
        {
            for (int Column = this.FirstColumn; Column <= this.LastStack; Column++)
            {
                this.DrawColumn(Column);
            }
        }

        // Bereich eines Columns löschen
        private void ClearColumn(int Column)
        {
            int Left = this.DisplayX(Column);
            int Top = 0;
            int XOffset = 0;
            int Height = this.Deck.CardSize.Height;
            int Width = this.Deck.CardSize.Width + XOffset;

            if (this.IsSortingColumn(Column))
            {
                Top = this.DisplayY(0);
                // This XOffset is set after Width has already been computed, so it does not change
                // the area cleared.
                XOffset = (int)(this.Deck.CardSize.Width * 0.2);
                // Height reaches from the top of the column to the bottom of the visible area.
                Height = (int)(ActiveGra.VisibleClipBounds.Bottom - Top);
            }

            // The clip is saved and then restored, so the green fill reaches only this column within
            // the area being drawn, and later drawing is not restricted.
            Region FormerClip = ActiveGra.Clip;
            ActiveGra.IntersectClip(new Rectangle(Left, Top, Width, Height));
            ActiveGra.Clear(Color.FromArgb(0, 128, 0));
            ActiveGra.Clip = FormerClip;
            FormerClip.Dispose();
        }

        #endregion

        // public draw
        public void Draw(Graphics Gra)
        {
            // Paint calls draw on the Graphics they pass in. DefaultGra is set back afterwards for
            // the drawing done by mouse handling.
            ActiveGra = Gra;
            DrawColumn();
            DrawSmallHead(true);
            ActiveGra = DefaultGra;
        }

        #endregion

        #region Aktionen

        // New game
        public void NewGame(int GameNr)
        {
            // Game numbers must lie between 1 and 1000000. Anything else throws before the board
            // is touched.
            if (GameNr < 1 | GameNr > 1000000)
            {
                throw new ArgumentOutOfRangeException("GameNr");
            }

            // clear display array
            int X;
            int Y;
            for (X = Game.GetLowerBound(0); X <= Game.GetUpperBound(0); X++)
            {
                for (Y = Game.GetLowerBound(1); Y <= Game.GetUpperBound(1); Y++)
                {
                    Game[X, Y] = -1;
                }
            }

            // alle Karten auf die Stacks legen
            int Counter;
            for (Counter = 0; Counter < Deck.CardCount; Counter++)
            {
                // First the whole deck is placed on the Stacks, sorted by suit into the Stack
                // column and by value into the line. Value + 1 keeps line 0 empty.
                Game[FirstStack + Deck.CardSuit(Counter), Deck.CardValue(Counter) + 1] = Counter;
            }
            // Deck mischen
            int[] TempDeck = new int[Deck.CardCount];
            ShuffleCards(GameNr, ref TempDeck[0]);

            // Nun an Solution übergeben
            for (int TempColumn = Solution.GetLowerBound(0); TempColumn <= Solution.GetUpperBound(0); TempColumn++)
            {
                for (int TempCardAtColumn = Solution.GetLowerBound(1); TempCardAtColumn <= Solution.GetUpperBound(1); TempCardAtColumn++)
                {
                    // The shuffled deck fills the Solution row by row. Example: column 3, row 2
                    // gives index 3 + 2 * 8 = 19. Indices past the deck become -1.
                    int Index = TempColumn + TempCardAtColumn * this.ColumnCount;
                    if (Index < Deck.CardCount)
                    {
                        Solution[TempColumn, TempCardAtColumn] = TempDeck[Index];
                    }
                    else
                    {
                        Solution[TempColumn, TempCardAtColumn] = -1;
                    }
                }
            }

            // Log zurürcksetzen
            Log = new ArrayList();
            NextMove.Clear();

            this.lcGameNr = GameNr;
            GameStatusChanged(this, new GameEventArgs(GameNr, CardsLeft, MovesLeft, true));
            DrawColumn();

        }

        // Karte zurückziehen
        public void Undo()
        {
            // Log must hold at least one move; with an empty Log this index is -1 and ArrayList
            // throws.
            Move LastMove = (Move)Log[Log.Count - 1];
            Log.RemoveAt(Log.Count - 1);

            // Offset 0 marks a single-card move and any larger Offset a run, which matches how
            // MouseDown chose the execute method.
            if (LastMove.Offset == 0)
            {
                MoveExecuteSingle(LastMove, true);
            }
            else
            {
                MoveExecuteMultiple(LastMove, true);
            }

            int FormerFrom = NextMove.From;

            NextMove.Clear();

            if (this.IsPlayableColumn(FormerFrom))
            {
                this.DrawColumn(FormerFrom);
            }
            this.DrawColumn(LastMove.From);
            this.DrawColumn(LastMove.To);
        }

        // Log ausgeben
        public void WriteLog()
        {
            try
            {
                // The file name is the game number padded to 7 digits, then '@' and the local date
                // and time, with ':', '.' and '/' replaced by '_'. The file is created in the program
                // folder and overwritten if it already exists.
                FileStream Fs = new FileStream(Application.StartupPath + "\\" + this.GameNr.ToString("0000000") + "@" + DateTime.Now.ToShortDateString().Replace(":", "_").Replace(".", "_").Replace("/", "_") + "_" + DateTime.Now.ToLongTimeString().Replace(":", "_").Replace(".", "_") + ".txt", FileMode.Create);
                StreamWriter Sw = new StreamWriter(Fs);
                for (int Counter = 0; Counter < Log.Count; Counter++)
                {
                    // Each line holds one move in the form "ff_tt_oo".
                    Sw.WriteLine(((Move)Log[Counter]).FormatToLog());
                }
                Sw.Close();
            }
            catch (Exception E)
            {
                MessageBox.Show("Error writing log." + "\r\n" + "(" + E.Message + ")", "ReCell", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region Validits

        // Gibt TRUE zurück wenn einander zugeordnet sind und unterschiedliche Farbe haben
        private bool CardOnCardValid(int CardIndex1, int CardIndex2)
        {
            // Two cards fit when the first is exactly one value below the second and their colours
            // differ, so a sorted run descends in value and alternates colour. Both indices must
            // be valid cards, or this throws.
            if (!(Deck.CardValid(CardIndex1) & Deck.CardValid(CardIndex2)))
            {
                throw new ArgumentException();
            }
            // Example: a card of value 4 fits on a card of value 5 only if one is black and the
            // other is not.
            return (Deck.CardValue(CardIndex1) == Deck.CardValue(CardIndex2) - 1) & Deck.CardBlack(CardIndex1) != Deck.CardBlack(CardIndex2);
        }

        // Prüft, ob eine Karte von einem Column entfernt werden kann (TRUE)
        private bool MoveFromValid(int Column, int LineOffset)
        {
            if (LastCard(Column) < 0)
            {
                return false;
            }
            if (IsFreeCell(Column) | IsStack(Column))
            {
                return true;
            }

            // wenn Karte bewegt werden darf
            if (MoveFromFinalPosition)
            {
                return true;
            }

            int Line = LastLine(Column) - LineOffset;

            // Aller_erste Karte am Column
            if (Line == 1)
            {
                return true;
            }
            else
            {
                // Line - 1 is the card underneath. The card at Line may leave only if it sits
                // validly on that card.
                return CardOnCardValid(Game[Column, Line], Game[Column, Line - 1]);
            }
        }

        // Prüft, ob eine Karte auf einem Column abgelegt kann (TRUE)
        private bool MoveToValid(int Column, int CardIndex)
        {
            // gibt letzte Zeile des angegebenen Columns an
            int LastLine = this.LastLine(Column);

            switch (Column)
            {
                case 0:
                case 1:
                case 2: // FALLTHROUGH
                case 3:
                case 4:
                case 5: // FALLTHROUGH
                case 6: // FALLTHROUGH
                case 7:
                    if (LastLine == 0)
                    {
                        return true;
                    }
                    if (CardOnCardValid(CardIndex, Game[Column, LastLine]))
                    {
                        return true;
                    }
                    // A ready column also accepts the next card of its solution. Solution is one
                    // line behind Game, so Solution[Column, LastLine] is the card meant for Game
                    // line LastLine + 1.
                    if (ColumnReady(Column) & CardIndex == Solution[Column, LastLine])
                    {
                        return true;
                    }
                    break;
                case 8:
                case 9:
                case 10: // FALLTHROUGH
                case 11:
                    // A FreeCell holds one card and accepts a card only while it is empty.
                    return LastLine == 0;
                case 12:
                case 13:
                case 14: // FALLTHROUGH
                case 15:
                    // Stacks never accept cards during play. They only hold the cards placed there
                    // when a game starts.
                    return false;
                default:
                    throw new ArgumentException();
            }

            return false;
        }

        #endregion

        #region MovePossible

        // Prüft, ob ein einzelner Zug möglich ist
        private bool MovePossibleSingle(int ColumnFrom, int ColumnTo, int LineOffset)
        {
            if (ColumnFrom == ColumnTo)
            {
                return false;
            }
            if (IsSortingColumn(ColumnFrom))
            {
                return this.MoveFromValid(ColumnFrom, LineOffset) && this.MoveToValid(ColumnTo, LastCard(ColumnFrom, LineOffset));
            }
            else
            {
                // FreeCells and Stacks give away only their top card, so any non-zero offset is
                // refused.
                return (IsFreeCell(ColumnFrom) | IsStack(ColumnFrom)) & LineOffset == 0 && this.MoveFromValid(ColumnFrom, 0) && this.MoveToValid(ColumnTo, LastCard(ColumnFrom));
            }
        }
        private bool MovePossibleSingle(Move Move)
        {
            return this.MovePossibleSingle(Move.From, Move.To, Move.Offset);
        }

        // Prüft, ob ein mehrfacher Zug möglich ist
        private bool MovePossibleMultiple(Move Move)
        {
            // muss ein mehrfacher Zug sein
            if (Move.Offset < 1)
            {
                return false;
            }
            else
            {
                // MovePossibleMultipleCount returns the largest offset that can be placed. The
                // move is allowed when that offset reaches the one the player picked and the picked
                // run itself lands on the target.
                return this.MovePossibleMultipleCount(Move) >= Move.Offset && this.MovePossibleSingle(Move);
            }
        }
        // Prüft, ob ein mehrfacher Zug möglich ist und gibt wie viele Karten verschoben werden können
        private int MovePossibleMultipleCount(int ColumnFrom, int ColumnTo)
        {
            // Wenn gleich dem gleichen Column oder nicht vorhanden
            if (ColumnFrom == ColumnTo | ColumnTo > this.LastColumn)
            {
                return 0;
            }
            else
            {
                // kann die gewünschte Anzahl Karten bewegt werden?
                int MovableStackLength = this.MovableStackLength(ColumnTo);
                if (MovableStackLength > 0)
                {
                    // Anzahl sortierter Karten bis inkl. unsortierte Karte
                    int SortedCountPlus1 = this.SortedCount(ColumnFrom) + 1;
                    // A value of 1 means no sorted pair on top, so there is nothing to move as a
                    // run.
                    if (SortedCountPlus1 > 1)
                    {
                        int Counter = SortedCountPlus1;
                        if (MovableStackLength < Counter)
                        {
                            Counter = MovableStackLength;
                        }
                        // The loop starts from the longest run that is both sorted and movable and
                        // shrinks until one run can land on the target. It returns that run as an
                        // offset (cards - 1).
                        for (int i = Counter; i > 0; i--)
                        {
                            if (this.MovePossibleSingle(ColumnFrom, ColumnTo, i - 1))
                            {
                                return i - 1;
                            }
                        }
                    }
                }
            }

            return 0;
        }
        private int MovePossibleMultipleCount(Move Move)
        {
            return this.MovePossibleMultipleCount(Move.From, Move.To);
        }

        // Gibt die Anzahl aller noch möglichen Züge an
        private int MovesLeft
        {
            get
            {
                int Free = 0;

                // count every possible move
                for (int ColumnFrom = this.FirstColumn; ColumnFrom <= this.LastStack; ColumnFrom++)
                {
                    // Targets stop at the last FreeCell because MoveToValid refuses every Stack.
                    // Only single-card moves are counted, so runs add nothing here.
                    for (int ColumnTo = this.FirstColumn; ColumnTo <= this.LastFreeCell; ColumnTo++)
                    {
                        if (this.MovePossibleSingle(ColumnFrom, ColumnTo, 0))
                        {
                            Free++;
                        }
                    }
                }
                return Free;
            }
        }

        #endregion

        #region ExecuteMove

        // Einzelne Karte bewegen
        private void MoveExecuteSingle(Move Move, bool Reverse)
        {
            // if true -> reverse move
            if (Reverse)
            {
                // Move is a struct passed by value. Swapping From and To here changes only the
                // local copy, never the logged entry.
                int Merk = Move.To;
                Move.To = Move.From;
                Move.From = Merk;
            }

            int CardIndex = LastCard(Move.From);
            Game[Move.From, LastLine(Move.From)] = -1;
            Game[Move.To, LastLine(Move.To) + 1] = CardIndex;
            if (!Reverse)
            {
                // Only forward moves are logged. A reverse move comes from Undo, which has already
                // removed its entry.
                Log.Add(Move);
            }

            CardsMoved(this, new GameEventArgs(GameNr, CardsLeft, MovesLeft));
        }

        // Mehrere Karten bewegen
        private void MoveExecuteMultiple(Move Move, bool Reverse)
        {
            // if true -> reverse move
            if (Reverse)
            {
                // The swap works on a copy, so the Move held in Log keeps its forward direction
                // for later undo or writing.
                int TempValue = Move.To;
                Move.To = Move.From;
                Move.From = TempValue;
            }

            // Move reversed? -> offset -> move card to bottom of stack
            int CardIndex = -1;
            // Counter runs from Offset down to 0. The card taken from the top of the source goes
            // to the highest target slot, so the moved run keeps its order.
            for (int Counter = Move.Offset; Counter >= 0; Counter--)
            {
                CardIndex = this.LastCard(Move.From);
                Game[Move.From, this.LastLine(Move.From)] = -1;
                // This relies on LastLine stopping at the first -1. Slots filled higher up leave a
                // gap below, so LastLine(Move.To) keeps the same value until the lowest slot
                // (Counter 0) is filled last.
                Game[Move.To, this.LastLine(Move.To) + 1 + Counter] = CardIndex;
            }

            // dont log reverse move
            if (!Reverse)
            {
                Log.Add(Move);
            }

            CardsMoved(this, new GameEventArgs(GameNr, CardsLeft, MovesLeft));
        }

        #endregion

    }
}
