using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ErrorDialog : System.Windows.Forms.Form
{
    private IContainer components;

    private Label messageLabel;

    private Button yesButton;

    private Button noButton;

    public ErrorDialog()
    {
        InitializeComponent();
        ThemeManager.ApplyDarkTheme(this);
    }

    private void ErrorDialog_Load(object sender, System.EventArgs e)
    {
        base.Left = 0;
        base.Top = 0;
        messageLabel.Text = BoothScreens.GetText(97) + StringResolver.LookupString(1204579411) + BoothScreens.LastError;
        yesButton.Text = BoothScreens.GetText(98);
        yesButton.Visible = BoothScreens.AllowExit;
    }

    private void YesButton_Click(object sender, System.EventArgs e)
    {
        ProcessGuard.IsRunning = true;
        BoothScreens.ExitState = 1;
        BoothScreens.WriteReport();
        ProcessGuard.StartIfNotRunning();
        System.Windows.Forms.Application.Exit();
    }

    private void NoButton_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    private void ErrorDialog_Shown(object sender, System.EventArgs e)
    {
        BoothScreens.DialogOpening = false;
    }

    private void ErrorDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
        BoothScreens.ErrorDialogInstance = null;
        BoothScreens.commandHandler.Focus();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
        messageLabel = new System.Windows.Forms.Label();
        yesButton = new System.Windows.Forms.Button();
        noButton = new System.Windows.Forms.Button();
        SuspendLayout();
        messageLabel.BackColor = System.Drawing.Color.Salmon;
        messageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        messageLabel.ForeColor = System.Drawing.Color.Black;
        messageLabel.Location = new System.Drawing.Point(13, 10);
        messageLabel.Name = "RemarkLabel";
        messageLabel.Size = new System.Drawing.Size(517, 189);
        messageLabel.TabIndex = 152;
        messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        yesButton.BackColor = System.Drawing.Color.Silver;
        yesButton.Cursor = System.Windows.Forms.Cursors.Default;
        yesButton.FlatAppearance.BorderSize = 0;
        yesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        yesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        yesButton.ForeColor = System.Drawing.Color.Black;
        yesButton.Location = new System.Drawing.Point(112, 217);
        yesButton.Name = "YesButton";
        yesButton.Size = new System.Drawing.Size(131, 36);
        yesButton.TabIndex = 153;
        yesButton.Tag = "yes";
        yesButton.UseVisualStyleBackColor = false;
        yesButton.Click += new System.EventHandler(YesButton_Click);
        noButton.BackColor = System.Drawing.Color.Silver;
        noButton.Cursor = System.Windows.Forms.Cursors.Default;
        noButton.FlatAppearance.BorderSize = 0;
        noButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        noButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        noButton.ForeColor = System.Drawing.Color.Black;
        noButton.Location = new System.Drawing.Point(307, 217);
        noButton.Name = "NoButton";
        noButton.Size = new System.Drawing.Size(131, 36);
        noButton.TabIndex = 154;
        noButton.Tag = "no";
        noButton.UseVisualStyleBackColor = false;
        noButton.Click += new System.EventHandler(NoButton_Click);
        base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        BackColor = System.Drawing.Color.White;
        base.ClientSize = new System.Drawing.Size(544, 268);
        Controls.Add(noButton);
        Controls.Add(yesButton);
        Controls.Add(messageLabel);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        MinimizeBox = false;
        base.Name = "YesNoBox";
        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        base.TopMost = true;
        base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(ErrorDialog_FormClosed);
        base.Load += new System.EventHandler(ErrorDialog_Load);
        Shown += new System.EventHandler(ErrorDialog_Shown);
        ResumeLayout(false);
    }
}
