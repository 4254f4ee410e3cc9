/*
 * Two WinForms dialogs handle sign-in and sign-up through ApiService. Login fills in a saved ID
 * and password from Settings on Load, may log in once on Shown, and after a successful LoginAsync
 * call saves or clears those settings, fills the LoggedInUser properties and closes with
 * DialogResult.OK. The saved password is kept as Base64 of ProtectedData output scoped to the
 * current Windows user, so only Decrypt, or CallDecrypt from outside, can read it back.
 * RegisterForm checks the sign-up fields, sends them through RegisterAsync and closes with OK on
 * success, while Login stays hidden behind it. Password recovery asks for an email, fetches its
 * hint question, then sends the answer to be verified.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using namecard3.Properties;
// 데이터 보호 암호화 네임스페이스
using System.Security.Cryptography;
// InputBox 사용을 위해 추가
using Microsoft.VisualBasic;

namespace Namecard3
{
    /// <summary>
    /// Results reach the caller only through DialogResult and the three LoggedInUser properties,
    /// which stay null unless a login succeeded.
    /// </summary>
    public class Login : Form
    {
        // =======================================================================
        // DataProtection을 사용한 암호화 (DPAPI)
        // =======================================================================
        // 간단한 엔트로피(Salt)를 추가하여 보안 강화 (선택 사항이지만 권장됨)
        private static readonly byte[] s_entropy = { 0, 0, 0, 0, 0, 0, 0, 0 };

        // 비밀번호 암호화 (Encrypt)
        private string Encrypt(string plainText)
        {
            // Null or empty input gives "" instead of a ciphertext, so nothing is passed to
            // ProtectedData for a blank password.
            if (string.IsNullOrEmpty(plainText)) return "";
            // Only CryptographicException is caught; if Encrypt returns "", that "" is what gets
            // saved, and the next Load leaves the password box empty.
            try
            {
                // 문자열을 바이트 배열로 변환
                byte[] data = Encoding.UTF8.GetBytes(plainText);

                // Windows 사용자 계정 별로 암호화 (DataProtectionScope.CurrentUser)
                // 옵션을 CurrentUser로 설정하면, 로그인한 윈도우 계정만 이 데이터를 복호화할 수 있음 (매우 안전)
                byte[] encryptedData = ProtectedData.Protect(data, s_entropy, DataProtectionScope.CurrentUser);

                // 암호화된 바이트 배열을 저장을 위해 Base64 문자열로 변환
                return Convert.ToBase64String(encryptedData);
            }
            catch (CryptographicException)
            {
                // 암호화 실패 시 빈 문자열 반환
                return "";
            }
        }

        // 비밀번호 복호화 (Decrypt)
        private string Decrypt(string encryptedText)
        {
            // A blank stored value skips both Base64 decoding and ProtectedData.
            if (string.IsNullOrEmpty(encryptedText)) return "";
            // Only CryptographicException is caught here; a FormatException from a non-Base64
            // string goes to the caller, and in LoginForm_Load the outer catch absorbs it.
            try
            {
                // Base64 문자열을 다시 바이트 배열로 변환
                byte[] encryptedData = Convert.FromBase64String(encryptedText);

                // 윈도우 계정 기반으로 복호화
                byte[] data = ProtectedData.Unprotect(encryptedData, s_entropy, DataProtectionScope.CurrentUser);

                // 바이트 배열을 원래 문자열로 변환
                return Encoding.UTF8.GetString(data);
            }
            catch (CryptographicException)
            {
                // 복호화 실패 시(예: 다른 컴퓨터 설정을 가져온 경우) 빈 문자열 반환
                return "";
            }
        }
        // =======================================================================

        private IContainer components;

        // 로그인 폼 멤버 변수
        private Button btn_Login;
        private Button btn_GoToRegister;
        private Label link_FindPassword;
        private CheckBox chk_Remember; // ID/PW 기억하기
        private TextBox txt_Login_Password;
        private Label label2;
        private TextBox txt_Login_ID;
        private Label label1;
        private CheckBox chk_AutoLogin; // 자동 로그인 체크박스


        // 로그인 성공 시 사용자 정보를 Form1에 전달하기 위한 속성
        public string LoggedInUserID { get; private set; }
        public string LoggedInUserName { get; private set; }
        public string LoggedInUserType { get; private set; }

        // 외부에서 Login 폼 내부의 Decrypt 메서드를 호출하기 위한 공개 헬퍼 메서드
        public string CallDecrypt(string encryptedText)
        {
            // Uses the same current-user scope as Encrypt, so it returns the password only for
            // values written under the same Windows account; otherwise it returns "".
            return Decrypt(encryptedText);
        }

        // (생성자)
        public Login()
        {
            // Handlers are attached after InitializeComponent creates the controls; Load runs
            // before Shown, so the boxes are filled before the auto-login check reads them.
            InitializeComponent();
            this.Load += new EventHandler(LoginForm_Load);
            this.Shown += new EventHandler(LoginForm_Shown);
            // Pressing Enter anywhere on the form runs btn_Login_Click.
            this.AcceptButton = this.btn_Login;
        }

        // 폼 로드 시 저장된 ID/PW를 확인하는 함수
        private void LoginForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Auto-login is restored first. Ticking it fires chk_AutoLogin_CheckedChanged,
                // which ticks chk_Remember. The branch below then unticks chk_Remember again if no ID is
                // saved.
                chk_AutoLogin.Checked = Settings.Default.AutoLogin;

                // Only a non-empty saved ID ticks Remember and moves focus to the password box, so
                // the user can type the password straight away.
                if (!string.IsNullOrEmpty(Settings.Default.SavedUserID))
                {
                    txt_Login_ID.Text = Settings.Default.SavedUserID;
                    chk_Remember.Checked = true;

                    txt_Login_Password.Select();
                }
                else
                {
                    chk_Remember.Checked = false;
                }

                // The password is restored on its own, even with no saved ID; a failed decrypt
                // gives "" and leaves the box untouched.
                if (!string.IsNullOrEmpty(Settings.Default.SavedUserPassword))
                {
                    string decryptedPassword = Decrypt(Settings.Default.SavedUserPassword);
                    if (!string.IsNullOrEmpty(decryptedPassword))
                    {
                        txt_Login_Password.Text = decryptedPassword;
                    }
                }
            }
            catch (Exception)
            {
                // 설정 값이 비정상일 경우 무시
            }
        }

        // 자동 로그인: 저장된 설정으로 ID와 비밀번호가 채워져 있으면 처음 표시된 직후 한 번 로그인
        private void LoginForm_Shown(object sender, EventArgs e)
        {
            // All three conditions are needed, so an AutoLogin flag with a blank ID or password
            // leaves the form open for manual entry.
            if (chk_AutoLogin.Checked && !string.IsNullOrEmpty(txt_Login_ID.Text) && !string.IsNullOrEmpty(txt_Login_Password.Text))
            {
                // Called directly rather than through a click; because the handler is async void,
                // Shown returns at its first await.
                btn_Login_Click(btn_Login, EventArgs.Empty);
            }
        }

        // 자동 로그인 실패 시 자동 로그인 설정을 초기화하는 헬퍼 함수
        private void ResetAutoLoginSettings()
        {
            // 자동 로그인 정보 초기화 및 체크박스 언체크
            Settings.Default.SavedUserPassword = "";
            Settings.Default.AutoLogin = false;
            // Saved at once, so the next launch neither retries auto-login nor finds the old
            // password.
            Settings.Default.Save();

            // UI에 반영
            chk_AutoLogin.Checked = false;
            txt_Login_Password.Text = ""; // 로그인 실패로 인해 비밀번호 필드 비우기
        }

        /// <summary>
        /// Validates input, awaits LoginAsync, then saves the remember and auto-login settings and
        /// closes the form on success, or shows the message and possibly resets auto-login on
        /// failure.
        /// </summary>
        private async void btn_Login_Click(object sender, EventArgs e)
        {
            // Only the ID is trimmed; the password is sent as typed, though a whitespace-only
            // password is still rejected below.
            string id = txt_Login_ID.Text.Trim();
            string password = txt_Login_Password.Text;

            if (string.IsNullOrWhiteSpace(id) || string.IsNullOrWhiteSpace(password))
            {
                MessageBox.Show("ID와 비밀번호를 입력하세요.", "입력 오류", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Disabling the form blocks a second login while the request is pending; the finally
            // block turns it back on after any outcome, including an exception.
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // ApiService 사용
                var (success, message, userInfo) = await ApiService.LoginAsync(id, password);

                // Success also needs a non-null userInfo, because its fields are copied into the
                // properties below.
                if (success && userInfo != null)
                {
                    if (chk_Remember.Checked)
                    {
                        Settings.Default.SavedUserID = id;
                        // Only the encrypted form is written; if Encrypt fails, an empty password
                        // is saved and the ID alone is remembered.
                        Settings.Default.SavedUserPassword = Encrypt(password);
                    }
                    else
                    {
                        Settings.Default.SavedUserID = "";
                        Settings.Default.SavedUserPassword = "";
                    }

                    // chk_Remember can be unticked after auto-login is ticked, so AutoLogin may be
                    // saved true while the ID and password are cleared.
                    Settings.Default.AutoLogin = chk_AutoLogin.Checked;
                    // One Save call stores the ID, password and AutoLogin changes together.
                    Settings.Default.Save();

                    this.LoggedInUserID = userInfo.Id;
                    this.LoggedInUserName = userInfo.Name;
                    this.LoggedInUserType = userInfo.UserType; // UserType 저장

                    // Setting DialogResult before Close lets the caller's ShowDialog return OK.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // When the service gives no message, a fixed fallback text is shown.
                    MessageBox.Show(message ?? "로그인에 실패했습니다.", "로그인 실패", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // 로그인 실패 시 자동 로그인 설정을 초기화
                    if (chk_AutoLogin.Checked)
                    {
                        // Runs both for a failed auto-login started from Shown and for a manual
                        // attempt with the box ticked; the saved ID is kept and only the password
                        // and flag are cleared.
                        ResetAutoLoginSettings();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from LoginAsync only show a message; no setting is changed.
                MessageBox.Show("로그인 중 오류 발생: " + ex.Message);
            }
            finally
            {
                this.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        // (회원가입 클릭)
        private void btn_GoToRegister_Click(object sender, EventArgs e)
        {
            // The using block disposes RegisterForm after its modal run; Login is hidden during it
            // and shown again whatever the result.
            using (var regForm = new RegisterForm())
            {
                this.Hide();
                // On success only a notice is shown; the new ID is not copied into the login box.
                if (regForm.ShowDialog() == DialogResult.OK)
                {
                    MessageBox.Show("회원가입 성공! 로그인해주세요.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                this.Show();
            }
        }

        // 비밀번호 찾기 클릭 이벤트 (힌트 질문 기반)
        private async void link_FindPassword_Click(object sender, EventArgs e)
        {
            // 1단계: 이메일 입력
            string suggestedEmail = (txt_Login_ID.Text != null && txt_Login_ID.Text.Contains("@")) ? txt_Login_ID.Text : "";
            // The ID box is offered as the default only when it contains '@'; InputBox returns ""
            // on Cancel, so Cancel and a blank entry both end the flow on the next line.
            string email = Interaction.InputBox("가입 시 등록한 이메일 주소를 입력하세요:", "비밀번호 찾기 (1/3)", suggestedEmail);
            if (string.IsNullOrWhiteSpace(email)) return;

            // 2단계: 힌트 질문 가져오기
            var (success, message, hintQuestion) = await ApiService.GetPasswordHintAsync(email);

            // An empty hint question is treated as a failure, even when success is true.
            if (!success || string.IsNullOrWhiteSpace(hintQuestion))
            {
                MessageBox.Show(message ?? "힌트 질문을 가져오지 못했습니다.", "오류", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 3단계: 힌트 답변 입력
            string answer = Interaction.InputBox($"힌트 질문:\n\n{hintQuestion}\n\n위 질문에 대한 답변을 입력하세요:", "비밀번호 찾기 (2/3)", "");
            // A blank answer is not sent to the server.
            if (string.IsNullOrWhiteSpace(answer)) return;

            // 4단계: 답변 검증 및 임시 비밀번호 발급
            this.Enabled = false;
            // The form is disabled only while the answer is being verified, not during the hint
            // lookup above.
            this.Cursor = Cursors.WaitCursor;

            var (verifySuccess, verifyMessage) = await ApiService.VerifyHintAnswerAsync(email, answer);

            // The form is turned back on before the result box so the user can act on it.
            this.Enabled = true;
            this.Cursor = Cursors.Default;

            if (verifySuccess)
            {
                MessageBox.Show(verifyMessage ?? "임시 비밀번호가 발급되었습니다.", "성공", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(verifyMessage ?? "힌트 답변 검증 실패", "실패", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only ticking forces Remember on; unticking auto-login leaves Remember alone. Setting
        /// Checked in LoginForm_Load also fires this handler.
        /// </summary>
        private void chk_AutoLogin_CheckedChanged(object sender, EventArgs e)
        {
            // 자동 로그인이 체크되면 '기억하기'도 강제로 체크 (UX 개선)
            if (chk_AutoLogin.Checked)
            {
                chk_Remember.Checked = true;
            }
        }

        /// <summary>
        /// Disposes the designer container when it exists, then the form's controls through the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, their positions and tab order, and wires the Click and
        /// CheckedChanged handlers, so renaming a handler means updating its line here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Login));
            this.btn_Login = new Button();
            this.btn_GoToRegister = new Button();
            this.link_FindPassword = new Label();
            this.chk_Remember = new CheckBox();
            this.txt_Login_Password = new TextBox();
            this.label2 = new Label();
            this.txt_Login_ID = new TextBox();
            this.label1 = new Label();
            this.chk_AutoLogin = new CheckBox();
            this.SuspendLayout();
            // 
            // btn_Login
            // 
            this.btn_Login.BackColor = Color.Lime;
            this.btn_Login.ForeColor = SystemColors.ActiveCaptionText;
            this.btn_Login.Location = new Point(218, 131);
            this.btn_Login.Name = "btn_Login";
            this.btn_Login.Size = new Size(75, 33);
            this.btn_Login.TabIndex = 15;
            this.btn_Login.Text = "로그인";
            this.btn_Login.UseVisualStyleBackColor = false;
            this.btn_Login.Click += new EventHandler(this.btn_Login_Click);
            // 
            // btn_GoToRegister
            // 
            this.btn_GoToRegister.BackColor = Color.Blue;
            this.btn_GoToRegister.ForeColor = Color.White;
            this.btn_GoToRegister.Location = new Point(110, 131);
            this.btn_GoToRegister.Name = "btn_GoToRegister";
            this.btn_GoToRegister.Size = new Size(75, 33);
            this.btn_GoToRegister.TabIndex = 14;
            this.btn_GoToRegister.Text = "회원가입";
            this.btn_GoToRegister.UseVisualStyleBackColor = false;
            this.btn_GoToRegister.Click += new EventHandler(this.btn_GoToRegister_Click);
            // 
            // link_FindPassword
            // 
            this.link_FindPassword.AutoSize = true;
            this.link_FindPassword.Font = new Font("굴림", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(129)));
            this.link_FindPassword.ForeColor = Color.Blue;
            this.link_FindPassword.Location = new Point(212, 80);
            this.link_FindPassword.Name = "link_FindPassword";
            this.link_FindPassword.Size = new Size(81, 12);
            this.link_FindPassword.TabIndex = 13;
            this.link_FindPassword.Text = "패스워드 찾기";
            this.link_FindPassword.Click += new EventHandler(this.link_FindPassword_Click);
            // 
            // chk_Remember
            // 
            this.chk_Remember.AutoSize = true;
            this.chk_Remember.Location = new Point(110, 79);
            this.chk_Remember.Name = "chk_Remember";
            this.chk_Remember.Size = new Size(87, 16);
            this.chk_Remember.TabIndex = 12;
            this.chk_Remember.Text = "ID/PW 기억";
            this.chk_Remember.UseVisualStyleBackColor = true;
            // 
            // txt_Login_Password
            // 
            this.txt_Login_Password.Location = new Point(110, 51);
            this.txt_Login_Password.Name = "txt_Login_Password";
            this.txt_Login_Password.PasswordChar = '*';
            this.txt_Login_Password.Size = new Size(183, 21);
            this.txt_Login_Password.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(51, 54);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "패스워드";
            // 
            // txt_Login_ID
            // 
            this.txt_Login_ID.Location = new Point(110, 24);
            this.txt_Login_ID.Name = "txt_Login_ID";
            this.txt_Login_ID.Size = new Size(183, 21);
            this.txt_Login_ID.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(88, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(16, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "ID";
            // 
            // chk_AutoLogin
            // 
            this.chk_AutoLogin.AutoSize = true;
            this.chk_AutoLogin.Location = new Point(110, 102);
            this.chk_AutoLogin.Name = "chk_AutoLogin";
            this.chk_AutoLogin.Size = new Size(84, 16);
            this.chk_AutoLogin.TabIndex = 16;
            this.chk_AutoLogin.Text = "자동로그인";
            this.chk_AutoLogin.UseVisualStyleBackColor = true;
            this.chk_AutoLogin.CheckedChanged += new EventHandler(this.chk_AutoLogin_CheckedChanged);
            // 
            // Login
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(348, 186);
            this.Controls.Add(this.chk_AutoLogin);
            this.Controls.Add(this.btn_Login);
            this.Controls.Add(this.btn_GoToRegister);
            this.Controls.Add(this.link_FindPassword);
            this.Controls.Add(this.chk_Remember);
            this.Controls.Add(this.txt_Login_Password);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_Login_ID);
            this.Controls.Add(this.label1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Login";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "zentezo Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    // 회원가입 폼 (WinForms)
    public class RegisterForm : Form
    {
        private IContainer components;

        // 회원가입 폼 멤버 변수
        private ComboBox cmb_Reg_Hint;
        private Label label10;
        private Button btn_Cancel;
        private Button btn_Register;
        private TextBox txt_Reg_HintAnswer;
        private Label label9;
        private Label label8;
        private TextBox txt_Reg_Email;
        private Label label7;
        private TextBox txt_Reg_HP;
        private Label label6;
        private TextBox txt_Reg_Name;
        private Label label5;
        private TextBox txt_Reg_Sangho;
        private Label label4;
        private TextBox txt_Reg_PasswordConfirm;
        private Label label3;
        private TextBox txt_Reg_Password;
        private Label label2;
        private TextBox txt_Reg_ID;
        private Label label1;

        // (생성자)
        public RegisterForm()
        {
            // cmb_Reg_Hint is created in InitializeComponent, so it must run before the items are
            // added.
            InitializeComponent();

            // 패스워드 힌트 질문 목록 추가
            cmb_Reg_Hint.Items.Add("가장 기억에 남는 보물은?");
            cmb_Reg_Hint.Items.Add("어머니의 성함은?");
            cmb_Reg_Hint.Items.Add("졸업한 초등학교의 이름은?");
            cmb_Reg_Hint.Items.Add("가장 좋아하는 음식은?");
            cmb_Reg_Hint.Items.Add("자신만의 좌우명은?");
            // DropDownList limits the hint to the listed questions; with index 0 preselected,
            // hintQuestion is never empty while these items exist.
            cmb_Reg_Hint.DropDownStyle = ComboBoxStyle.DropDownList;
            if (cmb_Reg_Hint.Items.Count > 0)
            {
                cmb_Reg_Hint.SelectedIndex = 0;
            }
        }

        // (회원가입 버튼 클릭)
        private async void btn_Register_Click(object sender, EventArgs e)
        {
            // Every text field except the two passwords is trimmed, so the passwords are compared
            // exactly as typed.
            string id = txt_Reg_ID.Text.Trim();
            string password = txt_Reg_Password.Text;
            string passConfirm = txt_Reg_PasswordConfirm.Text;
            string sangho = txt_Reg_Sangho.Text.Trim();
            string hp = txt_Reg_HP.Text.Trim();
            string email = txt_Reg_Email.Text.Trim();
            string name = txt_Reg_Name.Text.Trim();
            // A missing selection becomes "", which the required-field check below rejects.
            string hintQuestion = cmb_Reg_Hint.SelectedItem?.ToString() ?? "";
            string hintAnswer = txt_Reg_HintAnswer.Text.Trim();
            // Always sent as an empty value.
            string bigo = "";

            // Checks run in order: ID and password, then matching passwords, then name and hint;
            // HP, email and company name are not required here.
            if (string.IsNullOrWhiteSpace(id) || string.IsNullOrWhiteSpace(password))
            {
                MessageBox.Show("ID와 비밀번호는 필수 항목입니다.", "입력 오류", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The comparison is exact: "abc" and "abc " count as different passwords.
            if (password != passConfirm)
            {
                MessageBox.Show("비밀번호가 일치하지 않습니다. 다시 확인해주세요.", "입력 오류", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(hintQuestion) || string.IsNullOrWhiteSpace(hintAnswer))
            {
                MessageBox.Show("이름, 힌트 질문, 힌트 답변은 필수 항목입니다.\n(비밀번호 찾기에 사용됩니다)", "입력 오류", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Disabling the form and changing the button text stop a second submission while
            // RegisterAsync runs.
            this.Enabled = false;
            btn_Register.Text = "등록 중...";

            // ApiService 사용
            var (success, message) = await ApiService.RegisterAsync(id, password, hp, email, sangho, name, hintQuestion, hintAnswer, bigo);

            // Restored before the result is shown, so a failed attempt can be corrected and sent
            // again.
            this.Enabled = true;
            btn_Register.Text = "회원가입";

            if (success)
            {
                // The service message is shown as returned, with no fallback text.
                MessageBox.Show(message, "성공", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show(message, "실패", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // (취소 버튼 클릭)
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel makes Login's ShowDialog return something other than OK, so no success notice
            // appears.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RegisterForm));
            this.cmb_Reg_Hint = new ComboBox();
            this.label10 = new Label();
            this.btn_Cancel = new Button();
            this.btn_Register = new Button();
            this.txt_Reg_HintAnswer = new TextBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.txt_Reg_Email = new TextBox();
            this.label7 = new Label();
            this.txt_Reg_HP = new TextBox();
            this.label6 = new Label();
            this.txt_Reg_Name = new TextBox();
            this.label5 = new Label();
            this.txt_Reg_Sangho = new TextBox();
            this.label4 = new Label();
            this.txt_Reg_PasswordConfirm = new TextBox();
            this.label3 = new Label();
            this.txt_Reg_Password = new TextBox();
            this.label2 = new Label();
            this.txt_Reg_ID = new TextBox();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // cmb_Reg_Hint
            // 
            this.cmb_Reg_Hint.FormattingEnabled = true;
            this.cmb_Reg_Hint.Location = new Point(139, 235);
            this.cmb_Reg_Hint.Name = "cmb_Reg_Hint";
            this.cmb_Reg_Hint.Size = new Size(211, 20);
            this.cmb_Reg_Hint.TabIndex = 36;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(12, 9);
            this.label10.Name = "label10";
            this.label10.Size = new Size(353, 12);
            this.label10.TabIndex = 41;
            this.label10.Text = "누리소프트에 가입하기 위해 아래 내용을 빠짐없이 입력해주세요";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = Color.LightCoral;
            this.btn_Cancel.Location = new Point(275, 304);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 34);
            this.btn_Cancel.TabIndex = 40;
            this.btn_Cancel.Text = "취소";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Register
            // 
            this.btn_Register.BackColor = Color.MediumSpringGreen;
            this.btn_Register.Location = new Point(182, 304);
            this.btn_Register.Name = "btn_Register";
            this.btn_Register.Size = new Size(75, 34);
            this.btn_Register.TabIndex = 39;
            this.btn_Register.Text = "회원가입";
            this.btn_Register.UseVisualStyleBackColor = false;
            this.btn_Register.Click += new EventHandler(this.btn_Register_Click);
            // 
            // txt_Reg_HintAnswer
            // 
            this.txt_Reg_HintAnswer.Location = new Point(139, 261);
            this.txt_Reg_HintAnswer.Name = "txt_Reg_HintAnswer";
            this.txt_Reg_HintAnswer.Size = new Size(211, 21);
            this.txt_Reg_HintAnswer.TabIndex = 38;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(73, 264);
            this.label9.Name = "label9";
            this.label9.Size = new Size(57, 12);
            this.label9.TabIndex = 37;
            this.label9.Text = "힌트 답변";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(21, 237);
            this.label8.Name = "label8";
            this.label8.Size = new Size(109, 12);
            this.label8.TabIndex = 35;
            this.label8.Text = "패스워드 힌트 질문";
            // 
            // txt_Reg_Email
            // 
            this.txt_Reg_Email.Location = new Point(139, 207);
            this.txt_Reg_Email.Name = "txt_Reg_Email";
            this.txt_Reg_Email.Size = new Size(211, 21);
            this.txt_Reg_Email.TabIndex = 34;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(87, 210);
            this.label7.Name = "label7";
            this.label7.Size = new Size(43, 12);
            this.label7.TabIndex = 33;
            this.label7.Text = "E-mail";
            // 
            // txt_Reg_HP
            // 
            this.txt_Reg_HP.Location = new Point(139, 180);
            this.txt_Reg_HP.Name = "txt_Reg_HP";
            this.txt_Reg_HP.Size = new Size(211, 21);
            this.txt_Reg_HP.TabIndex = 32;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(109, 183);
            this.label6.Name = "label6";
            this.label6.Size = new Size(21, 12);
            this.label6.TabIndex = 31;
            this.label6.Text = "HP";
            // 
            // txt_Reg_Name
            // 
            this.txt_Reg_Name.Location = new Point(139, 153);
            this.txt_Reg_Name.Name = "txt_Reg_Name";
            this.txt_Reg_Name.Size = new Size(211, 21);
            this.txt_Reg_Name.TabIndex = 30;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(101, 156);
            this.label5.Name = "label5";
            this.label5.Size = new Size(29, 12);
            this.label5.TabIndex = 29;
            this.label5.Text = "이름";
            // 
            // txt_Reg_Sangho
            // 
            this.txt_Reg_Sangho.Location = new Point(139, 126);
            this.txt_Reg_Sangho.Name = "txt_Reg_Sangho";
            this.txt_Reg_Sangho.Size = new Size(211, 21);
            this.txt_Reg_Sangho.TabIndex = 28;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(101, 129);
            this.label4.Name = "label4";
            this.label4.Size = new Size(29, 12);
            this.label4.TabIndex = 27;
            this.label4.Text = "상호";
            // 
            // txt_Reg_PasswordConfirm
            // 
            this.txt_Reg_PasswordConfirm.Location = new Point(139, 99);
            this.txt_Reg_PasswordConfirm.Name = "txt_Reg_PasswordConfirm";
            this.txt_Reg_PasswordConfirm.PasswordChar = '*';
            this.txt_Reg_PasswordConfirm.Size = new Size(211, 21);
            this.txt_Reg_PasswordConfirm.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(49, 102);
            this.label3.Name = "label3";
            this.label3.Size = new Size(81, 12);
            this.label3.TabIndex = 25;
            this.label3.Text = "패스워드 확인";
            // 
            // txt_Reg_Password
            // 
            this.txt_Reg_Password.Location = new Point(139, 72);
            this.txt_Reg_Password.Name = "txt_Reg_Password";
            this.txt_Reg_Password.PasswordChar = '*';
            this.txt_Reg_Password.Size = new Size(211, 21);
            this.txt_Reg_Password.TabIndex = 24;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(77, 75);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 23;
            this.label2.Text = "패스워드";
            // 
            // txt_Reg_ID
            // 
            this.txt_Reg_ID.Location = new Point(139, 45);
            this.txt_Reg_ID.Name = "txt_Reg_ID";
            this.txt_Reg_ID.Size = new Size(211, 21);
            this.txt_Reg_ID.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(114, 48);
            this.label1.Name = "label1";
            this.label1.Size = new Size(16, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "ID";
            // 
            // RegisterForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(383, 350);
            this.Controls.Add(this.cmb_Reg_Hint);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Register);
            this.Controls.Add(this.txt_Reg_HintAnswer);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txt_Reg_Email);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txt_Reg_HP);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txt_Reg_Name);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txt_Reg_Sangho);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_Reg_PasswordConfirm);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_Reg_Password);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_Reg_ID);
            this.Controls.Add(this.label1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RegisterForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "RegisterForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
