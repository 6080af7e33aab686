using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ReCell;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReCell.Tests
{
    /// <summary>Reaches the program's private state, and plays on a Table as the mouse would.</summary>
    static class Play
    {
        public const int Top = 19;
        static Deck deck;

        // Built once, from the embedded images, as frmSplash builds it.
        public static Deck Deck
        {
            get
            {
                if (deck == null)
                {
                    Assembly Asm = typeof(Deck).Assembly;
                    deck = new Deck(new Bitmap(Asm.GetManifestResourceStream("ReCell.Cards.bmp")), new Bitmap(Asm.GetManifestResourceStream("ReCell.Card.bmp")));
                    deck.CreateCards();
                }
                return deck;
            }
        }

        public static T Get<T>(object Owner, string Name)
        {
            return (T)Owner.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Owner);
        }

        public static object Call(object Owner, string Name, params object[] Args)
        {
            return Owner.GetType().GetMethod(Name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public, null, Args.Select(a => a.GetType()).ToArray(), null).Invoke(Owner, Args);
        }

        public static int[,] Game(this Table T) { return Get<int[,]>(T, "Game"); }
        public static int[,] Solution(this Table T) { return Get<int[,]>(T, "Solution"); }

        public static int[] Column(this Table T, int Column)
        {
            int[,] G = T.Game();
            var Cards = new List<int>();
            for (int Line = 1; G[Column, Line] > -1; Line++)
                Cards.Add(G[Column, Line]);
            return Cards.ToArray();
        }

        // Lays the cards into a column from line 1 up, the rest of the column empty.
        public static void Lay(this Table T, int Column, params int[] Cards)
        {
            int[,] G = T.Game();
            for (int Line = 0; Line <= G.GetUpperBound(1); Line++)
                G[Column, Line] = Line >= 1 && Line <= Cards.Length ? Cards[Line - 1] : -1;
        }

        public static void Empty(this Table T)
        {
            for (int Column = 0; Column < 16; Column++)
                T.Lay(Column);
        }

        // The solution laid out, but the top card of column 0 waits in FreeCell 8.
        public static void OneMoveFromWin(this Table T)
        {
            T.Empty();
            for (int Column = 0; Column < 8; Column++)
                for (int Line = 0; T.Solution()[Column, Line] > -1; Line++)
                    T.Game()[Column, Line + 1] = T.Solution()[Column, Line];
            int[] First = T.Column(0);
            T.Lay(0, First.Take(First.Length - 1).ToArray());
            T.Lay(8, First.Last());
        }

        // Black cards on every column and FreeCell but 8, none of them due in its column's
        // solution: after column 0's top card goes to FreeCell 8 nothing fits anywhere.
        public static void OneMoveFromLoss(this Table T)
        {
            T.Empty();
            int[] Black = Enumerable.Range(0, 52).Where(c => c % 4 == 0 || c % 4 == 3)
                .Where(c => Enumerable.Range(0, 8).All(Col => T.Solution()[Col, 1] != c)).ToArray();
            for (int Column = 0; Column < 8; Column++)
                T.Lay(Column, Column * 4 + 1, Black[Column]);
            T.Lay(0, 1, Black[0], Black[8]);
            for (int Cell = 9; Cell < 12; Cell++)
                T.Lay(Cell, Black[Cell]);
        }

        // A mouse event at a card of a column (Line counted from 1; Top, the top card), of a FreeCell or a Stack.
        public static MouseEventArgs Mouse(this Table T, int Column, int Line = Top, int Clicks = 1)
        {
            Size Card = T.Deck.CardSize;
            int X, Y = 5;
            if (Column < 8)
            {
                X = Card.Width / 2 + Column * (Card.Width + (int)(0.3 * Card.Width));
                Y = (int)(1.25 * Card.Height) + (Line - 1) * (int)(0.35 * Card.Height) + 5;
            }
            else if (Column < 12)
                X = Card.Width / 2 + (Column - 8) * (Card.Width + (int)(0.1 * Card.Width));
            else
                X = Card.Width / 2 + 8 * Card.Width + 7 * (int)(0.3 * Card.Width) - 4 * Card.Width - 3 * (int)(0.1 * Card.Width) + (Column - 12) * (Card.Width + (int)(0.1 * Card.Width));
            Assert.Equal(Column, T.DisplayColumn(X + 5, Y));
            return new MouseEventArgs(MouseButtons.Left, Clicks, X + 5, Y, 0);
        }

        public static void Click(this Table T, int Column, int Line = Top, int Clicks = 1)
        {
            T.MouseDown(null, T.Mouse(Column, Line, Clicks));
        }

        // Runs Act on the dialog that the next modal loop shows, from a timer of that loop; dispose
        // the timer where no dialog may come.
        public static Timer Answer(Action<Form> Act)
        {
            var Tim = new Timer { Interval = 100 };
            Tim.Tick += (s, e) =>
            {
                Form Dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (Dialog == null)
                    return;
                Tim.Stop();
                Act(Dialog);
            };
            Tim.Start();
            return Tim;
        }

        public static void Press(Form Dialog, string Text)
        {
            Dialog.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == Text).PerformClick();
        }
    }

    /// <summary>A Table joined as frmMain_Load joins it, drawing on a bitmap, its events kept.</summary>
    class Board
    {
        public readonly Bitmap Screen = new Bitmap(800, 600);
        public readonly Table Table;
        public readonly List<Table.GameEventArgs> Moved = new List<Table.GameEventArgs>(), Status = new List<Table.GameEventArgs>();
        public readonly List<Table.MoveEventArgs> Hover = new List<Table.MoveEventArgs>();

        public Board(int GameNr = 1)
        {
            Table = new Table(Graphics.FromImage(Screen), Play.Deck, new Bitmap(17, 17), 4, 4, 8);
            Table.CardsMoved += (s, e) => Moved.Add(e);
            Table.GameStatusChanged += (s, e) => Status.Add(e);
            Table.MoveStatusChanged += (s, e) => Hover.Add(e);
            Table.NewGame(GameNr);
        }
    }
}
