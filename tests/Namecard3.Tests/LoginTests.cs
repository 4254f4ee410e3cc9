/*
 * Drives real Login windows through Ui.Run against the shared node server, then checks the dialog
 * result, the logged-in user and what is left in Settings.Default. Several tests run Ui.Run twice
 * so the second window shows what the first one saved. A step that returns false is retried on the
 * next timer tick, which is how steps wait for a form or message box.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using namecard3.Properties;
using Xunit;

[Collection("server")]
public class LoginTests
{
    private const string Password = "secret1";
    private readonly StubServer server;

    public LoginTests(StubServer server)
    {
        this.server = server;
        // Without the reset, an ID, password or auto-login left by an earlier test would fill in
        // or log in the new window.
        Ui.ResetSettings();
    }

    private static bool TypeAndLogIn(Form login, string id, string password)
    {
        Ui.Get<TextBox>(login, "txt_Login_ID").Text = id;
        Ui.Get<TextBox>(login, "txt_Login_Password").Text = password;
        // Click posts the click and returns true, so this step advances after one tick without
        // waiting for the login to finish.
        return Ui.Click(login, "btn_Login");
    }

    [Fact]
    public void Login_WithRemember_SetsTheUser_AndTheNextWindowShowsTheIdAndPassword()
    {
        string id = StubServer.NewUser(Password);

        Ui ui = Ui.Run(u =>
        {
            Ui.Get<CheckBox>(u.Form, "chk_Remember").Checked = true;
            return TypeAndLogIn(u.Form, id, Password);
        });
        ui.AssertLoggedIn(id);
        Assert.Equal("홍길동", ui.Form.LoggedInUserName);
        Assert.Equal("normal", ui.Form.LoggedInUserType);

        string shownId = null, shownPassword = null;
        // The second window reads the remembered fields on its first tick and closes without
        // logging in.
        Ui next = Ui.Run(u =>
        {
            shownId = Ui.Get<TextBox>(u.Form, "txt_Login_ID").Text;
            shownPassword = Ui.Get<TextBox>(u.Form, "txt_Login_Password").Text;
            u.Form.Close();
            return true;
        });

        // The setting holds a value that CallDecrypt turns back into the typed password.
        Assert.Equal(Password, next.Form.CallDecrypt(Settings.Default.SavedUserPassword));
        Assert.Equal(id, shownId);
        Assert.Equal(Password, shownPassword);
    }

    [Fact]
    public void Register_ThroughRegisterForm_ThenThatUserLogsIn()
    {
        string id = StubServer.NewId();

        Ui ui = Ui.Run(
            u => Ui.Click(u.Form, "btn_GoToRegister"),
            u =>
            {
                // Open returns null until the form is visible, and returning false makes the step
                // run again on the next tick.
                Form register = Ui.Open("RegisterForm");
                if (register == null) return false;
                Ui.Get<TextBox>(register, "txt_Reg_ID").Text = id;
                Ui.Get<TextBox>(register, "txt_Reg_Password").Text = Password;
                Ui.Get<TextBox>(register, "txt_Reg_PasswordConfirm").Text = Password;
                Ui.Get<TextBox>(register, "txt_Reg_Name").Text = "김철수";
                Ui.Get<TextBox>(register, "txt_Reg_Email").Text = id + "@example.com";
                Ui.Get<TextBox>(register, "txt_Reg_HintAnswer").Text = "보물";
                return Ui.Click(register, "btn_Register");
            },
            u => u.Form.Visible && TypeAndLogIn(u.Form, id, Password));

        Assert.Equal(new[] { "성공", "알림" }, ui.Captions);
        ui.AssertLoggedIn(id);
        Assert.Equal("김철수", ui.Form.LoggedInUserName);
    }

    [Fact]
    public async Task FindPassword_TheTemporaryPasswordLogsIn()
    {
        string id = StubServer.NewUser(Password);

        Ui ui = Ui.Run(
            u => Ui.Click(u.Form, "link_FindPassword"),
            u => Ui.Answer("비밀번호 찾기 (1/3)", id + "@example.com"),
            u => Ui.Answer("비밀번호 찾기 (2/3)", "김치"),
            u =>
            {
                // Captions are filled before the step runs on each tick, so this waits until the
                // result box has already been closed.
                if (u.Captions.Count == 0) return false;
                u.Form.Close();
                return true;
            });

        Assert.Equal(new[] { "성공" }, ui.Captions);
        // The server prints the temporary password instead of sending an e-mail, and the fixture
        // reads it from that output.
        string temporary = server.TemporaryPasswordOf(id);
        Assert.True((await ApiService.LoginAsync(id, temporary)).success);
        Assert.False((await ApiService.LoginAsync(id, Password)).success);
    }

    // Logs in once from the window with 자동로그인 ticked, as before a restart.
    private static void LogInWithAutoLogin(string id)
    {
        Ui.Run(u =>
        {
            Ui.Get<CheckBox>(u.Form, "chk_AutoLogin").Checked = true;
            return TypeAndLogIn(u.Form, id, Password);
        }).AssertLoggedIn(id);
    }

    [Fact]
    public void AutoLogin_TheNextWindowLogsInWithoutAClick()
    {
        string id = StubServer.NewUser(Password);
        LogInWithAutoLogin(id);

        // With no steps, the window must log in by itself from the saved settings; otherwise the
        // timer closes it after 30 seconds and AssertLoggedIn fails.
        Ui.Run().AssertLoggedIn(id);
    }

    [Fact]
    public async Task AutoLogin_ThatFails_ShowsTheFailureAndTurnsAutoLoginOff()
    {
        string id = StubServer.NewUser(Password);
        LogInWithAutoLogin(id);
        // Changing the password behind the saved settings makes the next automatic login fail.
        await ApiService.ChangeMyPasswordAsync(id, Password, "changedElsewhere");

        // Starts as true so that the final check fails if the step never ran before the timeout.
        bool autoLoginTicked = true;
        string password = null;
        Ui ui = Ui.Run(u =>
        {
            // The window is enabled again once the failed login has run to its end.
            if (u.Captions.Count == 0 || !u.Form.Enabled) return false;
            autoLoginTicked = Ui.Get<CheckBox>(u.Form, "chk_AutoLogin").Checked;
            password = Ui.Get<TextBox>(u.Form, "txt_Login_Password").Text;
            u.Form.Close();
            return true;
        });

        Assert.Equal(new[] { "로그인 실패" }, ui.Captions);
        Assert.NotEqual(DialogResult.OK, ui.Result);
        Assert.False(autoLoginTicked);
        Assert.Equal("", password);
        // A failed automatic login turns the setting off and clears the saved password, but keeps
        // the saved ID.
        Assert.False(Settings.Default.AutoLogin);
        Assert.Equal("", Settings.Default.SavedUserPassword);
        Assert.Equal(id, Settings.Default.SavedUserID);
    }
}
