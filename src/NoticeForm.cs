/*
 * Shows a top-most, centered message box whose label text the constructor replaces with
 * BoothScreens.GetText(164), and closes it on the first tick of a timer that is enabled at startup
 * with a 4000 ms interval.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class NoticeForm : Form
{
    private IContainer components;

    private Label messageLabel;

    private System.Windows.Forms.Timer closeTimer;

    public NoticeForm()
    {
        this.InitializeComponent();
        this.messageLabel.Text = BoothScreens.GetText(164);
    }

    private void CloseTimer_Tick(object sender, EventArgs e)
    {
        this.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.messageLabel = new Label();
        this.closeTimer = new System.Windows.Forms.Timer(this.components);
        this.SuspendLayout();
        this.messageLabel.Font = new Font(StringResolver.LookupString(1204577216), 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.messageLabel.ForeColor = Color.Black;
        this.messageLabel.Location = new Point(18, 9);
        this.messageLabel.Name = StringResolver.LookupString(1204567638);
        this.messageLabel.Size = new Size(468, 160);
        this.messageLabel.TabIndex = 0;
        this.messageLabel.Text = StringResolver.LookupString(1204640575);
        this.messageLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.closeTimer.Enabled = true;
        this.closeTimer.Interval = 4000;
        this.closeTimer.Tick += new EventHandler(this.CloseTimer_Tick);
        this.AutoScaleDimensions = new SizeF(96f, 96f);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.BackColor = Color.MistyRose;
        this.ClientSize = new Size(504, 177);
        this.ControlBox = false;
        this.Controls.Add(this.messageLabel);
        this.Font = new Font(StringResolver.LookupString(1204577216), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringResolver.LookupString(1204640579);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.TopMost = true;
        this.ResumeLayout(false);
    }
}
