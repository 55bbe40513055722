/*
 * Shows the lost-connection popup and checks its title, text and single middle button in the
 * screen dump. It then clicks that button through the session and checks the passed action ran
 * once and the popup left the screen.
 */
using StandIn;
using Start;
using Xunit;

namespace Game.Tests
{
    public class PopupDialogTests : GameTest
    {
        [Fact]
        public void LostConnectionPopupShowsItsTextsAndItsButtonRunsTheActionAndPops()
        {
            int confirmed = 0;
            UIUtils.ShowPopupDialogLostConnection(() => confirmed++);
            Player.Settle();

            var screen = Ui.Screen();
            Assert.Contains("Dialog_Container:\n  DialogPopup:\n", screen);
            Assert.Contains("_txtTitle: \"Connection Lost\"", screen);
            Assert.Contains("_txtContent: \"You have lost connection with the server. Please check your network and try again!\"", screen);
            Assert.Contains("    [_btnMiddle]\n      _txtBtnMiddle: \"Try Again\"", screen);
            Assert.DoesNotContain("_btnLeft", screen);

            Session.Execute("click DialogPopup/_btnMiddle", System.IO.TextWriter.Null);

            // The counter proves the click called the passed action exactly once, and the next
            // check proves the same click also closed the popup.
            Assert.Equal(1, confirmed);
            Assert.DoesNotContain("DialogPopup", Ui.Screen());
        }
    }
}
