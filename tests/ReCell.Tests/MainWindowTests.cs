/*
 * Each test opens frmMain as Main starts it and reaches its private table, status panels and menu
 * items through Play's reflection helpers. It plays by handing mouse events to the window's own
 * OnMouseDown. A dialog opened by a menu click is answered by a Play.Answer timer that is armed
 * before the click, because PerformClick returns only after the modal dialog closes. Many tests
 * start with the move from column 12 to the empty column 0, which puts a game in progress.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ReCell.Tests
{
    /// <summary>The main window as Main starts it: splash, deck, table, dialogs and a random deal.</summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Show raises the form's Load, so the deck, table and first random deal exist once this
        /// returns; no message loop runs, so handlers are called directly.
        /// </summary>
        static frmMain Open()
        {
            var Main = new frmMain();
            Main.Show();
            return Main;
        }

        static Table TableOf(frmMain Main) { return Play.Get<Table>(Main, "Table"); }
        static string Panel(frmMain Main, string Name) { return Play.Get<StatusBarPanel>(Main, Name).Text; }
        static MenuItem Menu(frmMain Main, string Name) { return Play.Get<MenuItem>(Main, Name); }

        // A click on the window, handed to the table as the window hands it on.
        static void Click(frmMain Main, int Column, int Line = Play.Top)
        {
            // OnMouseDown is protected, so Play.Call finds it among the non-public methods by the
            // argument's type. Play.Mouse also asserts that the point lands on the intended
            // column.
            Play.Call(Main, "OnMouseDown", TableOf(Main).Mouse(Column, Line));
        }

        [Fact]
        public void Start_BuildsTheDeckAndShowsARandomDeal()
        {
            using (var Main = Open())
            {
                Table T = TableOf(Main);
                // A random deal stays within the same 1 to 1000000 range that the select dialog
                // accepts.
                Assert.InRange(T.GameNr, 1, 1000000);
                Assert.EndsWith("# " + T.GameNr, Main.Text);
                Assert.Equal("Game # " + T.GameNr, Panel(Main, "stpGameNr"));
                // The client area is eleven card widths wide, which is checked against the deck's
                // card size.
                Assert.Equal(11 * T.Deck.CardSize.Width, Main.ClientSize.Width);
                // Every card bitmap was created from the embedded images before the window showed.
                Assert.DoesNotContain(null, T.Deck.Cards.Cast<Bitmap>());
            }
        }

        [Fact]
        public void StatusBar_ShowsCardsLeftMovesLeftAndTheClock()
        {
            using (var Main = Open())
            {
                Table T = TableOf(Main);
                string MovesBefore = Panel(Main, "stpMoveLeft");
                // The opening move changes the moves-left count, so the panel must be rewritten
                // after it.
                Click(Main, 12); Click(Main, 0);
                Assert.Equal("Cards left: " + T.CardsLeft, Panel(Main, "stpCardsLeft"));
                Assert.StartsWith("Moves left: ", Panel(Main, "stpMoveLeft"));
                Assert.NotEqual(MovesBefore, Panel(Main, "stpMoveLeft"));
                // The tick handler is called by hand, as no message loop runs. Just after opening,
                // the clock reads under ten seconds, hence the single digit matched by 0\d.
                Play.Call(Main, "timClock_Tick", Main, EventArgs.Empty);
                Assert.Matches(@"^Time: 00:00:0\d$", Panel(Main, "stpGameTime"));
                T.Undo();
            }
        }

        [Fact]
        public void Undo_IsEnabledOnlyWhileAGameIsInProgress()
        {
            using (var Main = Open())
            {
                // A fresh deal has no move to take back.
                Assert.False(Menu(Main, "mnuGameUndo").Enabled);
                Click(Main, 12); Click(Main, 0);
                Assert.True(Menu(Main, "mnuGameUndo").Enabled);
                Menu(Main, "mnuGameUndo").PerformClick();
                // Undo returns the card to column 12, leaving column 0 empty as dealt and the game
                // no longer in progress.
                Assert.Empty(TableOf(Main).Column(0));
                Assert.False(Menu(Main, "mnuGameUndo").Enabled);
            }
        }

        [Fact]
        public void NewSelectRestart_DealAndAskFirstWhileAGameIsInProgress()
        {
            using (var Main = Open())
            {
                Table T = TableOf(Main);
                int First = T.GameNr;
                // The solution is flattened so that two deals can be compared card by card.
                int[] Deal = T.Solution().Cast<int>().ToArray();
                // No Answer timer is armed here, so the restart must deal again without asking
                // while no move has been made.
                Menu(Main, "mnuGameRestart").PerformClick();
                Assert.Equal(First, T.GameNr);
                Assert.Equal(Deal, T.Solution().Cast<int>());

                bool KeptOpen = false;
                // The timer's tick runs inside the select dialog's modal loop. "0" must leave the
                // dialog open, and then 4711 closes it.
                Play.Answer(Dialog =>
                {
                    Play.Get<TextBox>(Dialog, "txtGameNr").Text = "0";
                    Play.Press(Dialog, "OK");
                    KeptOpen = Dialog.Visible;
                    Play.Get<TextBox>(Dialog, "txtGameNr").Text = "4711";
                    Play.Press(Dialog, "OK");
                });
                Menu(Main, "mnuGameSelect").PerformClick();
                Assert.True(KeptOpen);
                Assert.Equal(4711, T.GameNr);
                Assert.EndsWith("# 4711", Main.Text);

                // In progress: No keeps the game, Yes deals anew.
                Click(Main, 12); Click(Main, 0);
                string Caption = null;
                // The confirmation box's caption is captured before No is pressed.
                Play.Answer(Box => { Caption = Box.Text; Play.Press(Box, "No"); });
                Menu(Main, "mnuGameNew").PerformClick();
                Assert.Equal("ReCell", Caption);
                // No leaves the game number and the game in progress as they were.
                Assert.Equal(4711, T.GameNr);
                Assert.True(T.GameInProgress);
                Play.Answer(Box => Play.Press(Box, "Yes"));
                Menu(Main, "mnuGameNew").PerformClick();
                // Yes deals a new random number, and the new deal has no move made yet.
                Assert.NotEqual(4711, T.GameNr);
                Assert.False(T.GameInProgress);
            }
        }

        [Fact]
        public void Options_AreKeptWhileTheProgramRuns()
        {
            using (var Main = Open())
            {
                // Both options are unchecked and confirmed with OK; the window keeps them in the
                // table and in its own private field.
                Play.Answer(Dialog =>
                {
                    Play.Get<CheckBox>(Dialog, "chkMoveFromFinal").Checked = false;
                    Play.Get<CheckBox>(Dialog, "chkLog").Checked = false;
                    Play.Press(Dialog, "OK");
                });
                Menu(Main, "mnuGameOptions").PerformClick();
                Assert.False(TableOf(Main).MoveFromFinalPosition);
                Assert.False(Play.Get<bool>(Main, "ExportLogFile"));

                bool Shown = true;
                // Shown starts true, so it turns false only if the dialog opens again with both
                // boxes still unchecked.
                Play.Answer(Dialog =>
                {
                    Shown = Play.Get<CheckBox>(Dialog, "chkMoveFromFinal").Checked | Play.Get<CheckBox>(Dialog, "chkLog").Checked;
                    Play.Press(Dialog, "OK");
                });
                Menu(Main, "mnuGameOptions").PerformClick();
                Assert.False(Shown);
            }
        }

        [Fact]
        public void GameOver_WinWritesTheLogAndALossOffersANewGame()
        {
            using (var Main = Open())
            {
                Table T = TableOf(Main);
                // The log file name starts with the game number padded to seven digits, then "@".
                string Pattern = T.GameNr.ToString("0000000") + "@*.txt";
                // One move, from FreeCell 8 to column 0, is left to win.
                T.OneMoveFromWin();
                bool Won = false;
                Play.Answer(Dialog => { Won = Play.Get<Label>(Dialog, "lblWon").Visible; Play.Press(Dialog, "No"); });
                Click(Main, 8); Click(Main, 0);
                Assert.True(Won);
                // Exactly one log file must have been written next to the program for this game.
                string Log = Directory.GetFiles(Application.StartupPath, Pattern).Single();
                // The log holds one line for the one move made.
                Assert.Equal(new[] { "08_00_00" }, File.ReadAllLines(Log));
                File.Delete(Log);

                int Lost = T.GameNr;
                // Moving column 0's top card into FreeCell 8 leaves no legal move, which ends the
                // game as lost.
                T.OneMoveFromLoss();
                bool LoseShown = false;
                Play.Answer(Dialog =>
                {
                    LoseShown = Play.Get<Label>(Dialog, "lblLose").Visible;
                    // Choosing a random game and pressing Yes makes the window deal a new number.
                    Play.Get<RadioButton>(Dialog, "rabRandom").Checked = true;
                    Play.Press(Dialog, "Yes");
                });
                Click(Main, 0); Click(Main, 8);
                Assert.True(LoseShown);
                Assert.NotEqual(Lost, T.GameNr);
            }
        }

        [Fact]
        public void Info_ShowsTheVersionBannerLicenceAndLink()
        {
            using (var Main = Open())
            {
                string Banner = null, Link = null;
                int Licence = 0;
                // The info dialog's banner, licence text and link are read while it is open, then
                // it is closed with OK.
                Play.Answer(Dialog =>
                {
                    Banner = Play.Get<Label>(Dialog, "lblBanner").Text;
                    Licence = Play.Get<TextBox>(Dialog, "txtlicense").Text.Length;
                    Link = Play.Get<LinkLabel>(Dialog, "llaWWW").Links[0].LinkData.ToString();
                    Play.Press(Dialog, "OK");
                });
                Menu(Main, "mnuQmInfo").PerformClick();
                Assert.EndsWith("Version: 1.0.0", Banner);
                Assert.True(Licence > 1000);
                Assert.Equal("www.recellhome.example/recell", Link);
            }
        }

        [Fact]
        public void Help_FileLiesBesideTheProgram()
        {
            // The help file is looked up in the directory of the program's assembly, and its first
            // four bytes are read as ASCII.
            byte[] Chm = File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), "ReCell.chm"));
            Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(Chm, 0, 4));
        }

        [Fact]
        public void Exit_AsksFirstWhileAGameIsInProgress()
        {
            // This test does not use using, because answering Yes to Exit disposes the window
            // itself.
            var Main = Open();
            Click(Main, 12); Click(Main, 0);
            // No keeps the window open, and the game stays in progress.
            Play.Answer(Box => Play.Press(Box, "No"));
            Menu(Main, "mnuGameExit").PerformClick();
            Assert.True(Main.Visible);
            Play.Answer(Box => Play.Press(Box, "Yes"));
            Menu(Main, "mnuGameExit").PerformClick();
            Assert.True(Main.IsDisposed);
        }
    }
}
