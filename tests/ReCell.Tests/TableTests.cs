using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ReCell.Tests
{
    public class TableTests
    {
        // Card index: value (0 ace to 12 king) * 4 + suit; suits 0 and 3 are black.
        static int Card(int Value, int Suit) { return Value * 4 + Suit; }
        static readonly int KingSpades = Card(12, 0), QueenSpades = Card(11, 0), KingHearts = Card(12, 1), QueenHearts = Card(11, 1);

        [Fact]
        public void PlayCard_MovesWhenTheRulesAllow_AndAnIllegalDropLeavesTheBoard()
        {
            var B = new Board();
            B.Table.Click(12);
            B.Table.Click(0);
            Assert.Equal(new[] { KingSpades }, B.Table.Column(0));
            Assert.Equal(QueenSpades, B.Table.Column(12).Last());
            Assert.Single(B.Moved);
            Assert.Equal(B.Table.CardsLeft, B.Moved[0].CardsLeft);
            // Redrawing column 0 leaves the FreeCell above it as it was.
            Assert.Equal(System.Drawing.Color.Black.ToArgb(), B.Screen.GetPixel(B.Table.Mouse(8).X, 0).ToArgb());

            // A queen of the same colour does not go on the king.
            B.Table.Click(12);
            B.Table.Click(0);
            Assert.Equal(new[] { KingSpades }, B.Table.Column(0));
            Assert.Equal(QueenSpades, B.Table.Column(12).Last());
            Assert.Single(B.Moved);

            // Drawn within a clip, as Paint draws, column 7 is cleared where a card left it.
            B.Table.DefaultGra.SetClip(new System.Drawing.Rectangle(0, 0, 800, 600));
            B.Table.Click(13); B.Table.Click(7);
            B.Table.Click(7); B.Table.Click(9);
            Assert.Equal(System.Drawing.Color.FromArgb(0, 128, 0).ToArgb(), B.Screen.GetPixel(B.Table.Mouse(7).X + 63, 170).ToArgb());
        }

        [Fact]
        public void SortedRun_MovesInOneClick_AndUndoTakesItBack()
        {
            var B = new Board();
            B.Table.Click(12); B.Table.Click(0);
            B.Table.Click(13); B.Table.Click(1);
            B.Table.Click(13); B.Table.Click(0);
            Assert.Equal(new[] { KingSpades, QueenHearts }, B.Table.Column(0));

            B.Table.Click(0, 1);
            B.Table.Click(2);
            Assert.Equal(new[] { KingSpades, QueenHearts }, B.Table.Column(2));
            Assert.Empty(B.Table.Column(0));

            B.Table.Undo();
            Assert.Equal(new[] { KingSpades, QueenHearts }, B.Table.Column(0));
            Assert.Empty(B.Table.Column(2));
            B.Table.Undo(); B.Table.Undo();
            Assert.True(B.Table.GameInProgress);
            B.Table.Undo();
            Assert.Equal(KingSpades, B.Table.Column(12).Last());
            Assert.Equal(KingHearts, B.Table.Column(13).Last());
            Assert.False(B.Table.GameInProgress);

            // A part of a run goes only where its own bottom card fits, not where the whole run would.
            B.Table.Empty();
            B.Table.Lay(0, KingSpades, QueenHearts, Card(10, 0), Card(9, 1));
            B.Table.Lay(2, Card(12, 3));
            B.Table.Click(0, 3); B.Table.Click(2);
            Assert.Equal(new[] { Card(12, 3) }, B.Table.Column(2));
        }

        [Fact]
        public void DoubleClick_SendsTheCardToTheFirstEmptyFreeCell()
        {
            var B = new Board();
            B.Table.Click(12, Clicks: 2);
            B.Table.Click(12, Clicks: 2);
            Assert.Equal(new[] { KingSpades }, B.Table.Column(8));
            Assert.Equal(new[] { QueenSpades }, B.Table.Column(9));
        }

        [Fact]
        public void Hover_TellsWhetherTheSelectionCanDropThere()
        {
            var B = new Board();
            B.Table.Click(12);
            B.Table.MouseMove(null, B.Table.Mouse(0));
            Assert.True(B.Hover.Last().MovePossible);
            Assert.False(B.Hover.Last().Stack);
            B.Table.MouseMove(null, B.Table.Mouse(13));
            Assert.False(B.Hover.Last().MovePossible);

            // A selected run shows the run cursor.
            B.Table.Click(0);
            B.Table.Empty();
            B.Table.Lay(0, KingSpades, QueenHearts);
            B.Table.Click(0, 1);
            B.Table.MouseMove(null, B.Table.Mouse(1));
            Assert.True(B.Hover.Last().MovePossible);
            Assert.True(B.Hover.Last().Stack);
        }

        [Fact]
        public void ColumnsFreeCellsAndStacks_AcceptOnlyWhatTheRulesAllow()
        {
            var B = new Board();
            B.Table.Empty();
            int TenClubs = Card(9, 3), JackDiamonds = Card(10, 2), JackClubs = Card(10, 3), NineSpades = Card(8, 0);
            B.Table.Lay(0, JackDiamonds);
            B.Table.Lay(1, JackClubs);
            B.Table.Lay(2, TenClubs);
            B.Table.Lay(3, NineSpades);
            B.Table.Lay(8, Card(0, 0));

            B.Table.Click(3); B.Table.Click(2);     // same colour
            B.Table.Click(3); B.Table.Click(0);     // not one lower
            B.Table.Click(3); B.Table.Click(8);     // FreeCell taken
            B.Table.Click(3); B.Table.Click(12);    // Stacks take nothing
            B.Table.Click(2); B.Table.Click(1);     // same colour
            // Column 6 holds its second solution card on a wrong first one: it is not ready for
            // its third, which does not fit there by the rules.
            int[,] S = B.Table.Solution();
            B.Table.Lay(6, S[6, 3], S[6, 1]);
            B.Table.Lay(11, S[6, 2]);
            B.Table.Click(11); B.Table.Click(6);
            Assert.Empty(B.Moved);

            B.Table.Click(2); B.Table.Click(0);     // one lower, other colour
            B.Table.Click(3); B.Table.Click(9);     // empty FreeCell
            B.Table.Click(8); B.Table.Click(5);     // empty column
            Assert.Equal(new[] { JackDiamonds, TenClubs }, B.Table.Column(0));
            Assert.Equal(new[] { NineSpades }, B.Table.Column(9));
            Assert.Equal(new[] { Card(0, 0) }, B.Table.Column(5));
        }

        [Fact]
        public void RunLength_DependsOnFreeCellsAndOtherEmptyColumns()
        {
            int[] Run = { Card(11, 1), Card(10, 0), Card(9, 1) };
            var B = new Board();
            // The run is dropped on the empty column 7; the other columns hold cards that nothing
            // fits on, but for the FreeColumns before column 7. It lands in column 0 or 7.
            System.Action<int, int, int> Drop = (FreeCells, FreeColumns, Lands) =>
            {
                B.Table.Empty();
                B.Table.Lay(0, Run);
                for (int Column = 1; Column < 7 - FreeColumns; Column++)
                    B.Table.Lay(Column, Card(Column - 1, 0));
                for (int Cell = 8 + FreeCells; Cell < 12; Cell++)
                    B.Table.Lay(Cell, Card(Cell - 8, 3));
                B.Table.Click(0, 1); B.Table.Click(7);
                Assert.Equal(Run, B.Table.Column(Lands));
            };

            // With free cells, each one carries a card: one cell moves 2 cards, two cells 3.
            Drop(1, 0, 0);
            Drop(2, 0, 7);
            // With no free cell, one other empty column moves 2 cards, two move 4.
            Drop(0, 1, 0);
            Drop(0, 2, 7);
        }

        [Fact]
        public void MoveFromFinalPosition_Off_KeepsCardsThatDoNotSitOnAFittingCard()
        {
            var B = new Board();
            B.Table.Empty();
            B.Table.Lay(0, Card(3, 0), Card(7, 1));
            B.Table.Lay(1, Card(8, 0), Card(7, 1 + 1));
            B.Table.MoveFromFinalPosition = false;
            B.Table.Click(0); B.Table.Click(5);
            Assert.Empty(B.Table.Column(5));
            B.Table.Click(1); B.Table.Click(5);
            Assert.Equal(new[] { Card(7, 2) }, B.Table.Column(5));

            B.Table.MoveFromFinalPosition = true;
            B.Table.Click(0); B.Table.Click(6);
            Assert.Equal(new[] { Card(7, 1) }, B.Table.Column(6));
        }

        [Fact]
        public void Undo_WithACardSelected_LeavesNoColumnHighlighted()
        {
            var B = new Board();
            B.Table.Click(12); B.Table.Click(0);
            B.Table.Click(13);
            var Middle = B.Table.Mouse(13);
            Assert.Equal(255, 255 - B.Screen.GetPixel(Middle.X + 20, 40).R);
            B.Table.Undo();
            Assert.Equal(255, B.Screen.GetPixel(Middle.X + 20, 40).R);
            Assert.Empty(B.Table.Column(0));
        }

        [Fact]
        public void NewGame_DropsTheSelectionOfTheGameBefore()
        {
            var B = new Board();
            B.Table.Click(13);
            B.Table.NewGame(1);
            B.Table.Click(12); B.Table.Click(0);
            Assert.Equal(new[] { KingSpades }, B.Table.Column(0));
        }

        [Fact]
        public void Deal_IsAPermutationFixedByTheGameNumber()
        {
            var B = new Board(17);
            var First = B.Table.Solution().Cast<int>().ToArray();
            Assert.Equal(Enumerable.Range(0, 52), First.Where(c => c > -1).OrderBy(c => c));
            B.Table.NewGame(17);
            Assert.Equal(First, B.Table.Solution().Cast<int>());
            B.Table.NewGame(18);
            Assert.NotEqual(First, B.Table.Solution().Cast<int>());
            Assert.Throws<System.ArgumentOutOfRangeException>(() => B.Table.NewGame(0));
            Assert.Throws<System.ArgumentOutOfRangeException>(() => B.Table.NewGame(1000001));
        }

        [Fact]
        public void WonAndLostGames_RaiseTheStatus_AndTheLogHoldsOneLineAMove()
        {
            var B = new Board(4711);
            B.Table.OneMoveFromWin();
            B.Table.Click(8); B.Table.Click(0);
            Assert.Equal(0, B.Status.Last().CardsLeft);
            Assert.False(B.Table.GameInProgress);

            string Dir = Application.StartupPath;
            foreach (string Old in Directory.GetFiles(Dir, "0004711@*.txt")) File.Delete(Old);
            // A failed write shows its error box: closed here, so that the test fails instead of waiting.
            using (Play.Answer(Box => Box.Close()))
                B.Table.WriteLog();
            string Log = Directory.GetFiles(Dir, "0004711@*.txt").Single();
            Assert.Equal(new[] { "08_00_00" }, File.ReadAllLines(Log));
            File.Delete(Log);

            B.Table.NewGame(4711);
            B.Table.OneMoveFromLoss();
            B.Table.Click(0); B.Table.Click(8);
            Assert.Equal(0, B.Status.Last().MovesLeft);
            Assert.True(B.Status.Last().CardsLeft > 0);
        }
    }
}
