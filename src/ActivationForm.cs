/*
 * Collects an 18-character key typed into six three-character boxes and checks it with
 * LicenseManager on every keystroke. Each TextChanged event rebuilds the key and stores the
 * ValidateKey code in keyResult. It then shows either the accept button or an error line, and
 * moves focus on once a box is full. AcceptButton_Click reads that same keyResult to choose
 * between SendMessage, for code 99, and the HandleKeyType path, which may ask for a name before
 * logging remotely. The public Accepted and Registered flags report the outcome to whoever showed
 * the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

public sealed class ActivationForm : Form
{
    /// <summary>
    /// The box last entered, set by KeyBox_Enter; TextChanged uses it to pick which box gets focus
    /// next.
    /// </summary>
    private TextBox currentBox;
    private IContainer components;
    private Label promptLabel;
    private TextBox keyBox1;
    private Button acceptButton;
    private TextBox keyBox2;
    private Label dashLabel1;
    private Label versionLabel;
    private Button exitButton;
    private PictureBox logoPictureBox;
    private Label errorLabel;
    /// <summary>
    /// Set only in AcceptButton_Click, after the remote call, by comparing licenseKey with lastKey.
    /// </summary>
    public bool Accepted;
    private TextBox keyBox3;
    private Label dashLabel2;
    private TextBox keyBox4;
    private TextBox keyBox5;
    private Label dashLabel3;
    private Label dashLabel4;
    private Label dashLabel5;
    private TextBox keyBox6;
    /// <summary>
    /// Set true only when the resend confirmation in ResendYesButton_Click is accepted.
    /// </summary>
    public bool Registered;
    private Panel resendPanel;
    private Button resendYesButton;
    private Label currentKeyLabel;
    private Button resendNoButton;
    /// <summary>
    /// Last ValidateKey code. AcceptButton_Click trusts it because the accept button is only made
    /// visible right after TextChanged has set it.
    /// </summary>
    private int keyResult;
    private Panel keyPanel;
    public ActivationForm()
    {
        InitializeComponent();
        currentBox = keyBox1;
        ThemeManager.ApplyDarkTheme(this);
        // These colors are set after ApplyDarkTheme, so they take effect over whatever the theme
        // assigned.
        acceptButton.BackColor = Color.FromArgb(192, 255, 192);
        acceptButton.ForeColor = Color.Black;
        // The resend panel stays visible unless the license is restricted, and it also stays
        // visible when the state is AppVersionNotAllowed.
        if (LicenseManager.IsRestricted() && LicenseManager.licenseState != LicenseState.AppVersionNotAllowed)
        {
            resendPanel.Hide();
        }
    }

    private string GetKey()
    {
        // Joins the boxes without separators, so "123" in each of the six boxes gives
        // "123123123123123123"; partly filled boxes give a shorter string.
        return keyBox1.Text + keyBox2.Text + keyBox3.Text + keyBox4.Text + keyBox5.Text + keyBox6.Text;
    }

    private void KeyBox_TextChanged(object sender, EventArgs e)
    {
        var s = GetKey();
        // This returns before keyResult is updated and before focus moves, so keyResult keeps its
        // previous value. ShowError hides the accept button, so that old value cannot be acted on.
        if (s == LicenseManager.lastKey)
        {
            ShowError(ThemeManager.GetLocalizedString(455));
            return;
        }
        keyResult = LicenseManager.ValidateKey(s);
        // Code 99 gets a fixed button label, while codes 2, 3 and 4 get a label naming the key
        // type; both paths set the state to CodeOK.
        if (keyResult == 99)
        {
            acceptButton.Text = ThemeManager.GetLocalizedString(19120);//BUTTON ACCEPT!
            LicenseManager.licenseState = LicenseState.CodeOK;
            acceptButton.Show();
            errorLabel.Hide();
        }
        else
        {
            if (keyResult == 2 || keyResult == 3 || keyResult == 4)
            {
                acceptButton.Text = ThemeManager.GetLocalizedString(454) + ": " + LicenseManager.GetKeyTypeName(keyResult);
                if (LicenseManager.upgradeLevel > 0)
                {
                    // The upgrade level offsets the string id, so level 1 adds string 19130 and
                    // level 2 adds string 19131.
                    acceptButton.Text += "\r\n" + ThemeManager.GetLocalizedString(19129 + LicenseManager.upgradeLevel);
                }
                LicenseManager.licenseState = LicenseState.CodeOK;
                acceptButton.Show();
                errorLabel.Hide();
            }
            else
            {
                acceptButton.Hide();
            }
        }
        // Errors are judged only when all six boxes hold three characters. Any shorter key falls
        // to the else branch, which hides both the error and the accept button.
        if (keyBox1.Text.Length == 3 && keyBox2.Text.Length == 3 && keyBox3.Text.Length == 3 && keyBox4.Text.Length == 3 && keyBox5.Text.Length == 3 && keyBox6.Text.Length == 3)
        {
            // A complete key is rejected when it appears inside the looked-up string or when
            // validation returned 0.
            if (StringResolver.LookupString(1204582753).Contains(s) || keyResult == 0)
            {
                ShowError(ThemeManager.GetLocalizedString(455));
            }
            else
            {
                if (keyResult == 14 || keyResult == 15 || keyResult == 16)
                {
                    // For example, 15 shows string 19122 followed by 19124.
                    ShowError(ThemeManager.GetLocalizedString(19107 + keyResult) + "\r\n" + ThemeManager.GetLocalizedString(19124));
                }
                else
                {
                    if (keyResult == 114 || keyResult == 115 || keyResult == 116)
                    {
                        // 115 also maps to string 19122 (19007 + 115), so 15 and 115 share a first
                        // line and differ only in the second (19124 against 19125).
                        ShowError(ThemeManager.GetLocalizedString(19007 + keyResult) + "\r\n" + ThemeManager.GetLocalizedString(19125));
                    }
                    else
                    {
                        errorLabel.Hide();
                    }
                }
            }
        }
        else
        {
            errorLabel.Hide();
            acceptButton.Hide();
        }
        // Filling keyBox6 moves focus nowhere. Focusing the next box runs KeyBox_Enter, which
        // empties that box and, if it held text, fires this handler again with a shorter key.
        if (currentBox.Text.Length == 3)
        {
            if (currentBox == keyBox1)
            {
                keyBox2.Focus();
            }
            else
            {
                if (currentBox == keyBox2)
                {
                    keyBox3.Focus();
                }
                else
                {
                    if (currentBox == keyBox3)
                    {
                        keyBox4.Focus();
                    }
                    else
                    {
                        if (currentBox == keyBox4)
                        {
                            keyBox5.Focus();
                        }
                        else
                        {
                            if (currentBox == keyBox5)
                            {
                                keyBox6.Focus();
                            }
                        }
                    }
                }
            }
        }
    }

    private void ShowError(string s)
    {
        errorLabel.Text = s;
        errorLabel.Show();
        // Every error hides the accept button, so no error state can be accepted.
        acceptButton.Hide();
    }

    private void ActivationForm_Load(object sender, EventArgs e)
    {
        versionLabel.Text = LicenseManager.GetKeyTypeLabel() + "\r\n" + ThemeManager.GetLocalizedString(408) + ": " + BoothScreens.AssemblyVersion.Major.ToString() + "." + BoothScreens.AssemblyVersion.Minor.ToString() + "." + BoothScreens.AssemblyVersion.Build.ToString();
        // The current key and its expiry date are shown only when a key is already stored. The
        // expiry line is also skipped when the date is DateTime.MinValue.
        if (LicenseManager.licenseKey != string.Empty)//RESEND
        {
            currentKeyLabel.Text = ThemeManager.GetLocalizedString(21) + ": " + LicenseManager.FormatKey(LicenseManager.licenseKey) + "\r\n";
            if (LicenseManager.licenseExpires != DateTime.MinValue)
            {
                currentKeyLabel.Text += ThemeManager.GetLocalizedString(19103) + LicenseManager.licenseExpires.ToShortDateString();
            }
        }
        logoPictureBox.Image = (Image)BoothScreens.GetLogo(true);
        LicenseManager.SaveState();
    }

    private void AcceptButton_Click(object sender, EventArgs e)
    {
        // Without a connection the click does nothing at all, and the form stays open.
        if (BoothScreens.HasInternetConnection(true))
        {
            Cursor = Cursors.WaitCursor;
            if (keyResult == 99)
            {
                // Sends the new key together with the stored one, then closes without setting
                // Accepted.
                LicenseManager.SendMessage(GetKey(), LicenseManager.licenseKey);
                Close();
            }
            else
            {
                // licenseKey is replaced before HandleKeyType reads it, so cancelling the name
                // dialog below leaves the new key stored with the form still open.
                LicenseManager.licenseKey = GetKey();
                if (!LicenseManager.HandleKeyType(true))
                {
                    if (LicenseManager.upgradeLevel == 0)
                    {
                        var s = LicenseManager.registeredTo;
                        // Repeats until a name that is not empty after trimming is entered;
                        // cancelling returns at once.
                        while (true)
                        {
                            if (BoothScreens.ShowInputDialog(ThemeManager.GetLocalizedString(59), ThemeManager.GetLocalizedString(19147), 40, ref s, true, false) == DialogResult.OK)
                            {
                                s = s.Trim();
                                if (s != string.Empty)
                                {
                                    break;
                                }
                                else
                                {
                                    Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(19148), false, false, false);
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        Cursor = Cursors.WaitCursor;
                        LicenseManager.LogRemote(LicenseManager.licenseKey, true, s);
                    }
                    else
                    {
                        // When upgradeLevel is above zero, the new key and lastKey are sent in
                        // place of a name.
                        LicenseManager.NotifyRemote(LicenseManager.licenseKey, LicenseManager.lastKey);
                    }
                    // the server's registration of the key (LicenseManager.RegisterKey) makes it the last key
                    Accepted = LicenseManager.licenseKey == LicenseManager.lastKey;
                    Close();
                }
            }
        }
    }

    private void ExitButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void KeyBox_Enter(object sender, EventArgs e)
    {
        currentBox = sender as TextBox;
        // Entering a box discards its contents, so clicking back into a filled box means retyping
        // that group.
        currentBox.Text = string.Empty;
    }

    private void ResendYesButton_Click(object sender, EventArgs e)
    {
        if (Dialogs2.Confirm(ThemeManager.GetLocalizedString(461)))
        {
            Cursor = Cursors.WaitCursor;
            BoothScreens.SerialCode = true;
            LicenseManager.SetRemoteFlag(LicenseManager.licenseKey, true);
            Registered = true;
            Close();
        }
    }

    private void KeyBox_KeyDown(object sender, KeyEventArgs e)
    {
        // Top-row and keypad digits pass through. Any other key is swallowed except Return, Back,
        // Left and Right; Return stays allowed so that the form's AcceptButton can fire.
        if ((e.KeyValue < (int)Keys.D0 || e.KeyValue > (int)Keys.D9) && (e.KeyValue < (int)Keys.NumPad0 || e.KeyValue > (int)Keys.NumPad9))
        {
            e.SuppressKeyPress = (e.KeyCode != Keys.Return && e.KeyCode != Keys.Back && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right);
        }
    }

    private void ActivationForm_Shown(object sender, EventArgs e)
    {
        // Initial focus goes to keyBox1 only when it is visible.
        if (keyBox1.Visible)
        {
            keyBox1.Focus();
        }
    }

    private void ResendNoButton_Click(object sender, EventArgs e)
    {
        Cursor = Cursors.WaitCursor;
        // Logs the stored key with an empty name and leaves the form open.
        LicenseManager.LogRemote(LicenseManager.licenseKey, true, string.Empty);
        Cursor = Cursors.Default;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    //
    //WINFORMS WIZARD
    //
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
        this.promptLabel = new Label();
        this.keyBox1 = new TextBox();
        this.acceptButton = new Button();
        this.keyBox2 = new TextBox();
        this.dashLabel1 = new Label();
        this.versionLabel = new Label();
        this.exitButton = new Button();
        this.logoPictureBox = new PictureBox();
        this.errorLabel = new Label();
        this.keyBox3 = new TextBox();
        this.dashLabel2 = new Label();
        this.keyBox4 = new TextBox();
        this.keyBox5 = new TextBox();
        this.dashLabel3 = new Label();
        this.dashLabel4 = new Label();
        this.dashLabel5 = new Label();
        this.keyBox6 = new TextBox();
        this.resendPanel = new Panel();
        this.resendNoButton = new Button();
        this.resendYesButton = new Button();
        this.currentKeyLabel = new Label();
        this.keyPanel = new Panel();
        ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
        this.resendPanel.SuspendLayout();
        this.keyPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // promptLabel
        // 
        this.promptLabel.BackColor = Color.Transparent;
        this.promptLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.promptLabel.ForeColor = Color.Black;
        this.promptLabel.Location = new Point(38, 3);
        this.promptLabel.Name = "kfbff1";
        this.promptLabel.Size = new Size(532, 27);
        this.promptLabel.TabIndex = 2;
        this.promptLabel.Tag = "19100";
        // 
        // keyBox1
        // 
        this.keyBox1.BackColor = Color.White;
        this.keyBox1.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox1.Font = new Font("Verdana", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.keyBox1.ForeColor = Color.Black;
        this.keyBox1.Location = new Point(38, 37);
        this.keyBox1.MaxLength = 3;
        this.keyBox1.Name = "kfbff1";
        this.keyBox1.Size = new Size(58, 31);
        this.keyBox1.TabIndex = 0;
        this.keyBox1.TextAlign = HorizontalAlignment.Center;
        this.keyBox1.TextChanged += new EventHandler(this.KeyBox_TextChanged);
        this.keyBox1.Enter += new EventHandler(this.KeyBox_Enter);
        this.keyBox1.KeyDown += new KeyEventHandler(this.KeyBox_KeyDown);
        // 
        // acceptButton
        // 
        this.acceptButton.BackColor = Color.FromArgb(192, 255, 192);
        this.acceptButton.Cursor = Cursors.Default;
        this.acceptButton.FlatAppearance.BorderSize = 0;
        this.acceptButton.FlatStyle = FlatStyle.Flat;
        this.acceptButton.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.acceptButton.ForeColor = Color.Black;
        this.acceptButton.Location = new Point(150, 257);
        this.acceptButton.Name = "kfbbf1";
        this.acceptButton.Size = new Size(442, 62);
        this.acceptButton.TabIndex = 49;
        this.acceptButton.UseVisualStyleBackColor = false;
        this.acceptButton.Visible = false;
        this.acceptButton.Click += new EventHandler(this.AcceptButton_Click);
        // 
        // keyBox2
        // 
        this.keyBox2.BackColor = Color.White;
        this.keyBox2.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox2.Font = new Font("Verdana", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.keyBox2.ForeColor = Color.Black;
        this.keyBox2.Location = new Point(127, 37);
        this.keyBox2.MaxLength = 3;
        this.keyBox2.Name = "kfbff11";
        this.keyBox2.Size = new Size(58, 31);
        this.keyBox2.TabIndex = 1;
        this.keyBox2.TextAlign = HorizontalAlignment.Center;
        this.keyBox2.TextChanged += new EventHandler(this.KeyBox_TextChanged);
        this.keyBox2.Enter += new EventHandler(this.KeyBox_Enter);
        this.keyBox2.KeyDown += new KeyEventHandler(this.KeyBox_KeyDown);
        // 
        // dashLabel1
        // 
        this.dashLabel1.AutoSize = true;
        this.dashLabel1.BackColor = Color.Transparent;
        this.dashLabel1.Font = new Font("Verdana", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.dashLabel1.ForeColor = Color.Black;
        this.dashLabel1.Location = new Point(99, 32);
        this.dashLabel1.Name = "kfbczz";
        this.dashLabel1.Size = new Size(25, 33);
        this.dashLabel1.TabIndex = 52;
        this.dashLabel1.Text = "-";
        // 
        // versionLabel
        // 
        this.versionLabel.BackColor = Color.Transparent;
        this.versionLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.versionLabel.ForeColor = Color.Black;
        this.versionLabel.Location = new Point(140, 17);
        this.versionLabel.Name = "kfbdzz";
        this.versionLabel.Size = new Size(579, 47);
        this.versionLabel.TabIndex = 53;
        // 
        // exitButton
        // 
        this.exitButton.BackColor = Color.Silver;
        this.exitButton.Cursor = Cursors.Default;
        this.exitButton.DialogResult = DialogResult.Cancel;
        this.exitButton.FlatAppearance.BorderSize = 0;
        this.exitButton.FlatStyle = FlatStyle.Flat;
        this.exitButton.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.exitButton.ForeColor = Color.Black;
        this.exitButton.Location = new Point(607, 266);
        this.exitButton.Name = "kfcbf2";
        this.exitButton.Size = new Size(107, 46);
        this.exitButton.TabIndex = 6;
        this.exitButton.Tag = "19";
        this.exitButton.Text = "Close";
        this.exitButton.UseVisualStyleBackColor = false;
        this.exitButton.Click += new EventHandler(this.ExitButton_Click);
        // 
        // logoPictureBox
        // 
        this.logoPictureBox.Location = new Point(14, 17);
        this.logoPictureBox.Name = "WebcamPictureBox1";
        this.logoPictureBox.Size = new Size(117, 115);
        this.logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        this.logoPictureBox.TabIndex = 151;
        this.logoPictureBox.TabStop = false;
        // 
        // errorLabel
        // 
        this.errorLabel.BackColor = Color.MistyRose;
        this.errorLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.errorLabel.ForeColor = Color.Black;
        this.errorLabel.Location = new Point(140, 257);
        this.errorLabel.Name = "WebcamTextBox1";
        this.errorLabel.Size = new Size(452, 65);
        this.errorLabel.TabIndex = 152;
        this.errorLabel.Tag = "";
        this.errorLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.errorLabel.Visible = false;
        // 
        // keyBox3
        // 
        this.keyBox3.BackColor = Color.White;
        this.keyBox3.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox3.Font = new Font("Verdana", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.keyBox3.ForeColor = Color.Black;
        this.keyBox3.Location = new Point(216, 37);
        this.keyBox3.MaxLength = 3;
        this.keyBox3.Name = "kfczz";
        this.keyBox3.Size = new Size(58, 31);
        this.keyBox3.TabIndex = 2;
        this.keyBox3.TextAlign = HorizontalAlignment.Center;
        this.keyBox3.TextChanged += new EventHandler(this.KeyBox_TextChanged);
        this.keyBox3.Enter += new EventHandler(this.KeyBox_Enter);
        this.keyBox3.KeyDown += new KeyEventHandler(this.KeyBox_KeyDown);
        // 
        // dashLabel2
        // 
        this.dashLabel2.AutoSize = true;
        this.dashLabel2.BackColor = Color.Transparent;
        this.dashLabel2.Font = new Font("Verdana", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.dashLabel2.ForeColor = Color.Black;
        this.dashLabel2.Location = new Point(188, 32);
        this.dashLabel2.Name = "kfdczz";
        this.dashLabel2.Size = new Size(25, 33);
        this.dashLabel2.TabIndex = 154;
        this.dashLabel2.Text = "-";
        // 
        // keyBox4
        // 
        this.keyBox4.BackColor = Color.White;
        this.keyBox4.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox4.Font = new Font("Verdana", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.keyBox4.ForeColor = Color.Black;
        this.keyBox4.Location = new Point(305, 37);
        this.keyBox4.MaxLength = 3;
        this.keyBox4.Name = "kfeczz";
        this.keyBox4.Size = new Size(58, 31);
        this.keyBox4.TabIndex = 3;
        this.keyBox4.TextAlign = HorizontalAlignment.Center;
        this.keyBox4.TextChanged += new EventHandler(this.KeyBox_TextChanged);
        this.keyBox4.Enter += new EventHandler(this.KeyBox_Enter);
        this.keyBox4.KeyDown += new KeyEventHandler(this.KeyBox_KeyDown);
        // 
        // keyBox5
        // 
        this.keyBox5.BackColor = Color.White;
        this.keyBox5.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox5.Font = new Font("Verdana", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.keyBox5.ForeColor = Color.Black;
        this.keyBox5.Location = new Point(394, 37);
        this.keyBox5.MaxLength = 3;
        this.keyBox5.Name = "kffczz";
        this.keyBox5.Size = new Size(58, 31);
        this.keyBox5.TabIndex = 4;
        this.keyBox5.TextAlign = HorizontalAlignment.Center;
        this.keyBox5.TextChanged += new EventHandler(this.KeyBox_TextChanged);
        this.keyBox5.Enter += new EventHandler(this.KeyBox_Enter);
        this.keyBox5.KeyDown += new KeyEventHandler(this.KeyBox_KeyDown);
        // 
        // dashLabel3
        // 
        this.dashLabel3.AutoSize = true;
        this.dashLabel3.BackColor = Color.Transparent;
        this.dashLabel3.Font = new Font("Verdana", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.dashLabel3.ForeColor = Color.Black;
        this.dashLabel3.Location = new Point(277, 32);
        this.dashLabel3.Name = "kfgczz";
        this.dashLabel3.Size = new Size(25, 33);
        this.dashLabel3.TabIndex = 157;
        this.dashLabel3.Text = "-";
        // 
        // dashLabel4
        // 
        this.dashLabel4.AutoSize = true;
        this.dashLabel4.BackColor = Color.Transparent;
        this.dashLabel4.Font = new Font("Verdana", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.dashLabel4.ForeColor = Color.Black;
        this.dashLabel4.Location = new Point(366, 32);
        this.dashLabel4.Name = "kfhczz";
        this.dashLabel4.Size = new Size(25, 33);
        this.dashLabel4.TabIndex = 158;
        this.dashLabel4.Text = "-";
        // 
        // dashLabel5
        // 
        this.dashLabel5.AutoSize = true;
        this.dashLabel5.BackColor = Color.Transparent;
        this.dashLabel5.Font = new Font("Verdana", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.dashLabel5.ForeColor = Color.Black;
        this.dashLabel5.Location = new Point(455, 32);
        this.dashLabel5.Name = "kficzz";
        this.dashLabel5.Size = new Size(25, 33);
        this.dashLabel5.TabIndex = 160;
        this.dashLabel5.Text = "-";
        // 
        // keyBox6
        // 
        this.keyBox6.BackColor = Color.White;
        this.keyBox6.BorderStyle = BorderStyle.FixedSingle;
        this.keyBox6.Font = new Font("Verdana", 15.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.keyBox6.ForeColor = Color.Black;
        this.keyBox6.Location = new Point(483, 37);
        this.keyBox6.MaxLength = 3;
        this.keyBox6.Name = "kfjczz";
        this.keyBox6.Size = new Size(58, 31);
        this.keyBox6.TabIndex = 5;
        this.keyBox6.TextAlign = HorizontalAlignment.Center;
        this.keyBox6.TextChanged += new EventHandler(this.KeyBox_TextChanged);
        this.keyBox6.Enter += new EventHandler(this.KeyBox_Enter);
        this.keyBox6.KeyDown += new KeyEventHandler(this.KeyBox_KeyDown);
        // 
        // resendPanel
        // 
        this.resendPanel.BorderStyle = BorderStyle.FixedSingle;
        this.resendPanel.Controls.Add(this.resendNoButton);
        this.resendPanel.Controls.Add(this.resendYesButton);
        this.resendPanel.Controls.Add(this.currentKeyLabel);
        this.resendPanel.Location = new Point(140, 73);
        this.resendPanel.Name = "kfkczz";
        this.resendPanel.Size = new Size(579, 98);
        this.resendPanel.TabIndex = 164;
        // 
        // resendNoButton
        // 
        this.resendNoButton.BackColor = Color.Silver;
        this.resendNoButton.Cursor = Cursors.Default;
        this.resendNoButton.FlatAppearance.BorderSize = 0;
        this.resendNoButton.FlatStyle = FlatStyle.Flat;
        this.resendNoButton.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.resendNoButton.ForeColor = Color.Black;
        this.resendNoButton.Location = new Point(10, 54);
        this.resendNoButton.Name = "kfkczz";
        this.resendNoButton.Size = new Size(127, 34);
        this.resendNoButton.TabIndex = 166;
        this.resendNoButton.Tag = "19101";
        this.resendNoButton.Text = "No";
        this.resendNoButton.UseVisualStyleBackColor = false;
        this.resendNoButton.Click += new EventHandler(this.ResendNoButton_Click);
        // 
        // resendYesButton
        // 
        this.resendYesButton.BackColor = Color.Silver;
        this.resendYesButton.Cursor = Cursors.Default;
        this.resendYesButton.FlatAppearance.BorderSize = 0;
        this.resendYesButton.FlatStyle = FlatStyle.Flat;
        this.resendYesButton.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.resendYesButton.ForeColor = Color.Black;
        this.resendYesButton.Location = new Point(378, 5);
        this.resendYesButton.Name = "kflczz";
        this.resendYesButton.Size = new Size(195, 46);
        this.resendYesButton.TabIndex = 164;
        this.resendYesButton.Tag = "19102";
        this.resendYesButton.Text = "Yes";
        this.resendYesButton.UseVisualStyleBackColor = false;
        this.resendYesButton.Click += new EventHandler(this.ResendYesButton_Click);
        // 
        // currentKeyLabel
        // 
        this.currentKeyLabel.BackColor = Color.Transparent;
        this.currentKeyLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.currentKeyLabel.ForeColor = Color.Black;
        this.currentKeyLabel.Location = new Point(7, 5);
        this.currentKeyLabel.Name = "kfmczz";
        this.currentKeyLabel.Size = new Size(365, 46);
        this.currentKeyLabel.TabIndex = 165;
        this.currentKeyLabel.Tag = "";
        // 
        // keyPanel
        // 
        this.keyPanel.Controls.Add(this.promptLabel);
        this.keyPanel.Controls.Add(this.dashLabel3);
        this.keyPanel.Controls.Add(this.keyBox6);
        this.keyPanel.Controls.Add(this.keyBox1);
        this.keyPanel.Controls.Add(this.dashLabel5);
        this.keyPanel.Controls.Add(this.keyBox2);
        this.keyPanel.Controls.Add(this.dashLabel4);
        this.keyPanel.Controls.Add(this.dashLabel1);
        this.keyPanel.Controls.Add(this.keyBox5);
        this.keyPanel.Controls.Add(this.keyBox3);
        this.keyPanel.Controls.Add(this.keyBox4);
        this.keyPanel.Controls.Add(this.dashLabel2);
        this.keyPanel.Location = new Point(140, 178);
        this.keyPanel.Name = "kfbfx";
        this.keyPanel.Size = new Size(579, 76);
        this.keyPanel.TabIndex = 165;
        // 
        // ActivationForm
        // 
        this.AcceptButton = this.acceptButton;
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.BackColor = Color.White;
        this.CancelButton = this.exitButton;
        this.ClientSize = new Size(733, 328);
        this.Controls.Add(this.keyPanel);
        this.Controls.Add(this.resendPanel);
        this.Controls.Add(this.logoPictureBox);
        this.Controls.Add(this.exitButton);
        this.Controls.Add(this.versionLabel);
        this.Controls.Add(this.acceptButton);
        this.Controls.Add(this.errorLabel);
        this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "RegisterForm";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Tag = "403";
        this.Load += new EventHandler(this.ActivationForm_Load);
        this.Shown += new EventHandler(this.ActivationForm_Shown);
        ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
        this.resendPanel.ResumeLayout(false);
        this.keyPanel.ResumeLayout(false);
        this.keyPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
