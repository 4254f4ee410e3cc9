/*
 * Opens the Login window with reset settings, checks its controls, then opens RegisterForm to read
 * the hint questions, cancels back and closes, expecting no message box on the way.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    public StartTests()
    {
        Ui.ResetSettings();
    }

    [Fact]
    public void LoginOpensWithItsFields_AndItsRegisterButtonOpensRegisterForm()
    {
        bool fieldsShown = false;
        List<string> hints = null;

        Ui ui = Ui.Run(
            u =>
            {
                // Get searches nested containers by name, and Single fails if a name is missing or
                // appears twice.
                fieldsShown = new[] { "txt_Login_ID", "txt_Login_Password", "chk_Remember", "chk_AutoLogin", "btn_Login", "link_FindPassword" }
                    .All(name => Ui.Get<Control>(u.Form, name).Visible);
                return Ui.Click(u.Form, "btn_GoToRegister");
            },
            u =>
            {
                Form register = Ui.Open("RegisterForm");
                if (register == null) return false;
                hints = Ui.Get<ComboBox>(register, "cmb_Reg_Hint").Items.Cast<object>().Select(item => item.ToString()).ToList();
                return Ui.Click(register, "btn_Cancel");
            },
            u =>
            {
                // Waits until cancelling RegisterForm has left the Login window visible again.
                if (!u.Form.Visible) return false;
                u.Form.Close();
                return true;
            });

        Assert.True(fieldsShown);
        Assert.Equal(5, hints.Count);
        Assert.Equal("가장 기억에 남는 보물은?", hints[0]);
        Assert.Empty(ui.Captions);
    }
}
