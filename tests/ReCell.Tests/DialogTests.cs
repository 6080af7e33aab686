/*
 * Drives the game-number and game-over dialogs directly. Their private controls are read and set
 * through Play's reflection helpers, and their buttons are pressed by caption. The first test
 * checks that OK with a refused entry keeps the dialog open, keeps GameNr and resets the text to
 * "1". The second checks how GameWon switches the same-game choice.
 */
using System.Windows.Forms;
using Xunit;

namespace ReCell.Tests
{
    public class DialogTests
    {
        [Fact]
        public void SelectGame_RefusesZeroTextAndNumbersPastAMillion()
        {
            var Dialog = new frmSelectGame();
            Dialog.Show();
            // GameNr is set to 5 so that a refused entry can be told from the reset text: the
            // property must stay 5 while the box shows "1".
            Dialog.GameNr = 5;
            foreach (string Entry in new[] { "0", "abc", "1000001" })
            {
                Play.Get<TextBox>(Dialog, "txtGameNr").Text = Entry;
                Play.Press(Dialog, "OK");
                Assert.True(Dialog.Visible);
                Assert.Equal(5, Dialog.GameNr);
                Assert.Equal("1", Play.Get<TextBox>(Dialog, "txtGameNr").Text);
            }
            // The largest accepted number, so OK now hides the dialog and stores it.
            Play.Get<TextBox>(Dialog, "txtGameNr").Text = "1000000";
            Play.Press(Dialog, "OK");
            Assert.False(Dialog.Visible);
            Assert.Equal(1000000, Dialog.GameNr);
        }

        [Fact]
        public void GameOver_OffersTheSameGameOnlyAfterALoss()
        {
            var Dialog = new frmGameOver();
            Dialog.Show();
            Dialog.GameWon = false;
            Assert.True(Dialog.SameGame);
            // After a win the same-game choice is disabled and the selection falls to SelectGame.
            Dialog.GameWon = true;
            Assert.False(Play.Get<RadioButton>(Dialog, "rabSame").Enabled);
            Assert.True(Dialog.SelectGame);
            Assert.False(Dialog.SameGame | Dialog.RandomGame);
            Dialog.GameWon = false;
            Assert.True(Play.Get<RadioButton>(Dialog, "rabSame").Enabled);

            Play.Press(Dialog, "No");
            Assert.False(Dialog.PlayAgain);
            Dialog = new frmGameOver();
            Dialog.Show();
            Play.Press(Dialog, "Yes");
            Assert.True(Dialog.PlayAgain);
        }
    }
}
