/*
 * Shows a borderless, centred panel with a logo, a spinner and a prefixed message. It closes
 * itself once BoothScreens.IsConverting turns false, which Timer1 checks every 10 ms. When Modal
 * is true, the constructor blocks in ShowDialog until that happens, so the caller receives a form
 * that is already closed; only a non-modal form can still be updated through SetMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MRG.Controls.UI;

public sealed class LoadingForm : Form
{
    // Just a short FORM for document loading, and maintenance
    private IContainer components;
    private Label lblText;
    private LoadingCircle loadingCircle1;
    private PictureBox Logo;
    private System.Windows.Forms.Timer Timer1;
    private System.Windows.Forms.Panel Panel1;

    private string PrefixProgress = String.Empty;

    public LoadingForm(string KioskText, bool Modal = true)
    {
        this.InitializeComponent();
        ThemeManager.ApplyDarkTheme(this);

        // The separator is added only for a non-empty KioskText, while the localized text is
        // always appended, so an empty KioskText leaves that text alone as the prefix.
        PrefixProgress = KioskText;
        if (PrefixProgress != String.Empty) {
            PrefixProgress += StringResolver.LookupString(1204579411);
        }
        PrefixProgress += ThemeManager.GetLocalizedString(19998);
        SetMessage(String.Empty);
        Logo.Image = (Image)BoothScreens.GetLogo(true);
        // Set before showing, because the timer is already enabled and would close the form on its
        // first tick while the flag was false.
        BoothScreens.IsConverting = true;
        loadingCircle1.Active = true;
        if (ThemeManager.IsDarkTheme)
        {
            loadingCircle1.Color = Color.White;
        }
        if (Modal == true)
        {
            ShowDialog();
        }
        else
        {
            Show(); // set the dialog non-modal
        }
    }

    public void SetMessage(string Text)
    {
        lblText.Text = PrefixProgress + Text;
    }

    private void Timer1_Tick(object sender, EventArgs e)
    {
        if (BoothScreens.IsConverting == false) {
            Timer1.Stop();
            Close();
        }
    }

    /// <summary> Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
        // components owns Timer1, so this also disposes the timer.
        if (disposing && components != null){
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.lblText = new System.Windows.Forms.Label();
        this.loadingCircle1 = new MRG.Controls.UI.LoadingCircle();
        this.Logo = new System.Windows.Forms.PictureBox();
        this.Timer1 = new System.Windows.Forms.Timer(this.components);
        this.Panel1 = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
        this.Panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblText
        // 
        this.lblText.BackColor = System.Drawing.Color.Transparent;
        this.lblText.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblText.ForeColor = System.Drawing.Color.Black;
        this.lblText.Location = new System.Drawing.Point(111, 15);
        this.lblText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lblText.Name = StringResolver.LookupString(1204567638);
        this.lblText.Size = new System.Drawing.Size(414, 102);
        this.lblText.TabIndex = 94;
        this.lblText.Tag = StringResolver.LookupString(1204583744);
        this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // loadingCircle1
        // 
        this.loadingCircle1.Active = false;
        this.loadingCircle1.BackColor = System.Drawing.Color.Transparent;
        this.loadingCircle1.Color = System.Drawing.Color.Black;
        this.loadingCircle1.ForeColor = System.Drawing.SystemColors.HotTrack;
        this.loadingCircle1.InnerCircleRadius = 8;
        this.loadingCircle1.Location = new System.Drawing.Point(530, 42);
        this.loadingCircle1.Name = StringResolver.LookupString(1204583778);
        this.loadingCircle1.NumberSpoke = 24;
        this.loadingCircle1.OuterCircleRadius = 9;
        this.loadingCircle1.RotationSpeed = 80;
        this.loadingCircle1.Size = new System.Drawing.Size(54, 49);
        this.loadingCircle1.SpokeThickness = 4;
        this.loadingCircle1.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.IE7;
        this.loadingCircle1.TabIndex = 95;
        // 
        // Logo
        // 
        this.Logo.Location = new System.Drawing.Point(14, 27);
        this.Logo.Name = StringResolver.LookupString(1204576935);
        this.Logo.Size = new System.Drawing.Size(80, 80);
        this.Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.Logo.TabIndex = 151;
        this.Logo.TabStop = false;
        // 
        // Timer1
        // 
        this.Timer1.Enabled = true;
        this.Timer1.Interval = 10;
        this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
        // 
        // Panel1
        // 
        this.Panel1.BackColor = System.Drawing.Color.White;
        this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Panel1.Controls.Add(this.Logo);
        this.Panel1.Controls.Add(this.lblText);
        this.Panel1.Controls.Add(this.loadingCircle1);
        this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Panel1.Font = new System.Drawing.Font(StringResolver.LookupString(1204577216), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Panel1.Location = new System.Drawing.Point(0, 0);
        this.Panel1.Name = StringResolver.LookupString(1204559102);
        this.Panel1.Size = new System.Drawing.Size(600, 139);
        this.Panel1.TabIndex = 152;
        // 
        // LoadingForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.Silver;
        this.ClientSize = new System.Drawing.Size(600, 139);
        this.Controls.Add(this.Panel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = StringResolver.LookupString(1204662220);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        ((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
        this.Panel1.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion
}
