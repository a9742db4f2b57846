using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

public sealed class CaptureSetupForm : Form
{

  private readonly VidGrab.VideoGrabber videoGrabber = new VidGrab.VideoGrabber();
  private readonly int[] helpTopics = new int[] { 0, 9500, 9501, 9502, 9503, 9504, 9505, 9506, 0, 9507, 9508, 9509, 9510, 9511, 9512, 9513, 9514 };
  private bool isQuickSetup;
  public bool IsAccepted = true;
  public bool StartRequested;
  public bool SettingsSaved;
  private int firstStep = 1;
  private int lastStep = 18;
  private int currentStep = 1;
  public Color TextColor = Color.White;
  private Color backgroundColor = Color.DarkGray;
  public string FrameTemplate = "White#45#50#.png";
  public string SelectedFolder;
  private readonly bool isLoading = true;
  private int startColumnWidth = 1;
  private readonly int sampleIndex;
  private bool languageShown;
  private IContainer components;

  public CaptureSetupForm()
  {
    InitializeComponent();
    ThemeManager.ApplyDarkTheme((Form) this);
    UpdateLanguageInfo();
    SetPrinterControlsVisible(false);
    backgroundColor = Color.FromArgb((int) BoothScreens.FrameBackColor.A, (int) BoothScreens.FrameBackColor.R, (int) BoothScreens.FrameBackColor.G, (int) BoothScreens.FrameBackColor.B);
    pnlThemeFrameFill.BackColor = BoothScreens.ToDrawingColor(BoothScreens.FrameTextColor);
    foreach (string folder in System.IO.Directory.GetDirectories(BoothScreens.ThemesFolder))
      cmbThemeError.Items.Add((object) System.IO.Path.GetFileNameWithoutExtension(folder).ToLower());
    SelectedFolder = ThemeManager.LookupLanguageId("classic");
    FillDeviceLists();
    if (!System.IO.File.Exists(BoothScreens.LayoutFile))
      BoothScreens.LayoutFile = BoothScreens.LayoutsFolder + ThemeManager.GetLocalizedString(20019) + "/Standard.png";
    BoothScreens.printTemplatePath = "";
    BoothScreens.countdownSeconds = 3;
    txtCountDown.Text = "3";
    BoothScreens.TimerSeconds = 30;
    txtTimer.Text = "30";
    for (int x = 0; x < BoothScreens.FontNames.Count; ++x)
    {
      cmbThemeFrameFont.Items.Add((object) BoothScreens.FontNames[x]);
      if (BoothScreens.FontNames[x].ToString().ToLower() == BoothScreens.FontName.ToLower())
        cmbThemeFrameFont.SelectedIndex = x;
    }

    if (BoothScreens.UseFixedBackground)
    {
      rbThemeTypeNight.Checked = true;
      OnNightClick((object) null, (EventArgs) null);
    }
    else
    {
      rbThemeTypeDay.Checked = true;
      OnDayClick((object) null, (EventArgs) null);
    }
    tabMain.Appearance = TabAppearance.FlatButtons;
    tabMain.ItemSize = new Size(0, 1);
    tabMain.SizeMode = TabSizeMode.Fixed;
    picSmallLogo.Image = (Image) BoothScreens.GetLogo(true);
    chkThemeFrame2.Checked = BoothScreens.RoundedFrame;
    chkThemeFrame1.Checked = BoothScreens.TextShadow;
    if (ChoiceForm.CurrentState != AppMode.Video)
      ApplyLayoutSettings();
    BoothScreens.WizardState = 1;
    pnlCameraResolution.Visible = false;

    if (!BoothScreens.IsLicensedFor(3, false, true))
      rbCameraWinVideo.ForeColor = rbCameraDigiCamControl.ForeColor = Color.DimGray;

    WebcamPreview.FillComboBox(cmbCameraResolution);
    lstLanguage.Items.Add((object)(ThemeManager.GetLocalizedString(30100) + ":  " + BoothScreens.GetLanguageName(BoothScreens.DefaultLanguage)));

    for (int k = 0; k < BoothScreens.Languages.Count; k++)
    {
      lstLanguage.Items.Add((object) BoothScreens.Languages[k]);
    }
    if (BoothScreens.LanguageId == -1)
    {
      lstLanguage.SelectedIndex = 0;
    }
    // the event language of the program's language is missing (only English ships): the default language
    else if (lstLanguage.Items.Count < (ThemeManager.CurrentMode == 0 ? 2 : 5))
    {
      lstLanguage.SelectedIndex = 0;
    }
    else
    {
      if (ThemeManager.CurrentMode == 0)
      {
        lstLanguage.SelectedIndex = 1;
      }
      else
      {
        if (ThemeManager.CurrentMode == 1)
        {
          lstLanguage.SelectedIndex = 4;
        }
        else
        {
          if (ThemeManager.CurrentMode == 2)
          {
            lstLanguage.SelectedIndex = 2;
          }
          else
          {
            if (ThemeManager.CurrentMode == 3)
            {
              lstLanguage.SelectedIndex = 3;
            }
            else
            {
              lstLanguage.SelectedIndex = 0;
            }
          }
        }
      }
    }
    isLoading = false;
  }

  public static bool IsDeviceMode = true;

  public void ShowSetupDialog()
  {
    if (ChoiceForm.CurrentState == AppMode.Video)
    {
      TextColor = Color.White;
      pnlThemeFrameFill.BackColor = Color.White;
      BoothScreens.SavedTextColor = BoothScreens.ToDrawingColor(TextColor);
      BoothScreens.FrameTextColor = BoothScreens.SavedTextColor;
      backgroundColor = Color.Black;
      BoothScreens.UseFixedBackground = true;
      BoothScreens.FrameBackColor = BoothScreens.ToDrawingColor(backgroundColor);
      chkThemeFrame1.Checked = false;
      FrameTemplate = "Black#45#50#.png";
      SelectedFolder = ThemeManager.GetLocalizedString(20065);
      firstStep = 13;
      DrawFrameSample();
    }
    else
      firstStep = 12;

    lastStep = 16;
    currentStep = firstStep;
    isQuickSetup = true;
    pbProgress.Hide();
    ShowDialog();
  }

  private void ShowStep(int step)
  {
    btnPrevious.Visible = step > firstStep && step < lastStep;
    pbProgress.Value = step * 100 / 18;
    tabMain.SuspendLayout();
    tabMain.TabPages.Clear();
    btnBackMain.Visible = step > firstStep;
    if (!isQuickSetup)
      btnNext.Visible = step < lastStep;
    stepTimer.Enabled = step == 15;
    switch (step)
    {
      case 1:
        tabMain.TabPages.Add(tabWelcome);
        break;
      case 2:
        tabMain.TabPages.Add(tabAbout);
        break;
      case 3:
        tabMain.TabPages.Add(tabCountDown);
        break;
      case 4:
        tabMain.TabPages.Add(tabTimer);
        break;
      case 5:
        tabMain.TabPages.Add(tabSmile);
        break;
      case 6:
        tabMain.TabPages.Add(tabCountDownDuration);
        break;
      case 7:
        tabMain.TabPages.Add(tabPhotosSmile);
        break;
      case 8:
        tabMain.TabPages.Add(tabStart);
        break;
      case 9:
        tabMain.TabPages.Add(tabStartLoop);
        break;
      case 10:
        tabMain.TabPages.Add(tabWriting);
        break;
      case 11:
        tabMain.TabPages.Add(tabUpdate);
        break;
      case 12:
        tabMain.TabPages.Add(tabThemeType);
        break;
      case 13:
        tabMain.TabPages.Add(tabThemeError);
        RefreshMediaSample();
        break;
      case 14:
        tabMain.TabPages.Add(tabThemeFrame);
        DrawFrameSample();
        break;
      case 15:
        DrawLayoutSamples();
        tabMain.TabPages.Add(tabThemeBit);
        break;
      case 16:
        tabMain.TabPages.Add(tabLanguage);
        break;
      case 17:
        tabMain.TabPages.Add(tabAdvanced);
        break;
      case 18:
        tabMain.TabPages.Add(tabEnd);
        BuildSummaryText();
        break;
    }
    tabMain.ResumeLayout();
  }

  private void HandleFormLoad(object sender, EventArgs e)
  {
    tabMain.Location = new Point(-3, -1);
    tabMain.Size = new Size(ClientSize.Width + 6, ClientSize.Height + 4);
    ShowStep(firstStep);
  }

  private void FillDeviceLists()
  {
    foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
      cmbStartPrinter.Items.Add((object) printer);
    BoothScreens.FillComboBox(cmbCameraVideo, this.videoGrabber.VideoDevices, this.videoGrabber.VideoDevice, true);
    try
    {
      cmbCameraVideo.Text = DisplayTarget.Primary.GetText();
      this.videoGrabber.VideoDevice = cmbCameraVideo.SelectedIndex;
      if (cmbCameraVideo.SelectedIndex == -1)
        ((DisplayTarget) DisplayTarget.Primary).SetText("");
    }
    catch
    {
      ((DisplayTarget) DisplayTarget.Primary).SetText("");
    }
    lblCameraConnection.Text = ThemeManager.GetLocalizedString(357) + "\r\n";
    if (cmbCameraVideo.Items.Count == 0)
    {
      lblCameraConnection.Text += ThemeManager.GetLocalizedString(358);
      lblCameraVideo.Text = ThemeManager.GetLocalizedString(359);
      cmbCameraVideo.Hide();
    }
    else if (cmbCameraVideo.Items.Count == 1)
    {
      lblCameraVideo.Text = ThemeManager.GetLocalizedString(360);
      cmbCameraVideo.SelectedIndex = 0;
      ((DisplayTarget) DisplayTarget.Primary).SetText(cmbCameraVideo.Items[0].ToString());
    }
    BoothScreens.FillComboBox(cmbCameraSound, this.videoGrabber.AudioDevices, this.videoGrabber.AudioDevice, true);
    try
    {
      cmbCameraSound.Text = DisplayTarget.Options.AudioDeviceName;
      this.videoGrabber.AudioDevice = cmbCameraSound.SelectedIndex;
      if (cmbCameraSound.SelectedIndex == -1)
        DisplayTarget.Options.AudioDeviceName = "";
    }
    catch
    {
      DisplayTarget.Options.AudioDeviceName = "";
    }
    if (cmbCameraSound.Items.Count == 0)
    {
      lblCameraSound.Text = ThemeManager.GetLocalizedString(361);
      cmbCameraSound.Hide();
    }
    else
    {
      if (cmbCameraSound.Items.Count != 1)
        return;
      lblCameraSound.Text = ThemeManager.GetLocalizedString(362);
      cmbCameraSound.SelectedIndex = 0;
      DisplayTarget.Options.AudioDeviceName = cmbCameraSound.Items[0].ToString();
    }
  }

  private void BuildSummaryText()
  {
    string str = ThemeManager.GetLocalizedString(363) + "\r\n" + ThemeManager.GetLocalizedString(364) + "\r\n";
    if (chkCountDown1.Checked)
      str = str + "    - " + ThemeManager.GetLocalizedString(365) + "\r\n";
    if (chkCountDown2.Checked)
      str = str + "    - " + ThemeManager.GetLocalizedString(366) + "\r\n";
    if (chkCountDown3.Checked)
      str = str + "    - " + ThemeManager.GetLocalizedString(367) + "\r\n";
    lblEnd.Text = str + "\r\n" + ThemeManager.GetLocalizedString(368) + "\r\n" + ThemeManager.GetLocalizedString(369) + "\r\n" + ThemeManager.GetLocalizedString(370);
  }

  private void OnCancelClick(object sender, EventArgs e)
  {
    IsAccepted = true;
    if (isQuickSetup)
    {
      Close();
    }
    else
    {
      if (Dialogs2.Confirm(ThemeManager.GetLocalizedString(371) + "\r\n" + ThemeManager.GetLocalizedString(372)))
        return;
      Close();
    }
  }

  private void OnVideoDeviceChanged(object sender, EventArgs e)
  {
    ((DisplayTarget) DisplayTarget.Primary).SetText(cmbCameraVideo.SelectedItem.ToString());
  }

  private void OnAudioDeviceChanged(object sender, EventArgs e)
  {
    DisplayTarget.Options.AudioDeviceName = cmbCameraSound.SelectedItem.ToString();
  }

  private void ShowStepWarning(string message)
  {
    if (message == "")
      message = ThemeManager.GetLocalizedString(373);
    Dialogs2.ShowMessage(message, false, false, false);
  }

  private void OnNextClick(object sender, EventArgs e)
  {
    bool flag = true;
    switch (currentStep)
    {
      case 1:
        ++currentStep;
        break;
      case 3:
        if (!chkCountDown1.Checked && !chkCountDown2.Checked && !chkCountDown3.Checked)
        {
          ShowStepWarning(ThemeManager.GetLocalizedString(377));
          return;
        }
        if (!chkCountDown1.Checked)
        {
          currentStep += 2;
          if (!chkCountDown2.Checked)
            currentStep += 3;
        }
        break;
      case 5:
        if (!rbCountDownYes.Checked && !rbCountDownNo.Checked && !rbCountDownTimerYes.Checked && !rbCountDownTimerNo.Checked)
          flag = false;
        if (rbCountDownYes.Checked && !rbCountDownTimerYes.Checked && !rbCountDownTimerNo.Checked)
          flag = false;
        if (!flag)
        {
          ShowStepWarning("");
          return;
        }
        if (!chkCountDown2.Checked)
        {
          currentStep += 3;
          if (!chkCountDown3.Checked)
            ++currentStep;
        }
        break;
      case 7:
        if (!rbPhotosSmileYes.Checked && !rbPhotosSmileNo.Checked && !rbPhotosSmileAfterYes.Checked && !rbPhotosSmileAfterNo.Checked)
          flag = false;
        if (rbPhotosSmileYes.Checked && !rbPhotosSmileAfterYes.Checked && !rbPhotosSmileAfterNo.Checked)
          flag = false;
        if (!flag)
        {
          ShowStepWarning("");
          return;
        }
        break;
      case 8:
        if (!rbStartPrinterNo.Checked && !rbStartPrinterYes.Checked)
        {
          ShowStepWarning("");
          return;
        }
        if (rbStartPrinterYes.Checked)
        {
          if (cmbStartPrinter.SelectedIndex == -1)
          {
            ShowStepWarning(ThemeManager.GetLocalizedString(321));
            return;
          }
          if (BoothScreens.printTemplatePath == "")
          {
            ShowStepWarning(ThemeManager.GetLocalizedString(322));
            return;
          }
        }
        ++currentStep;
        break;
      case 10:
        if (!rbWritingYes.Checked && !rbWritingNo.Checked)
        {
          ShowStepWarning("");
          return;
        }
        break;
      case 11:
        if (!rbUpdate1.Checked && !rbUpdate0.Checked && (!rbUpdate7.Checked && !rbUpdate9.Checked))
        {
          ShowStepWarning("");
          return;
        }
        break;
      case 15:
        if (!rbThemeBit1.Checked && !rbThemeBit2.Checked && (!rbThemeBit3.Checked && !rbThemeBit4.Checked))
        {
          ShowStepWarning(ThemeManager.GetLocalizedString(378));
          return;
        }
        break;
      case 16:
        if (!languageShown)
        {
          ShowStepWarning(ThemeManager.GetLocalizedString(351));
          return;
        }
        if (ChoiceForm.CurrentState != AppMode.Video && txtLanguage.Text == "")
        {
          ShowStepWarning(ThemeManager.GetLocalizedString(379));
          return;
        }
        break;
      case 17:
        if (!rbCameraDefault.Checked && !rbCameraWinVideo.Checked && !rbCameraDigiCamControl.Checked)
        {
          ShowStepWarning("");
          return;
        }
        if (rbCameraDefault.Checked)
        {
          if (cmbCameraVideo.Items.Count == 0)
          {
            ShowStepWarning(ThemeManager.GetLocalizedString(358));
          }
          else
          {
            if (cmbCameraVideo.SelectedIndex == -1 && (chkCountDown1.Checked || chkCountDown2.Checked))
            {
              ShowStepWarning(ThemeManager.GetLocalizedString(354));
              return;
            }
            if (cmbCameraSound.SelectedIndex == -1 && chkCountDown1.Checked)
            {
              ShowStepWarning(ThemeManager.GetLocalizedString(355));
              return;
            }
          }
        }
        else if (rbCameraWinVideo.Checked && cmbCameraResolution.SelectedIndex == -1)
        {
          ShowStepWarning(ThemeManager.GetLocalizedString(391));
          return;
        }
        break;
    }
    if (currentStep == 14)
      currentStep = 16;
    else if (!BoothScreens.AutoUpdateAvailable && currentStep == 10)
      currentStep += 2;
    else
      ++currentStep;
    if (currentStep == 18 && isQuickSetup)
    {
      BoothScreens.CaptionText = txtLanguage.Text;
      IsAccepted = false;
      Close();
    }
    else
      ShowStep(currentStep);
  }

  private void OnPreviousClick(object sender, EventArgs e)
  {
    switch (currentStep)
    {
      case 3:
        --currentStep;
        break;
      case 6:
        if (!chkCountDown1.Checked)
        {
          currentStep -= 2;
          break;
        }
        break;
      case 9:
        if (!chkCountDown2.Checked)
        {
          currentStep -= 3;
          if (!chkCountDown1.Checked)
          {
            currentStep -= 2;
            break;
          }
          break;
        }
        break;
      case 10:
        --currentStep;
        if (!chkCountDown2.Checked)
        {
          currentStep -= 3;
          break;
        }
        break;
    }
    if (currentStep == 16)
      currentStep = 14;
    else
      --currentStep;
    ShowStep(currentStep);
  }

  private void OnOpenOutputFolderClick(object sender, EventArgs e)
  {
    System.Diagnostics.Process.Start(BoothScreens.GetOutputFolder());
  }

  private void DrawLayoutSamples()
  {
    int num = (int) (80f / BoothScreens.scaleFactor);
    string s1 = ThemeManager.GetLocalizedString(380);
    string s2 = ThemeManager.GetLocalizedString(381);
    Font font = new Font(BoothScreens.FontName, (float) num, FontStyle.Bold);
    Size size1 = TextRenderer.MeasureText(s1, font);
    Size size2 = TextRenderer.MeasureText(s2, font);
    picThemeBitSample1.BackColor = backgroundColor;
    if (BoothScreens.UseFixedBackground)
      picThemeBitSample1.Image = (Image) new Bitmap(1000, 667);
    else
      picThemeBitSample1.Image = (Image) BoothScreens.LoadBitmap(BoothScreens.TempPreviewFile);
    using (Graphics graphics = Graphics.FromImage(picThemeBitSample1.Image))
    {
      if (!BoothScreens.KeepBackground)
        graphics.Clear(BoothScreens.ToDrawingColor(BoothScreens.FrameBackColor));
      DrawSampleFrame(graphics, 300, 50, 400, 300);
      int num2 = (1000 - size1.Width - size2.Width) / 2;
      if (chkThemeFrame1.Checked)
        graphics.DrawString(s1 + s2, font, (Brush) new SolidBrush(Color.FromArgb(200, 0, 0, 0)), (float) (num2 + 20), 460f);
      graphics.DrawString(s1 + s2, font, (Brush) new SolidBrush(TextColor), (float) num2, 450f);
    }
    picThemeBitSample4.BackColor = backgroundColor;
    if (BoothScreens.UseFixedBackground)
      picThemeBitSample4.Image = (Image) new Bitmap(1000, 667);
    else
      picThemeBitSample4.Image = (Image) BoothScreens.LoadBitmap(BoothScreens.TempPreviewFile);
    using (Graphics graphics = Graphics.FromImage(picThemeBitSample4.Image))
    {
      if (!BoothScreens.KeepBackground)
        graphics.Clear(BoothScreens.ToDrawingColor(BoothScreens.FrameBackColor));
      DrawSampleFrame(graphics, 0, 0, 1000, 666);
      int num1 = (1000 - size1.Width - size2.Width) / 2;
      if (chkThemeFrame1.Checked)
        graphics.DrawString(s1 + s2, font, (Brush) new SolidBrush(Color.FromArgb(200, 0, 0, 0)), (float) (num1 + 20), 460f);
      graphics.DrawString(s1 + s2, font, (Brush) new SolidBrush(TextColor), (float) num1, 450f);
    }
    picThemeBitSample2.BackColor = backgroundColor;
    if (BoothScreens.UseFixedBackground)
      picThemeBitSample2.Image = (Image) new Bitmap(1000, 667);
    else
      picThemeBitSample2.Image = (Image) BoothScreens.LoadBitmap(BoothScreens.TempPreviewFile);
    using (Graphics graphics = Graphics.FromImage(picThemeBitSample2.Image))
    {
      if (!BoothScreens.KeepBackground)
        graphics.Clear(BoothScreens.ToDrawingColor(BoothScreens.FrameBackColor));
      DrawSampleFrame(graphics, 50, 180, 400, 300);
      if (chkThemeFrame1.Checked)
      {
        graphics.DrawString(s1, font, (Brush) new SolidBrush(Color.FromArgb(200, 0, 0, 0)), 540f, 210f);
        graphics.DrawString(s2, font, (Brush) new SolidBrush(Color.FromArgb(200, 0, 0, 0)), 540f, 310f);
      }
      graphics.DrawString(s1, font, (Brush) new SolidBrush(TextColor), 520f, 200f);
      graphics.DrawString(s2, font, (Brush) new SolidBrush(TextColor), 520f, 300f);
    }
    picThemeBitSample3.BackColor = backgroundColor;
    if (BoothScreens.UseFixedBackground)
      picThemeBitSample3.Image = (Image) new Bitmap(1000, 667);
    else
      picThemeBitSample3.Image = (Image) BoothScreens.LoadBitmap(BoothScreens.TempPreviewFile);
    using (Graphics graphics = Graphics.FromImage(picThemeBitSample3.Image))
    {
      if (!BoothScreens.KeepBackground)
        graphics.Clear(BoothScreens.ToDrawingColor(BoothScreens.FrameBackColor));
      DrawSampleFrame(graphics, 520, 180, 400, 300);
      if (chkThemeFrame1.Checked)
      {
        graphics.DrawString(s1, font, (Brush) new SolidBrush(Color.FromArgb(200, 0, 0, 0)), 40f, 210f);
        graphics.DrawString(s2, font, (Brush) new SolidBrush(Color.FromArgb(200, 0, 0, 0)), 40f, 310f);
      }
      graphics.DrawString(s1, font, (Brush) new SolidBrush(TextColor), 20f, 200f);
      graphics.DrawString(s2, font, (Brush) new SolidBrush(TextColor), 20f, 300f);
    }
  }

  private void DrawSampleFrame(Graphics graphics, int left, int top, int width, int height)
  {
    Bitmap bitmap = BoothScreens.LoadBitmap(BoothScreens.SamplesFolder + this.sampleIndex + ".png");
    graphics.DrawImage((Image) bitmap, new Rectangle(left, top, width, height));
    bitmap.Dispose();
    if (!chkThemeFrame2.Checked)
      return;
    GraphicsPath graphicsPath = new GraphicsPath();
    graphicsPath.StartFigure();
    graphicsPath.AddLine(left + 30, top, left + width - 30, top);
    graphicsPath.AddArc(left + width - 30, top, 30, 30, 270f, 90f);
    graphicsPath.AddLine(left + width, top + 30, left + width, top + height - 30);
    graphicsPath.AddArc(left + width - 30, top + height - 30, 30, 30, 0.0f, 90f);
    graphicsPath.AddLine(left + width - 30, top + height, left + 30, top + height);
    graphicsPath.AddArc(left, top + height - 30, 30, 30, 90f, 90f);
    graphicsPath.AddLine(left, top + height - 30, left, top + 30);
    graphicsPath.AddArc(left, top, 30, 30, 180f, 90f);
    graphicsPath.CloseFigure();
    graphics.DrawPath(new Pen((Brush) new SolidBrush(TextColor), 12f), graphicsPath);
  }

  private void DrawLabelIcon(PictureBox target, string mediaName, int left, int top)
  {
    using (Bitmap frame = BoothScreens.LoadBitmap(BoothScreens.FramesFolder + this.FrameTemplate))
    {
      string[] strArray = this.FrameTemplate.Split('#');
      var width = frame.Width;
      var height = frame.Height;
      Bitmap icon = BoothScreens.LoadBitmap(BoothScreens.ThemesFolder + this.SelectedFolder + "/Label/" + mediaName + ".png");
      try
      {
        int size = width * Convert.ToInt32(strArray[2]) / 100;
        int y1 = height * Convert.ToInt32(strArray[1]) / 100 - size / 2;

        using (Graphics graphics = Graphics.FromImage(frame))
        {
          graphics.DrawImage((Image) icon, new Rectangle((width - size) / 2, y1, size, size));
        }

        using (Graphics graphics = Graphics.FromImage(target.Image))
        {
          graphics.DrawImage((Image) frame, new Rectangle(left, top, 200, 200));
        }
      }
      finally
      {
        if (icon != null)
          icon.Dispose();
      }
    }
  }

  private void DrawFrameSample()
  {
    DrawBackground(picThemeFrameSample);
    DrawLabelIcons(picThemeFrameSample);
    int x = (int) (80f / BoothScreens.scaleFactor);
    string s = ThemeManager.GetLocalizedString(382);
    Font font = new Font(BoothScreens.FontName, (float) x, FontStyle.Bold);
    using (Graphics graphics = Graphics.FromImage(picThemeFrameSample.Image))
    {
      if (chkThemeFrame1.Checked)
        graphics.DrawString(s, font, (Brush) new SolidBrush(Color.FromArgb(200, 0, 0, 0)), 30f, 300f);
      graphics.DrawString(s, font, (Brush) new SolidBrush(BoothScreens.ToDrawingColor(BoothScreens.FrameTextColor)), 20f, 290f);
    }
  }

  private void DrawLabelIcons(PictureBox target)
  {
    if (chkThemeError1.Checked)
      return;
    DrawLabelIcon(target, "Photo", 20, 466);
    DrawLabelIcon(target, "Video", 260, 466);
    DrawLabelIcon(target, "Message", 500, 466);
    DrawLabelIcon(target, "Print", 740, 466);
  }

  private void RefreshMediaSample()
  {
    DrawBackground(picThemeErrorSample);
    DrawLabelIcons(picThemeErrorSample);
  }

  private void DrawBackground(PictureBox target)
  {
    target.BackColor = backgroundColor;
    if (BoothScreens.UseFixedBackground)
    {
      target.Image = (Image) new Bitmap(1000, 667);
    }
    else
    {
      if (!System.IO.File.Exists(BoothScreens.LayoutFile))
        return;
      BoothScreens.ScaleImageFile(BoothScreens.LayoutFile, BoothScreens.TempPreviewFile, 1000, 667, ImageFormat.Jpeg, true, 100L, false);
      target.Image = (Image) BoothScreens.LoadBitmap(BoothScreens.TempPreviewFile);
    }
  }

  private void OnFinishClick(object sender, EventArgs e)
  {
    IsAccepted = true;
    BoothScreens.SessionStamp = BoothScreens.CreateSessionStamp();
    BoothScreens.OutputReady = false;
    BoothScreens.UpdateSameDriveFlag();
    BoothScreens.CreateFolder(BoothScreens.GetOutputFolder());
    if (BoothScreens.IsFolderWritable(BoothScreens.GetOutputFolder(), false))
    {
      if (!BoothScreens.SkipOutputCheck)
        BoothScreens.OutputReady = true;
    }
    else
    {
      BoothScreens.ShowErrorMessage(1);
      return;
    }
    if (BoothScreens.GetFreeSpaceGb(BoothScreens.OutputDrive) < 5L)
    {
      BoothScreens.ShowErrorMessage(2);
      return;
    }
    if (rbCameraDefault.Checked)
    {
      string str = "";
      DisplayTarget.Options.ResolveVideoDevice();
      if (!DisplayTarget.Primary.IsDrawn)
        str = cmbCameraVideo.Items.Count != 0 ? BoothScreens.GetWarningText(2) : BoothScreens.GetWarningText(1);
      if (DisplayTarget.Options.AudioDeviceName == "" && BoothScreens.VideosEnabled)
      {
        if (str != "")
          str += "\r\n";
        str += BoothScreens.GetWarningText(3);
      }
      if (str != "")
        Dialogs2.ShowMessage(str, false, false, false);
    }
    if (BoothScreens.AutoUpdateAvailable)
      CaptureSettings.UseHighQuality = (CaptureSettings.SaveRawFrames = !rbCameraDefault.Checked);
    if (rbCameraDefault.Checked)
    {
      if (CaptureSettings.UseHighQuality)
        Editor.MainWindow.PrimaryLayoutMode = 1;
      else
        Editor.MainWindow.PrimaryLayoutMode = 0;
      if (CaptureSettings.SaveRawFrames)
        Editor.MainWindow.SecondaryLayoutMode = 1;
      else
        Editor.MainWindow.SecondaryLayoutMode = 0;
    }
    else
    {
      if (CaptureSettings.UseHighQuality)
        Editor.MainWindow.PrimaryLayoutMode = 0;
      else
        Editor.MainWindow.PrimaryLayoutMode = 2;
      if (CaptureSettings.SaveRawFrames)
        Editor.MainWindow.SecondaryLayoutMode = 0;
      else
        Editor.MainWindow.SecondaryLayoutMode = 2;
    }
    CaptureSettings.ClearOnStart = (CaptureSettings.ClearOnExit = !rbCameraDefault.Checked);
    Cursor.Current = Cursors.WaitCursor;
    Hide();

    BoothScreens.ResetCaptureState(true);
    if (BoothScreens.AutoUpdateAvailable)
    {
      if (rbUpdate0.Checked)
        BoothScreens.UpdateSchedule = 0;
      else if (rbUpdate1.Checked)
        BoothScreens.UpdateSchedule = 1;
      else if (rbUpdate7.Checked)
        BoothScreens.UpdateSchedule = 4;
      else if (rbUpdate9.Checked)
        BoothScreens.UpdateSchedule = 5;
      else if (rbUpdateNo.Checked)
        BoothScreens.UpdateSchedule = 2;
      else
        BoothScreens.UpdateSchedule = 3;
    }
    BoothScreens.VideosEnabled = chkCountDown1.Checked;
    BoothScreens.SequenceEnabled = true;
    BoothScreens.ScreensEnabled = true;
    BoothScreens.PhotosEnabled = chkCountDown2.Checked;
    BoothScreens.MessagesEnabled = chkCountDown3.Checked;
    BoothScreens.ShowCountDown = rbCountDownYes.Checked;
    BoothScreens.SmileAfter = rbPhotosSmileYes.Checked;
    BoothScreens.LoopToStart = rbStartLoopYes.Checked;
    BoothScreens.CountDownTimer = rbCountDownTimerYes.Checked;
    BoothScreens.SmileAfterRepeat = rbPhotosSmileAfterYes.Checked;
    BoothScreens.LoopNext = rbStartLoopNoNext.Checked;
    BoothScreens.AllowWriting = rbWritingYes.Checked;
    BoothScreens.ExtraOptionOne = false;
    BoothScreens.ExtraOptionTwo = false;
    BoothScreens.ExtraOptionThree = false;
    BoothScreens.CaptionText = txtLanguage.Text;
    BoothScreens.SavedLayoutFile = BoothScreens.LayoutFile;
    BoothScreens.SavedTextColor = BoothScreens.ToDrawingColor(TextColor);
    BoothScreens.FrameBackColor = BoothScreens.ToDrawingColor(backgroundColor);
    BoothScreens.buttonImagePath = this.FrameTemplate;
    BoothScreens.buttonSkin = this.SelectedFolder;
    BoothScreens.countdownSeconds = Convert.ToInt32(txtCountDown.Text);
    BoothScreens.TimerSeconds = Convert.ToInt32(txtTimer.Text);
    BoothScreens.LoopVideo = !chkThemeError1.Checked;
    if (rbStartPrinterYes.Checked)
    {
      BoothScreens.OutputMode = 1;
    }
    else
    {
      BoothScreens.OutputMode = 0;
    }
    BoothScreens.StartColumns = this.startColumnWidth;
    BoothScreens.BuildScreen(true);
    BoothScreens.ApplyTheme();
    BoothScreens.RefreshScreens(true);
    BoothScreens.WriteReport();
    BoothScreens.SaveEvent();

    string str1 = ThemeManager.GetLocalizedString(383) + "\r\n";
    if (BoothScreens.OutputMode == 1)
      str1 += ThemeManager.GetLocalizedString(384);
    else
      str1 += ThemeManager.GetLocalizedString(385);
    Dialogs2.ShowMessage(str1, false, false, false);
    StartRequested = true;
    SettingsSaved = true;
    Close();
  }

  private void OnHelpClick(object sender, EventArgs e)
  {
    BoothScreens.ShowHelpTopic(this.helpTopics[currentStep - 1]);
  }

  private void ApplyLayoutSettings()
  {
    var array = BoothScreens.LayoutFile.Split('#');
    var num = array.Count();
    if (num == 5)
    {
      FrameTemplate = BoothScreens.GetFrameName(array[2]);
      TextColor = Color.FromName(array[1]);
      BoothScreens.FrameTextColor = BoothScreens.ToDrawingColor(TextColor);
      pnlThemeFrameFill.BackColor = TextColor;
      SelectedFolder = ThemeManager.LookupLanguageId(array[3]);
      cmbThemeError.Text = SelectedFolder;
    }
  }

  private void OnChooseLayoutClick(object sender, EventArgs e)
  {
    var picker = new Editor.ImagePickerWindow(BoothScreens.LayoutsFolder, true, BoothScreens.LastLayoutFolder, true, true, false, true, true, false, false, false, true, false, 0);
    if (!picker.IsAccepted)
      return;
    BoothScreens.LastLayoutFolder = picker.CurrentPath;
    BoothScreens.LayoutFile = picker.SelectedPaths[0];
    ApplyLayoutSettings();
    BoothScreens.SavedLayoutFile = BoothScreens.LayoutFile;
    rbThemeTypeDay.Checked = true;
    SetNightMode(false);
    DrawBackground(picLayout);
  }

  private void HandleFormClosing(object sender, FormClosingEventArgs e)
  {
    this.videoGrabber.Dispose();
    BoothScreens.WriteReport();
  }

  private void OnTextShadowChanged(object sender, EventArgs e)
  {
    BoothScreens.SavedTextShadow = chkThemeFrame1.Checked;
    BoothScreens.TextShadow = BoothScreens.SavedTextShadow;
    DrawFrameSample();
  }

  private void OnRoundedFrameChanged(object sender, EventArgs e)
  {
    BoothScreens.SavedRoundedFrame = chkThemeFrame2.Checked;
    BoothScreens.RoundedFrame = BoothScreens.SavedRoundedFrame;
    DrawLayoutSamples();
  }

  private void OnLoopVideoChanged(object sender, EventArgs e)
  {
    BoothScreens.SavedLoopOff = chkThemeError1.Checked;
    BoothScreens.LoopOff = BoothScreens.SavedLoopOff;
    RefreshMediaSample();
  }

  private void PickColor(int target)
  {
    ColorDialog colorDialog = new ColorDialog();
    if (colorDialog.ShowDialog() != DialogResult.OK)
      return;
    if (target == 0)
    {
      TextColor = colorDialog.Color;
      BoothScreens.SavedTextColor = BoothScreens.ToDrawingColor(TextColor);
      BoothScreens.FrameTextColor = BoothScreens.SavedTextColor;
      pnlThemeFrameFill.BackColor = TextColor;
      DrawFrameSample();
    }
    else
    {
      BoothScreens.FrameBackColor = BoothScreens.ToDrawingColor(colorDialog.Color);
      backgroundColor = colorDialog.Color;
      rbThemeTypeNight.Checked = true;
      SetNightMode(true);
    }
  }

  private void OnFillColorMouseUp(object sender, MouseEventArgs e)
  {
    PickColor(0);
  }

  private void OnFontSelected(object sender, EventArgs e)
  {
    BoothScreens.SavedFontName = cmbThemeFrameFont.SelectedItem.ToString();
    BoothScreens.FontName = BoothScreens.SavedFontName;
    DrawFrameSample();
  }

  private void OnStartImageClick(object sender, EventArgs e)
  {
    if (cmbStartPrinter.SelectedIndex == -1)
    {
      Dialogs2.ShowMessage(ThemeManager.GetLocalizedString(321), false, false, false);
    }
    else
    {
      string str = BoothScreens.TemplatesFolder + ThemeManager.GetLocalizedString(20046) + "/Label/";

      Editor.ImagePickerWindow picker;

      picker = new Editor.ImagePickerWindow(str, false, str, true, false, false, true, true, true, false, false, false, false, 1);
      if (!picker.IsAccepted)
        return;
      BoothScreens.printTemplatePath = picker.SelectedPaths[0];
      picStartImageSample.Image = (Image) BoothScreens.LoadBitmap(BoothScreens.printTemplatePath);
      var array = BoothScreens.SplitSpecList(System.IO.File.ReadAllText(BoothScreens.TakeLeft(BoothScreens.printTemplatePath, BoothScreens.printTemplatePath.Length - 4) + StringResolver.LookupString(1204580836)));
      double num1 = BoothScreens.ParseDouble(array[0]) / BoothScreens.ParseDouble(array[1]);
      try
      {
        if (Convert.ToBoolean(array[3]))
          num1 = BoothScreens.ParseDouble(array[1]) / BoothScreens.ParseDouble(array[0]);
      }
      catch
      {
      }
      double num2 = (double) PrintJob.paperWidth / 100.0;
      double num3 = (double) PrintJob.paperHeight / 100.0;
      Editor.MainWindow.Diagram.SetPageWidth(num2);
      Editor.MainWindow.Diagram.SetPageHeight(num3);
      if (num1 > 1.0)
      {
        BoothScreens.printWidth = 2000.0;
        BoothScreens.printHeight = 2000.0 * num2 / num3;
      }
      else
      {
        BoothScreens.printWidth = 2000.0 * num2 / num3;
        BoothScreens.printHeight = 2000.0;
      }
    }
  }

  private void OnStartColumnWidthLeave(object sender, EventArgs e)
  {
    startColumnWidth = BoothScreens.ReadNumber(txtStartColumnWidth, 1, 10);
  }

  private void OnStartPrinterChanged(object sender, EventArgs e)
  {
    PrintJob.InitPrinter(cmbStartPrinter.SelectedItem.ToString(), 0, "");
    double num1 = (double) PrintJob.paperWidth / 100.0;
    double num2 = (double) PrintJob.paperHeight / 100.0;
    Editor.MainWindow.Diagram.SetPageWidth(num1);
    Editor.MainWindow.Diagram.SetPageHeight(num2);
  }

  private void OnTimerLeave(object sender, EventArgs e)
  {
    BoothScreens.TimerSeconds = BoothScreens.ReadNumber(txtTimer, 5, 9999);
  }

  private void OnCountDownLeave(object sender, EventArgs e)
  {
    BoothScreens.countdownSeconds = BoothScreens.ReadNumber(txtCountDown, 1, 10);
  }

  private void SetPrinterControlsVisible(bool visible)
  {
    lblStart.Visible = visible;
    cmbStartPrinter.Visible = visible;
    btnStart.Visible = visible;
    lblStartColumnWidth.Visible = visible;
    txtStartColumnWidth.Visible = visible;
  }

  private void OnPrinterNoChanged(object sender, EventArgs e)
  {
    SetPrinterControlsVisible(rbStartPrinterYes.Checked);
  }

  private void OnPrinterYesChanged(object sender, EventArgs e)
  {
    SetPrinterControlsVisible(rbStartPrinterYes.Checked);
  }

  private void OnLayoutSampleRefresh(object sender, EventArgs e)
  {
    DrawBackground(picLayout);
  }

  private void OnLayoutSampleResize(object sender, EventArgs e)
  {
    DrawBackground(picLayout);
  }

  private void OnThemeFolderChanged(object sender, EventArgs e)
  {
    if (isLoading)
      return;
    SelectedFolder = cmbThemeError.Text;
    RefreshMediaSample();
  }

  private void OnChangeMediaClick(object sender, EventArgs e)
  {
    var picker = new Editor.ImagePickerWindow(BoothScreens.FramesFolder, false, BoothScreens.FramesFolder, true, false, false, true, true, true, false, true, false, false, 0);
    if (!picker.IsAccepted)
      return;
    FrameTemplate = System.IO.Path.GetFileName(picker.SelectedPaths[0]);
    RefreshMediaSample();
  }

  private void OnMediaSampleRefresh(object sender, EventArgs e)
  {
    RefreshMediaSample();
  }

  private void OnStepTimerTick(object sender, EventArgs e)
  {
  }

  private void OnLanguageTextEnter(object sender, EventArgs e)
  {
    txtLanguage.SelectAll();
  }

  private void OnCountDownYesClick(object sender, EventArgs e)
  {
    lblCountDownMiddle.Show();
    pnlCountDownTimer.Show();
  }

  private void OnCountDownNoClick(object sender, EventArgs e)
  {
    lblCountDownMiddle.Hide();
    pnlCountDownTimer.Hide();
  }

  private void OnSmileAfterYesClick(object sender, EventArgs e)
  {
    lblPhotosSmileAfter.Show();
    pnlPhotosSmileAfter.Show();
  }

  private void OnSmileAfterNoClick(object sender, EventArgs e)
  {
    lblPhotosSmileAfter.Hide();
    pnlPhotosSmileAfter.Hide();
  }

  private void UpdateLanguageInfo()
  {
    languageShown = true;
    lblLanguageDefault.Text = ThemeManager.GetLocalizedString(386) + "\r\n";
    if (BoothScreens.LanguageId == -1)
    {
      Label label = lblLanguageDefault;
      label.Text = label.Text + ThemeManager.GetLocalizedString(387) + ":  " + BoothScreens.GetLanguageName(BoothScreens.DefaultLanguage);
    }
    else
      lblLanguageDefault.Text += BoothScreens.GetLanguageName(BoothScreens.LanguageId);
    BoothScreens.LoadLanguage(BoothScreens.LanguageId);
    lblLanguage2.Show();
    lblThemeBit1.Show();
    txtLanguage.Show();
    txtLanguage.Text = BoothScreens.GetText(134);
  }

  private void OnLicenceLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
    ++currentStep;
    ShowStep(currentStep);
  }

  private void OnBackgroundColorClick(object sender, EventArgs e)
  {
    PickColor(1);
  }

  private void OnFrameColorClick(object sender, EventArgs e)
  {
    PickColor(0);
  }

  private void SetNightMode(bool night)
  {
    BoothScreens.UseFixedBackground = night;
    DrawBackground(picLayout);
    DrawBackground(picThemeErrorSample);
  }

  private void OnDayClick(object sender, EventArgs e)
  {
    SetNightMode(false);
  }

  private void OnNightClick(object sender, EventArgs e)
  {
    SetNightMode(true);
  }

  private void UpdateCameraMode()
  {
    IsDeviceMode = rbCameraDefault.Checked;
    lblCameraConnection.Visible = (pnlCamera2.Visible = IsDeviceMode);
    pnlCameraResolution.Visible = rbCameraWinVideo.Checked;
    if (IsDeviceMode)
    {
      WebcamPreview.StopTimer();
      ControlPanelForm.CloseForm();
    }
    else if (rbCameraDigiCamControl.Checked)
    {
      WebcamPreview.StopTimer();
      ControlPanelForm.OpenForm();
    }
    else
    {
      if (!rbCameraWinVideo.Checked)
        return;
      ControlPanelForm.CloseForm();
      if (cmbCameraResolution.SelectedIndex <= -1)
        return;
      WebcamPreview.Connect(cmbCameraResolution.SelectedItem.ToString());
    }
  }

  private bool CheckFeature(RadioButton option, RadioButton fallback, int feature)
  {
    if (!option.Checked || BoothScreens.IsLicensedFor(feature, true, true))
      return true;
    fallback.Checked = true;
    return false;
  }

  private void OnDefaultCameraChanged(object sender, EventArgs e)
  {
    if (rbCameraDefault.Checked)
      BoothScreens.CameraType = 0;
    UpdateCameraMode();
  }

  private void OnDigiCamChanged(object sender, EventArgs e)
  {
    if (!CheckFeature(rbCameraDigiCamControl, rbCameraDefault, 3))
      return;
    if (rbCameraDigiCamControl.Checked)
      BoothScreens.CameraType = 1;
    UpdateCameraMode();
  }

  private void OnWebcamChanged(object sender, EventArgs e)
  {
    if (!CheckFeature(rbCameraWinVideo, rbCameraDefault, 3))
      return;
    if (rbCameraWinVideo.Checked)
      BoothScreens.CameraType = 2;
    UpdateCameraMode();
  }

  private void OnResolutionChanged(object sender, EventArgs e)
  {
    WebcamPreview.Connect(cmbCameraResolution.SelectedItem.ToString());
  }

  private void OnLanguageListClick(object sender, EventArgs e)
  {
    if (lstLanguage.SelectedIndex == 0)
      BoothScreens.LanguageId = -1;
    else
      BoothScreens.LanguageId = ((BoothScreens.NamedItem) lstLanguage.SelectedItem).Id;
    UpdateLanguageInfo();
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
      components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    components = new Container();
    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (CaptureSetupForm));
    tabMain = new TabControl();
    tabWelcome = new TabPage();
    lblTitle = new Label();
    tabAbout = new TabPage();
    lblLicence = new LinkLabel();
    picLogo = new PictureBox();
    lblAbout = new Label();
    tabCountDown = new TabPage();
    lblCountDownMore = new Label();
    chkCountDown3 = new CheckBox();
    chkCountDown2 = new CheckBox();
    chkCountDown1 = new CheckBox();
    lblCountDown = new Label();
    tabTimer = new TabPage();
    lblTimer1 = new Label();
    txtTimer = new TextBox();
    lblTimer = new Label();
    tabSmile = new TabPage();
    pnlCountDownTimer = new Panel();
    rbCountDownTimerYes = new RadioButton();
    rbCountDownTimerNo = new RadioButton();
    lblCountDownMiddle = new Label();
    rbCountDownNo = new RadioButton();
    rbCountDownYes = new RadioButton();
    lblCountDownQuestion = new Label();
    tabCountDownDuration = new TabPage();
    lblCountDownTimer = new Label();
    txtCountDown = new TextBox();
    lblCountDownDuration = new Label();
    tabPhotosSmile = new TabPage();
    pnlPhotosSmileAfter = new Panel();
    rbPhotosSmileAfterYes = new RadioButton();
    rbPhotosSmileAfterNo = new RadioButton();
    lblPhotosSmileAfter = new Label();
    rbPhotosSmileNo = new RadioButton();
    rbPhotosSmileYes = new RadioButton();
    lblPhotosSmile = new Label();
    tabStart = new TabPage();
    picStartImageSample = new PictureBox();
    txtStartColumnWidth = new TextBox();
    lblStartColumnWidth = new Label();
    btnStart = new Button();
    cmbStartPrinter = new ComboBox();
    lblStart = new Label();
    rbStartPrinterNo = new RadioButton();
    rbStartPrinterYes = new RadioButton();
    lblStartPrinter = new Label();
    tabStartLoop = new TabPage();
    pnlStartLoopNo = new Panel();
    rbStartLoopNoNext = new RadioButton();
    rbStartLoopNoBack = new RadioButton();
    lblStartLoopNoYes = new Label();
    rbStartLoopNo = new RadioButton();
    rbStartLoopYes = new RadioButton();
    lblStartLoopNo1 = new Label();
    tabWriting = new TabPage();
    rbWritingNo = new RadioButton();
    rbWritingYes = new RadioButton();
    lblWriting = new Label();
    tabUpdate = new TabPage();
    rbUpdateNo = new RadioButton();
    rbUpdateNoIdle = new RadioButton();
    rbUpdate9 = new RadioButton();
    rbUpdate7 = new RadioButton();
    rbUpdate1 = new RadioButton();
    rbUpdate0 = new RadioButton();
    lblUpdate = new Label();
    tabThemeType = new TabPage();
    rbThemeTypeNight = new RadioButton();
    rbThemeTypeDay = new RadioButton();
    btnThemeTypeBackground = new Button();
    lblLayout = new Label();
    btnThemeTypeLayout = new Button();
    picLayout = new PictureBox();
    lblThemeType = new Label();
    tabThemeError = new TabPage();
    chkThemeError1 = new CheckBox();
    cmbThemeError = new ComboBox();
    lblThemeErrorFolder = new Label();
    btnThemeError = new Button();
    lblError = new Label();
    picThemeErrorSample = new PictureBox();
    lblThemeError = new Label();
    tabThemeFrame = new TabPage();
    btnThemeFrame = new Button();
    chkThemeFrame2 = new CheckBox();
    chkThemeFrame1 = new CheckBox();
    pnlThemeFrameFill = new Panel();
    cmbThemeFrameFont = new ComboBox();
    lblThemeFrameFont = new Label();
    picThemeFrameSample = new PictureBox();
    lblThemeFrame = new Label();
    tabThemeBit = new TabPage();
    rbThemeBit4 = new RadioButton();
    rbThemeBit3 = new RadioButton();
    rbThemeBit2 = new RadioButton();
    rbThemeBit1 = new RadioButton();
    lblThemeBit4 = new Label();
    lblThemeBit3 = new Label();
    lblThemeBit2 = new Label();
    lblThemeBit1 = new Label();
    lblThemeBit = new Label();
    picThemeBitSample4 = new PictureBox();
    picThemeBitSample3 = new PictureBox();
    picThemeBitSample2 = new PictureBox();
    picThemeBitSample1 = new PictureBox();
    tabLanguage = new TabPage();
    lstLanguage = new ListBox();
    lblLanguageDefault = new Label();
    lblLanguageQuestion = new Label();
    txtLanguage = new TextBox();
    lblLanguage2 = new Label();
    lblLanguage = new Label();
    tabAdvanced = new TabPage();
    pnlCameraResolution = new Panel();
    lblCameraResolution = new Label();
    cmbCameraResolution = new ComboBox();
    pnlCamera2 = new Panel();
    lblCameraVideo = new Label();
    cmbCameraVideo = new ComboBox();
    lblCameraSound = new Label();
    cmbCameraSound = new ComboBox();
    rbCameraDigiCamControl = new RadioButton();
    rbCameraWinVideo = new RadioButton();
    rbCameraDefault = new RadioButton();
    lblCameraAudioPermission = new Label();
    lblCameraConnection = new Label();
    lblCameraInfo = new Label();
    tabEnd = new TabPage();
    btnEnd = new Button();
    lblEnd = new Label();
    btnBack = new Button();
    btnPrevious = new Button();
    btnBackMain = new Button();
    btnNext = new Button();
    pbProgress = new ProgressBar();
    colorPicker = new ColorDialog();
    toolTip = new ToolTip(this.components);
    stepTimer = new Timer(this.components);
    picSmallLogo = new PictureBox();
    tabMain.SuspendLayout();
    tabWelcome.SuspendLayout();
    tabAbout.SuspendLayout();
    ((ISupportInitialize) picLogo).BeginInit();
    tabCountDown.SuspendLayout();
    tabTimer.SuspendLayout();
    tabSmile.SuspendLayout();
    pnlCountDownTimer.SuspendLayout();
    tabCountDownDuration.SuspendLayout();
    tabPhotosSmile.SuspendLayout();
    pnlPhotosSmileAfter.SuspendLayout();
    tabStart.SuspendLayout();
    ((ISupportInitialize) picStartImageSample).BeginInit();
    tabStartLoop.SuspendLayout();
    pnlStartLoopNo.SuspendLayout();
    tabWriting.SuspendLayout();
    tabUpdate.SuspendLayout();
    tabThemeType.SuspendLayout();
    ((ISupportInitialize) picLayout).BeginInit();
    tabThemeError.SuspendLayout();
    ((ISupportInitialize) picThemeErrorSample).BeginInit();
    tabThemeFrame.SuspendLayout();
    ((ISupportInitialize) picThemeFrameSample).BeginInit();
    tabThemeBit.SuspendLayout();
    ((ISupportInitialize) picThemeBitSample4).BeginInit();
    ((ISupportInitialize) picThemeBitSample3).BeginInit();
    ((ISupportInitialize) picThemeBitSample2).BeginInit();
    ((ISupportInitialize) picThemeBitSample1).BeginInit();
    tabLanguage.SuspendLayout();
    tabAdvanced.SuspendLayout();
    pnlCameraResolution.SuspendLayout();
    pnlCamera2.SuspendLayout();
    tabEnd.SuspendLayout();
    ((ISupportInitialize) picSmallLogo).BeginInit();
    SuspendLayout();
    tabMain.Anchor = AnchorStyles.None;
    tabMain.Controls.Add((Control) tabWelcome);
    tabMain.Controls.Add((Control) tabAbout);
    tabMain.Controls.Add((Control) tabCountDown);
    tabMain.Controls.Add((Control) tabTimer);
    tabMain.Controls.Add((Control) tabSmile);
    tabMain.Controls.Add((Control) tabCountDownDuration);
    tabMain.Controls.Add((Control) tabPhotosSmile);
    tabMain.Controls.Add((Control) tabStart);
    tabMain.Controls.Add((Control) tabStartLoop);
    tabMain.Controls.Add((Control) tabWriting);
    tabMain.Controls.Add((Control) tabUpdate);
    tabMain.Controls.Add((Control) tabThemeType);
    tabMain.Controls.Add((Control) tabThemeError);
    tabMain.Controls.Add((Control) tabThemeFrame);
    tabMain.Controls.Add((Control) tabThemeBit);
    tabMain.Controls.Add((Control) tabLanguage);
    tabMain.Controls.Add((Control) tabAdvanced);
    tabMain.Controls.Add((Control) tabEnd);
    tabMain.Location = new Point(0, 0);
    tabMain.Name = "tabMain";
    tabMain.SelectedIndex = 0;
    tabMain.Size = new Size(856, 457);
    tabMain.TabIndex = 0;
    tabWelcome.BackColor = Color.White;
    tabWelcome.Controls.Add((Control) lblTitle);
    tabWelcome.Location = new Point(4, 24);
    tabWelcome.Name = "tabWelcome";
    tabWelcome.Padding = new Padding(3);
    tabWelcome.Size = new Size(848, 429);
    tabWelcome.TabIndex = 0;
    tabWelcome.Text = "tabWelcome";
    lblTitle.BackColor = Color.Transparent;
    lblTitle.ForeColor = Color.Black;
    lblTitle.Location = new Point(13, 10);
    lblTitle.Name = "lblTitle";
    lblTitle.Size = new Size(821, 403);
    lblTitle.TabIndex = 0;
    lblTitle.Tag = (object) "default#center#middle";
    tabAbout.BackColor = Color.White;
    tabAbout.Controls.Add((Control) lblLicence);
    tabAbout.Controls.Add((Control) picLogo);
    tabAbout.Controls.Add((Control) lblAbout);
    tabAbout.Location = new Point(4, 24);
    tabAbout.Name = "tabAbout";
    tabAbout.Padding = new Padding(3);
    tabAbout.Size = new Size(848, 429);
    tabAbout.TabIndex = 1;
    tabAbout.Text = "tabAbout";
    lblLicence.AutoSize = true;
    lblLicence.BackColor = Color.Transparent;
    lblLicence.LinkColor = Color.Black;
    lblLicence.Location = new Point(707, 396);
    lblLicence.Name = "lblLicence";
    lblLicence.Size = new Size(107, 15);
    lblLicence.TabIndex = 2;
    lblLicence.TabStop = true;
    lblLicence.Tag = (object) "hover#right#bottom";
    lblLicence.Text = "Lisensi : 12345";
    lblLicence.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLicenceLinkClicked);
    picLogo.Location = new Point(13, 14);
    picLogo.Name = "picLogo";
    picLogo.Size = new Size(286, 283);
    picLogo.SizeMode = PictureBoxSizeMode.Zoom;
    picLogo.TabIndex = 0;
    picLogo.TabStop = false;
    lblAbout.BackColor = Color.Transparent;
    lblAbout.ForeColor = Color.Black;
    lblAbout.Location = new Point(310, 15);
    lblAbout.Name = "lblAbout";
    lblAbout.Size = new Size(527, 368);
    lblAbout.TabIndex = 1;
    lblAbout.Tag = (object) "left#middle#multiline";
    tabCountDown.BackColor = Color.White;
    tabCountDown.Controls.Add((Control) lblCountDownMore);
    tabCountDown.Controls.Add((Control) chkCountDown3);
    tabCountDown.Controls.Add((Control) chkCountDown2);
    tabCountDown.Controls.Add((Control) chkCountDown1);
    tabCountDown.Controls.Add((Control) lblCountDown);
    tabCountDown.Location = new Point(4, 24);
    tabCountDown.Name = "tabCountDown";
    tabCountDown.Size = new Size(848, 429);
    tabCountDown.TabIndex = 2;
    tabCountDown.Text = "tabCountDown";
    lblCountDownMore.BackColor = Color.Transparent;
    lblCountDownMore.ForeColor = Color.Black;
    lblCountDownMore.Location = new Point(16, 270);
    lblCountDownMore.Name = "lblCountDownMore";
    lblCountDownMore.Size = new Size(808, 156);
    lblCountDownMore.TabIndex = 4;
    lblCountDownMore.Tag = (object) "default#center#middle";
    chkCountDown3.AutoSize = true;
    chkCountDown3.BackColor = Color.Transparent;
    chkCountDown3.ForeColor = Color.Black;
    chkCountDown3.Location = new Point(250, 209);
    chkCountDown3.Name = "chkCountDown3";
    chkCountDown3.Size = new Size(152, 19);
    chkCountDown3.TabIndex = 3;
    chkCountDown3.Tag = (object) "right#middle#normal";
    chkCountDown3.Text = "Approve or Reshoot";
    chkCountDown3.UseVisualStyleBackColor = false;
    chkCountDown2.AutoSize = true;
    chkCountDown2.BackColor = Color.Transparent;
    chkCountDown2.ForeColor = Color.Black;
    chkCountDown2.Location = new Point(250, 155);
    chkCountDown2.Name = "chkCountDown2";
    chkCountDown2.Size = new Size(137, 19);
    chkCountDown2.TabIndex = 2;
    chkCountDown2.Tag = (object) "right#middle#normal";
    chkCountDown2.Text = "Approve dan Ulangi";
    chkCountDown2.UseVisualStyleBackColor = false;
    chkCountDown1.AutoSize = true;
    chkCountDown1.BackColor = Color.Transparent;
    chkCountDown1.ForeColor = Color.Black;
    chkCountDown1.Location = new Point(250, 104);
    chkCountDown1.Name = "chkCountDown1";
    chkCountDown1.Size = new Size(195, 19);
    chkCountDown1.TabIndex = 1;
    chkCountDown1.Tag = (object) "right#middle#normal";
    chkCountDown1.Text = "Urutan Menuju Writing Desk";
    chkCountDown1.UseVisualStyleBackColor = false;
    lblCountDown.BackColor = Color.Transparent;
    lblCountDown.ForeColor = Color.Black;
    lblCountDown.Location = new Point(16, 14);
    lblCountDown.Name = "lblCountDown";
    lblCountDown.Size = new Size(811, 68);
    lblCountDown.TabIndex = 0;
    lblCountDown.Tag = (object) "default#right#middle";
    lblCountDown.Text = "Perlu pilih pekerjaan dengan atau tanpa Writing Desk?";
    tabTimer.BackColor = Color.White;
    tabTimer.Controls.Add((Control) lblTimer1);
    tabTimer.Controls.Add((Control) txtTimer);
    tabTimer.Controls.Add((Control) lblTimer);
    tabTimer.Location = new Point(4, 24);
    tabTimer.Name = "tabTimer";
    tabTimer.Size = new Size(848, 429);
    tabTimer.TabIndex = 3;
    tabTimer.Text = "tabTimer";
    lblTimer1.AutoSize = true;
    lblTimer1.BackColor = Color.Transparent;
    lblTimer1.ForeColor = Color.Black;
    lblTimer1.Location = new Point(687, 173);
    lblTimer1.Name = "lblTimer1";
    lblTimer1.Size = new Size(50, 15);
    lblTimer1.TabIndex = 2;
    lblTimer1.Tag = (object) "right#middle#normal";
    lblTimer1.Text = "(Beta)";
    txtTimer.BackColor = Color.White;
    txtTimer.ForeColor = Color.Black;
    txtTimer.Location = new Point(671, 145);
    txtTimer.MaxLength = 4;
    txtTimer.Name = "txtTimer";
    txtTimer.Size = new Size(83, 23);
    txtTimer.TabIndex = 1;
    txtTimer.Leave += new EventHandler(this.OnTimerLeave);
    lblTimer.BackColor = Color.Transparent;
    lblTimer.ForeColor = Color.Black;
    lblTimer.Location = new Point(41, 43);
    lblTimer.Name = "lblTimer";
    lblTimer.Size = new Size(570, 332);
    lblTimer.TabIndex = 0;
    lblTimer.Tag = (object) "default#center#middle";
    tabSmile.BackColor = Color.White;
    tabSmile.Controls.Add((Control) pnlCountDownTimer);
    tabSmile.Controls.Add((Control) lblCountDownMiddle);
    tabSmile.Controls.Add((Control) rbCountDownNo);
    tabSmile.Controls.Add((Control) rbCountDownYes);
    tabSmile.Controls.Add((Control) lblCountDownQuestion);
    tabSmile.Location = new Point(4, 24);
    tabSmile.Name = "tabSmile";
    tabSmile.Size = new Size(848, 429);
    tabSmile.TabIndex = 4;
    tabSmile.Text = "tabSmile";
    pnlCountDownTimer.Controls.Add((Control) rbCountDownTimerYes);
    pnlCountDownTimer.Controls.Add((Control) rbCountDownTimerNo);
    pnlCountDownTimer.Location = new Point(264, 231);
    pnlCountDownTimer.Name = "pnlCountDownTimer";
    pnlCountDownTimer.Size = new Size(273, 62);
    pnlCountDownTimer.TabIndex = 7;
    pnlCountDownTimer.Visible = false;
    rbCountDownTimerYes.AutoSize = true;
    rbCountDownTimerYes.BackColor = Color.Transparent;
    rbCountDownTimerYes.ForeColor = Color.Black;
    rbCountDownTimerYes.Location = new Point(57, 16);
    rbCountDownTimerYes.Name = "rbCountDownYes";
    rbCountDownTimerYes.Size = new Size(42, 19);
    rbCountDownTimerYes.TabIndex = 5;
    rbCountDownTimerYes.TabStop = true;
    rbCountDownTimerYes.Tag = (object) "left#bottom#normal";
    rbCountDownTimerYes.Text = "Ya";
    rbCountDownTimerYes.UseVisualStyleBackColor = false;
    rbCountDownTimerNo.AutoSize = true;
    rbCountDownTimerNo.BackColor = Color.Transparent;
    rbCountDownTimerNo.ForeColor = Color.Black;
    rbCountDownTimerNo.Location = new Point(181, 16);
    rbCountDownTimerNo.Name = "rbCountDownNo";
    rbCountDownTimerNo.Size = new Size(41, 19);
    rbCountDownTimerNo.TabIndex = 6;
    rbCountDownTimerNo.TabStop = true;
    rbCountDownTimerNo.Tag = (object) "left#bottom#normal";
    rbCountDownTimerNo.Text = "Tak";
    rbCountDownTimerNo.UseVisualStyleBackColor = false;
    lblCountDownMiddle.BackColor = Color.Transparent;
    lblCountDownMiddle.ForeColor = Color.Black;
    lblCountDownMiddle.Location = new Point(29, 174);
    lblCountDownMiddle.Name = "lblCountDownMiddle";
    lblCountDownMiddle.Size = new Size(790, 40);
    lblCountDownMiddle.TabIndex = 4;
    lblCountDownMiddle.Tag = (object) "default#center#middle";
    lblCountDownMiddle.Text = "Jika no, akankah anda memilih untuk segera memotret?";
    lblCountDownMiddle.Visible = false;
    rbCountDownNo.AutoSize = true;
    rbCountDownNo.BackColor = Color.Transparent;
    rbCountDownNo.ForeColor = Color.Black;
    rbCountDownNo.Location = new Point(444, 95);
    rbCountDownNo.Name = "rbCountDownNo";
    rbCountDownNo.Size = new Size(41, 19);
    rbCountDownNo.TabIndex = 3;
    rbCountDownNo.TabStop = true;
    rbCountDownNo.Tag = (object) "left#bottom#normal";
    rbCountDownNo.Text = "Tak";
    rbCountDownNo.UseVisualStyleBackColor = false;
    rbCountDownNo.Click += new EventHandler(this.OnCountDownNoClick);
    rbCountDownYes.AutoSize = true;
    rbCountDownYes.BackColor = Color.Transparent;
    rbCountDownYes.ForeColor = Color.Black;
    rbCountDownYes.Location = new Point(321, 95);
    rbCountDownYes.Name = "rbCountDownYes";
    rbCountDownYes.Size = new Size(42, 19);
    rbCountDownYes.TabIndex = 2;
    rbCountDownYes.TabStop = true;
    rbCountDownYes.Tag = (object) "left#bottom#normal";
    rbCountDownYes.Text = "Ya";
    rbCountDownYes.UseVisualStyleBackColor = false;
    rbCountDownYes.Click += new EventHandler(this.OnCountDownYesClick);
    lblCountDownQuestion.BackColor = Color.Transparent;
    lblCountDownQuestion.ForeColor = Color.Black;
    lblCountDownQuestion.Location = new Point(28, 36);
    lblCountDownQuestion.Name = "lblCountDown";
    lblCountDownQuestion.Size = new Size(790, 40);
    lblCountDownQuestion.TabIndex = 1;
    lblCountDownQuestion.Tag = (object) "default#center#middle";
    lblCountDownQuestion.Text = "Apakah anda ingin melihat hitungan mundur sebelum foto dimulai?";
    tabCountDownDuration.BackColor = Color.White;
    tabCountDownDuration.Controls.Add((Control) lblCountDownTimer);
    tabCountDownDuration.Controls.Add((Control) txtCountDown);
    tabCountDownDuration.Controls.Add((Control) lblCountDownDuration);
    tabCountDownDuration.Location = new Point(4, 24);
    tabCountDownDuration.Name = "tabCountDownDuration";
    tabCountDownDuration.Size = new Size(848, 429);
    tabCountDownDuration.TabIndex = 5;
    tabCountDownDuration.Text = "tabCountDownDuration";
    lblCountDownTimer.AutoSize = true;
    lblCountDownTimer.BackColor = Color.Transparent;
    lblCountDownTimer.ForeColor = Color.Black;
    lblCountDownTimer.Location = new Point(713, 178);
    lblCountDownTimer.Name = "lblCountDownTimer";
    lblCountDownTimer.Size = new Size(44, 15);
    lblCountDownTimer.TabIndex = 5;
    lblCountDownTimer.Tag = (object) "right#middle#normal";
    lblCountDownTimer.Text = "Detik";
    txtCountDown.BackColor = Color.White;
    txtCountDown.ForeColor = Color.Black;
    txtCountDown.Location = new Point(696, 150);
    txtCountDown.MaxLength = 2;
    txtCountDown.Name = "txtCountDown";
    txtCountDown.Size = new Size(83, 23);
    txtCountDown.TabIndex = 4;
    txtCountDown.Leave += new EventHandler(this.OnCountDownLeave);
    lblCountDownDuration.BackColor = Color.Transparent;
    lblCountDownDuration.ForeColor = Color.Black;
    lblCountDownDuration.Location = new Point(66, 47);
    lblCountDownDuration.Name = "lblCountDownDuration";
    lblCountDownDuration.Size = new Size(591, 332);
    lblCountDownDuration.TabIndex = 3;
    lblCountDownDuration.Tag = (object) "default#center#middle";
    tabPhotosSmile.BackColor = Color.White;
    tabPhotosSmile.Controls.Add((Control) pnlPhotosSmileAfter);
    tabPhotosSmile.Controls.Add((Control) lblPhotosSmileAfter);
    tabPhotosSmile.Controls.Add((Control) rbPhotosSmileNo);
    tabPhotosSmile.Controls.Add((Control) rbPhotosSmileYes);
    tabPhotosSmile.Controls.Add((Control) lblPhotosSmile);
    tabPhotosSmile.Location = new Point(4, 24);
    tabPhotosSmile.Name = "tabPhotosSmile";
    tabPhotosSmile.Size = new Size(848, 429);
    tabPhotosSmile.TabIndex = 6;
    tabPhotosSmile.Text = "tabPhotosSmile";
    pnlPhotosSmileAfter.Controls.Add((Control) rbPhotosSmileAfterYes);
    pnlPhotosSmileAfter.Controls.Add((Control) rbPhotosSmileAfterNo);
    pnlPhotosSmileAfter.Location = new Point(252, 226);
    pnlPhotosSmileAfter.Name = "pnlPhotosSmileAfter";
    pnlPhotosSmileAfter.Size = new Size(273, 62);
    pnlPhotosSmileAfter.TabIndex = 12;
    pnlPhotosSmileAfter.Visible = false;
    rbPhotosSmileAfterYes.AutoSize = true;
    rbPhotosSmileAfterYes.BackColor = Color.Transparent;
    rbPhotosSmileAfterYes.ForeColor = Color.Black;
    rbPhotosSmileAfterYes.Location = new Point(57, 16);
    rbPhotosSmileAfterYes.Name = "rbPhotosSmileAfterYes";
    rbPhotosSmileAfterYes.Size = new Size(42, 19);
    rbPhotosSmileAfterYes.TabIndex = 5;
    rbPhotosSmileAfterYes.TabStop = true;
    rbPhotosSmileAfterYes.Tag = (object) "left#bottom#normal";
    rbPhotosSmileAfterYes.Text = "Ya";
    rbPhotosSmileAfterYes.UseVisualStyleBackColor = false;
    rbPhotosSmileAfterNo.AutoSize = true;
    rbPhotosSmileAfterNo.BackColor = Color.Transparent;
    rbPhotosSmileAfterNo.ForeColor = Color.Black;
    rbPhotosSmileAfterNo.Location = new Point(181, 16);
    rbPhotosSmileAfterNo.Name = "rbPhotosSmileAfterNo";
    rbPhotosSmileAfterNo.Size = new Size(41, 19);
    rbPhotosSmileAfterNo.TabIndex = 6;
    rbPhotosSmileAfterNo.TabStop = true;
    rbPhotosSmileAfterNo.Tag = (object) "left#bottom#normal";
    rbPhotosSmileAfterNo.Text = "Tak";
    rbPhotosSmileAfterNo.UseVisualStyleBackColor = false;
    lblPhotosSmileAfter.BackColor = Color.Transparent;
    lblPhotosSmileAfter.ForeColor = Color.Black;
    lblPhotosSmileAfter.Location = new Point(17, 170);
    lblPhotosSmileAfter.Name = "lblPhotosSmileAfter";
    lblPhotosSmileAfter.Size = new Size(790, 40);
    lblPhotosSmileAfter.TabIndex = 11;
    lblPhotosSmileAfter.Tag = (object) "default#center#middle";
    lblPhotosSmileAfter.Text = "Setelah foto, akankah anda memilih untuk tersenyum dan ulangi foto?";
    lblPhotosSmileAfter.Visible = false;
    rbPhotosSmileNo.AutoSize = true;
    rbPhotosSmileNo.BackColor = Color.Transparent;
    rbPhotosSmileNo.ForeColor = Color.Black;
    rbPhotosSmileNo.Location = new Point(433, 90);
    rbPhotosSmileNo.Name = "rbPhotosSmileAfterNo";
    rbPhotosSmileNo.Size = new Size(41, 19);
    rbPhotosSmileNo.TabIndex = 10;
    rbPhotosSmileNo.TabStop = true;
    rbPhotosSmileNo.Tag = (object) "left#bottom#normal";
    rbPhotosSmileNo.Text = "Tak";
    rbPhotosSmileNo.UseVisualStyleBackColor = false;
    rbPhotosSmileNo.Click += new EventHandler(this.OnSmileAfterNoClick);
    rbPhotosSmileYes.AutoSize = true;
    rbPhotosSmileYes.BackColor = Color.Transparent;
    rbPhotosSmileYes.ForeColor = Color.Black;
    rbPhotosSmileYes.Location = new Point(309, 90);
    rbPhotosSmileYes.Name = "rbPhotosSmileAfterYes";
    rbPhotosSmileYes.Size = new Size(42, 19);
    rbPhotosSmileYes.TabIndex = 9;
    rbPhotosSmileYes.TabStop = true;
    rbPhotosSmileYes.Tag = (object) "left#bottom#normal";
    rbPhotosSmileYes.Text = "Ya";
    rbPhotosSmileYes.UseVisualStyleBackColor = false;
    rbPhotosSmileYes.Click += new EventHandler(this.OnSmileAfterYesClick);
    lblPhotosSmile.BackColor = Color.Transparent;
    lblPhotosSmile.ForeColor = Color.Black;
    lblPhotosSmile.Location = new Point(16, 31);
    lblPhotosSmile.Name = "lblPhotosSmileAfter";
    lblPhotosSmile.Size = new Size(790, 40);
    lblPhotosSmile.TabIndex = 8;
    lblPhotosSmile.Tag = (object) "default#center#middle";
    lblPhotosSmile.Text = "Setelah foto, akankah anda memilih untuk tersenyum dan ulangi foto?";
    tabStart.BackColor = Color.White;
    tabStart.Controls.Add((Control) picStartImageSample);
    tabStart.Controls.Add((Control) txtStartColumnWidth);
    tabStart.Controls.Add((Control) lblStartColumnWidth);
    tabStart.Controls.Add((Control) btnStart);
    tabStart.Controls.Add((Control) cmbStartPrinter);
    tabStart.Controls.Add((Control) lblStart);
    tabStart.Controls.Add((Control) rbStartPrinterNo);
    tabStart.Controls.Add((Control) rbStartPrinterYes);
    tabStart.Controls.Add((Control) lblStartPrinter);
    tabStart.Location = new Point(4, 24);
    tabStart.Name = "tabStart";
    tabStart.Size = new Size(848, 429);
    tabStart.TabIndex = 7;
    tabStart.Text = "tabStart";
    picStartImageSample.Location = new Point(463, 18);
    picStartImageSample.Name = "picStartImageSample";
    picStartImageSample.Size = new Size(364, 391);
    picStartImageSample.SizeMode = PictureBoxSizeMode.Zoom;
    picStartImageSample.TabIndex = 19;
    picStartImageSample.TabStop = false;
    txtStartColumnWidth.BackColor = Color.White;
    txtStartColumnWidth.ForeColor = Color.Black;
    txtStartColumnWidth.Location = new Point(362, 262);
    txtStartColumnWidth.MaxLength = 2;
    txtStartColumnWidth.Name = "txtStartColumnWidth";
    txtStartColumnWidth.Size = new Size(63, 23);
    txtStartColumnWidth.TabIndex = 18;
    txtStartColumnWidth.Text = "20";
    txtStartColumnWidth.Leave += new EventHandler(this.OnStartColumnWidthLeave);
    lblStartColumnWidth.BackColor = Color.Transparent;
    lblStartColumnWidth.ForeColor = Color.Black;
    lblStartColumnWidth.Location = new Point(13, 262);
    lblStartColumnWidth.Name = "lblStartColumnWidth";
    lblStartColumnWidth.Size = new Size(332, 148);
    lblStartColumnWidth.TabIndex = 17;
    lblStartColumnWidth.Tag = (object) "default#center#middle";
    btnStart.BackColor = Color.Silver;
    btnStart.FlatAppearance.BorderSize = 0;
    btnStart.FlatStyle = FlatStyle.Flat;
    btnStart.ForeColor = Color.Black;
    btnStart.Location = new Point(71, 189);
    btnStart.Name = "btnStart";
    btnStart.Size = new Size(274, 51);
    btnStart.TabIndex = 16;
    btnStart.Tag = (object) "default#center#middle";
    btnStart.Text = "Buka Foto Mulai";
    btnStart.UseVisualStyleBackColor = false;
    btnStart.Click += new EventHandler(this.OnStartImageClick);
    cmbStartPrinter.BackColor = Color.Silver;
    cmbStartPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
    cmbStartPrinter.FlatStyle = FlatStyle.Flat;
    cmbStartPrinter.ForeColor = Color.Black;
    cmbStartPrinter.FormattingEnabled = true;
    cmbStartPrinter.Location = new Point(17, 138);
    cmbStartPrinter.Name = "cmbStartPrinter";
    cmbStartPrinter.Size = new Size(408, 23);
    cmbStartPrinter.TabIndex = 15;
    cmbStartPrinter.SelectedIndexChanged += new EventHandler(this.OnStartPrinterChanged);
    lblStart.BackColor = Color.Transparent;
    lblStart.ForeColor = Color.Black;
    lblStart.Location = new Point(21, 107);
    lblStart.Name = "lblStart";
    lblStart.Size = new Size(377, 29);
    lblStart.TabIndex = 14;
    lblStart.Tag = (object) "default#left#middle";
    lblStart.Text = "Mulai kalibrasi layar sentuh dengan Printer";
    rbStartPrinterNo.AutoSize = true;
    rbStartPrinterNo.BackColor = Color.Transparent;
    rbStartPrinterNo.ForeColor = Color.Black;
    rbStartPrinterNo.Location = new Point(195, 62);
    rbStartPrinterNo.Name = "rbStartPrinterNo";
    rbStartPrinterNo.Size = new Size(41, 19);
    rbStartPrinterNo.TabIndex = 13;
    rbStartPrinterNo.TabStop = true;
    rbStartPrinterNo.Tag = (object) "left#bottom#normal";
    rbStartPrinterNo.Text = "Tak";
    rbStartPrinterNo.UseVisualStyleBackColor = false;
    rbStartPrinterNo.CheckedChanged += new EventHandler(this.OnPrinterNoChanged);
    rbStartPrinterYes.AutoSize = true;
    rbStartPrinterYes.BackColor = Color.Transparent;
    rbStartPrinterYes.ForeColor = Color.Black;
    rbStartPrinterYes.Location = new Point(71, 62);
    rbStartPrinterYes.Name = "rbStartPrinterYes";
    rbStartPrinterYes.Size = new Size(42, 19);
    rbStartPrinterYes.TabIndex = 12;
    rbStartPrinterYes.TabStop = true;
    rbStartPrinterYes.Tag = (object) "left#bottom#normal";
    rbStartPrinterYes.Text = "Ya";
    rbStartPrinterYes.UseVisualStyleBackColor = false;
    rbStartPrinterYes.CheckedChanged += new EventHandler(this.OnPrinterYesChanged);
    lblStartPrinter.BackColor = Color.Transparent;
    lblStartPrinter.ForeColor = Color.Black;
    lblStartPrinter.Location = new Point(9, 18);
    lblStartPrinter.Name = "lblStartPrinter";
    lblStartPrinter.Size = new Size(377, 29);
    lblStartPrinter.TabIndex = 11;
    lblStartPrinter.Tag = (object) "default#left#middle";
    lblStartPrinter.Text = "Gunakan printer untuk foto terakhir?";
    tabStartLoop.BackColor = Color.White;
    tabStartLoop.Controls.Add((Control) pnlStartLoopNo);
    tabStartLoop.Controls.Add((Control) lblStartLoopNoYes);
    tabStartLoop.Controls.Add((Control) rbStartLoopNo);
    tabStartLoop.Controls.Add((Control) rbStartLoopYes);
    tabStartLoop.Controls.Add((Control) lblStartLoopNo1);
    tabStartLoop.Location = new Point(4, 24);
    tabStartLoop.Name = "tabStartLoop";
    tabStartLoop.Size = new Size(848, 429);
    tabStartLoop.TabIndex = 8;
    tabStartLoop.Text = "tabStartLoop";
    pnlStartLoopNo.Controls.Add((Control) rbStartLoopNoNext);
    pnlStartLoopNo.Controls.Add((Control) rbStartLoopNoBack);
    pnlStartLoopNo.Location = new Point(264, 280);
    pnlStartLoopNo.Name = "pnlStartLoopNo";
    pnlStartLoopNo.Size = new Size(273, 62);
    pnlStartLoopNo.TabIndex = 12;
    rbStartLoopNoNext.AutoSize = true;
    rbStartLoopNoNext.BackColor = Color.Transparent;
    rbStartLoopNoNext.ForeColor = Color.Black;
    rbStartLoopNoNext.Location = new Point(57, 16);
    rbStartLoopNoNext.Name = "rbStartLoopNoNext";
    rbStartLoopNoNext.Size = new Size(42, 19);
    rbStartLoopNoNext.TabIndex = 5;
    rbStartLoopNoNext.TabStop = true;
    rbStartLoopNoNext.Tag = (object) "left#bottom#normal";
    rbStartLoopNoNext.Text = "Ya";
    rbStartLoopNoNext.UseVisualStyleBackColor = false;
    rbStartLoopNoBack.AutoSize = true;
    rbStartLoopNoBack.BackColor = Color.Transparent;
    rbStartLoopNoBack.ForeColor = Color.Black;
    rbStartLoopNoBack.Location = new Point(181, 16);
    rbStartLoopNoBack.Name = "rbStartLoopNoBack";
    rbStartLoopNoBack.Size = new Size(41, 19);
    rbStartLoopNoBack.TabIndex = 6;
    rbStartLoopNoBack.Tag = (object) "left#bottom#normal";
    rbStartLoopNoBack.Text = "Tak";
    rbStartLoopNoBack.UseVisualStyleBackColor = false;
    lblStartLoopNoYes.BackColor = Color.Transparent;
    lblStartLoopNoYes.ForeColor = Color.Black;
    lblStartLoopNoYes.Location = new Point(29, 224);
    lblStartLoopNoYes.Name = "lblStartLoopNoYes";
    lblStartLoopNoYes.Size = new Size(790, 40);
    lblStartLoopNoYes.TabIndex = 11;
    lblStartLoopNoYes.Tag = (object) "default#center#middle";
    lblStartLoopNoYes.Text = "Kembali dengan panah pada tata letak ke layar sebelumnya?";
    rbStartLoopNo.AutoSize = true;
    rbStartLoopNo.BackColor = Color.Transparent;
    rbStartLoopNo.ForeColor = Color.Black;
    rbStartLoopNo.Location = new Point(444, 144);
    rbStartLoopNo.Name = "rbStartLoopNo1";
    rbStartLoopNo.Size = new Size(41, 19);
    rbStartLoopNo.TabIndex = 10;
    rbStartLoopNo.Tag = (object) "left#bottom#normal";
    rbStartLoopNo.Text = "Tak";
    rbStartLoopNo.UseVisualStyleBackColor = false;
    rbStartLoopYes.AutoSize = true;
    rbStartLoopYes.BackColor = Color.Transparent;
    rbStartLoopYes.ForeColor = Color.Black;
    rbStartLoopYes.Location = new Point(321, 144);
    rbStartLoopYes.Name = "rbStartLoopNo1";
    rbStartLoopYes.Size = new Size(42, 19);
    rbStartLoopYes.TabIndex = 9;
    rbStartLoopYes.TabStop = true;
    rbStartLoopYes.Tag = (object) "left#bottom#normal";
    rbStartLoopYes.Text = "Ya";
    rbStartLoopYes.UseVisualStyleBackColor = false;
    lblStartLoopNo1.BackColor = Color.Transparent;
    lblStartLoopNo1.ForeColor = Color.Black;
    lblStartLoopNo1.Location = new Point(28, 55);
    lblStartLoopNo1.Name = "lblStartLoopNo1";
    lblStartLoopNo1.Size = new Size(790, 68);
    lblStartLoopNo1.TabIndex = 8;
    lblStartLoopNo1.Tag = (object) "default#center#middle";
    lblStartLoopNo1.Text = "Setelah foto, akankah anda kembali ke tampilan utama?";
    tabWriting.BackColor = Color.White;
    tabWriting.Controls.Add((Control) rbWritingNo);
    tabWriting.Controls.Add((Control) rbWritingYes);
    tabWriting.Controls.Add((Control) lblWriting);
    tabWriting.Location = new Point(4, 24);
    tabWriting.Name = "tabWriting";
    tabWriting.Size = new Size(848, 429);
    tabWriting.TabIndex = 9;
    tabWriting.Text = "tabWriting";
    rbWritingNo.AutoSize = true;
    rbWritingNo.BackColor = Color.Transparent;
    rbWritingNo.ForeColor = Color.Black;
    rbWritingNo.Location = new Point(448, 141);
    rbWritingNo.Name = "rbWritingNo";
    rbWritingNo.Size = new Size(41, 19);
    rbWritingNo.TabIndex = 13;
    rbWritingNo.TabStop = true;
    rbWritingNo.Tag = (object) "left#bottom#normal";
    rbWritingNo.Text = "Tak";
    rbWritingNo.UseVisualStyleBackColor = false;
    rbWritingYes.AutoSize = true;
    rbWritingYes.BackColor = Color.Transparent;
    rbWritingYes.ForeColor = Color.Black;
    rbWritingYes.Location = new Point(324, 141);
    rbWritingYes.Name = "rbWritingYes";
    rbWritingYes.Size = new Size(42, 19);
    rbWritingYes.TabIndex = 12;
    rbWritingYes.TabStop = true;
    rbWritingYes.Tag = (object) "left#bottom#normal";
    rbWritingYes.Text = "Ya";
    rbWritingYes.UseVisualStyleBackColor = false;
    lblWriting.BackColor = Color.Transparent;
    lblWriting.ForeColor = Color.Black;
    lblWriting.Location = new Point(31, 52);
    lblWriting.Name = "lblWriting";
    lblWriting.Size = new Size(790, 68);
    lblWriting.TabIndex = 11;
    lblWriting.Tag = (object) "default#center#middle";
    lblWriting.Text = "Apakah anda ingin mengizinkan pelanggan menulis pengalaman mereka?";
    tabUpdate.BackColor = Color.White;
    tabUpdate.Controls.Add((Control) rbUpdateNo);
    tabUpdate.Controls.Add((Control) rbUpdateNoIdle);
    tabUpdate.Controls.Add((Control) rbUpdate9);
    tabUpdate.Controls.Add((Control) rbUpdate7);
    tabUpdate.Controls.Add((Control) rbUpdate1);
    tabUpdate.Controls.Add((Control) rbUpdate0);
    tabUpdate.Controls.Add((Control) lblUpdate);
    tabUpdate.Location = new Point(4, 24);
    tabUpdate.Name = "tabUpdate";
    tabUpdate.Size = new Size(848, 429);
    tabUpdate.TabIndex = 10;
    tabUpdate.Text = "tabUpdate";
    rbUpdateNo.AutoSize = true;
    rbUpdateNo.BackColor = Color.Transparent;
    rbUpdateNo.ForeColor = Color.Black;
    rbUpdateNo.Location = new Point(588, 325);
    rbUpdateNo.Name = "rbUpdateNo";
    rbUpdateNo.Size = new Size(85, 19);
    rbUpdateNo.TabIndex = 18;
    rbUpdateNo.TabStop = true;
    rbUpdateNo.Tag = (object) "";
    rbUpdateNo.Text = "Tak, idle 5";
    rbUpdateNo.UseVisualStyleBackColor = false;
    rbUpdateNo.Visible = false;
    rbUpdateNoIdle.AutoSize = true;
    rbUpdateNoIdle.BackColor = Color.Transparent;
    rbUpdateNoIdle.ForeColor = Color.Black;
    rbUpdateNoIdle.Location = new Point(588, 261);
    rbUpdateNoIdle.Name = "rbUpdateNoIdle";
    rbUpdateNoIdle.Size = new Size(90, 19);
    rbUpdateNoIdle.TabIndex = 17;
    rbUpdateNoIdle.TabStop = true;
    rbUpdateNoIdle.Tag = (object) "";
    rbUpdateNoIdle.Text = "Tak, idle last";
    rbUpdateNoIdle.UseVisualStyleBackColor = false;
    rbUpdateNoIdle.Visible = false;
    rbUpdate9.AutoSize = true;
    rbUpdate9.BackColor = Color.Transparent;
    rbUpdate9.ForeColor = Color.Black;
    rbUpdate9.Location = new Point(203, 261);
    rbUpdate9.Name = "rbUpdate9";
    rbUpdate9.Size = new Size(132, 19);
    rbUpdate9.TabIndex = 16;
    rbUpdate9.TabStop = true;
    rbUpdate9.Tag = (object) "right#middle#normal";
    rbUpdate9.Text = "39 Jam idle last";
    rbUpdate9.UseVisualStyleBackColor = false;
    rbUpdate7.AutoSize = true;
    rbUpdate7.BackColor = Color.Transparent;
    rbUpdate7.ForeColor = Color.Black;
    rbUpdate7.Location = new Point(203, 207);
    rbUpdate7.Name = "rbUpdate7";
    rbUpdate7.Size = new Size(114, 19);
    rbUpdate7.TabIndex = 15;
    rbUpdate7.TabStop = true;
    rbUpdate7.Tag = (object) "right#middle#normal";
    rbUpdate7.Text = "23 Jam idle last";
    rbUpdate7.UseVisualStyleBackColor = false;
    rbUpdate1.AutoSize = true;
    rbUpdate1.BackColor = Color.Transparent;
    rbUpdate1.ForeColor = Color.Black;
    rbUpdate1.Location = new Point(203, 156);
    rbUpdate1.Name = "rbUpdate1";
    rbUpdate1.Size = new Size(363, 19);
    rbUpdate1.TabIndex = 14;
    rbUpdate1.TabStop = true;
    rbUpdate1.Tag = (object) "right#middle#normal";
    rbUpdate1.Text = "Sekali dalam satu jam pada menit ke 59 + 59s idle last";
    rbUpdate1.UseVisualStyleBackColor = false;
    rbUpdate0.AutoSize = true;
    rbUpdate0.BackColor = Color.Transparent;
    rbUpdate0.ForeColor = Color.Black;
    rbUpdate0.Location = new Point(203, 105);
    rbUpdate0.Name = "rbUpdate0";
    rbUpdate0.Size = new Size(375, 19);
    rbUpdate0.TabIndex = 13;
    rbUpdate0.TabStop = true;
    rbUpdate0.Tag = (object) "right#middle#normal";
    rbUpdate0.Text = "Sekali dalam empat jam pada menit ke 59 + 5s idle last";
    rbUpdate0.UseVisualStyleBackColor = false;
    lblUpdate.BackColor = Color.Transparent;
    lblUpdate.ForeColor = Color.Black;
    lblUpdate.Location = new Point(27, 37);
    lblUpdate.Name = "lblUpdate";
    lblUpdate.Size = new Size(790, 46);
    lblUpdate.TabIndex = 12;
    lblUpdate.Tag = (object) "default#center#middle";
    lblUpdate.Text = "Apakah anda akan mengotomatisasi Update automatic?";
    tabThemeType.BackColor = Color.White;
    tabThemeType.Controls.Add((Control) rbThemeTypeNight);
    tabThemeType.Controls.Add((Control) rbThemeTypeDay);
    tabThemeType.Controls.Add((Control) btnThemeTypeBackground);
    tabThemeType.Controls.Add((Control) lblLayout);
    tabThemeType.Controls.Add((Control) btnThemeTypeLayout);
    tabThemeType.Controls.Add((Control) picLayout);
    tabThemeType.Controls.Add((Control) lblThemeType);
    tabThemeType.Location = new Point(4, 24);
    tabThemeType.Name = "tabThemeType";
    tabThemeType.Size = new Size(848, 429);
    tabThemeType.TabIndex = 11;
    tabThemeType.Text = "tabThemeType";
    rbThemeTypeNight.AutoSize = true;
    rbThemeTypeNight.BackColor = Color.Transparent;
    rbThemeTypeNight.ForeColor = Color.Black;
    rbThemeTypeNight.Location = new Point(72, 285);
    rbThemeTypeNight.Name = "rbThemeTypeNight";
    rbThemeTypeNight.Size = new Size(61, 19);
    rbThemeTypeNight.TabIndex = 31;
    rbThemeTypeNight.TabStop = true;
    rbThemeTypeNight.Tag = (object) "right#middle#normal";
    rbThemeTypeNight.Text = "Malam";
    rbThemeTypeNight.UseVisualStyleBackColor = false;
    rbThemeTypeNight.Click += new EventHandler(this.OnNightClick);
    rbThemeTypeDay.AutoSize = true;
    rbThemeTypeDay.BackColor = Color.Transparent;
    rbThemeTypeDay.ForeColor = Color.Black;
    rbThemeTypeDay.Location = new Point(72, 194);
    rbThemeTypeDay.Name = "rbThemeTypeDay";
    rbThemeTypeDay.Size = new Size(58, 19);
    rbThemeTypeDay.TabIndex = 30;
    rbThemeTypeDay.TabStop = true;
    rbThemeTypeDay.Tag = (object) "right#middle#normal";
    rbThemeTypeDay.Text = "Siang";
    rbThemeTypeDay.UseVisualStyleBackColor = false;
    rbThemeTypeDay.Click += new EventHandler(this.OnDayClick);
    btnThemeTypeBackground.BackColor = Color.Silver;
    btnThemeTypeBackground.FlatAppearance.BorderSize = 0;
    btnThemeTypeBackground.FlatStyle = FlatStyle.Flat;
    btnThemeTypeBackground.ForeColor = Color.Black;
    btnThemeTypeBackground.Location = new Point(190, 275);
    btnThemeTypeBackground.Name = "btnThemeTypeBackground";
    btnThemeTypeBackground.Size = new Size(201, 39);
    btnThemeTypeBackground.TabIndex = 29;
    btnThemeTypeBackground.Tag = (object) "right#middle#normal";
    btnThemeTypeBackground.Text = "Warna Latar Belakang";
    btnThemeTypeBackground.UseVisualStyleBackColor = false;
    btnThemeTypeBackground.Click += new EventHandler(this.OnBackgroundColorClick);
    lblLayout.BackColor = Color.Transparent;
    lblLayout.ForeColor = Color.Black;
    lblLayout.Location = new Point(503, 23);
    lblLayout.Name = "lblLayout";
    lblLayout.Size = new Size(303, 46);
    lblLayout.TabIndex = 19;
    lblLayout.Tag = (object) "default#center#middle";
    lblLayout.Text = "Contoh Layout";
    btnThemeTypeLayout.BackColor = Color.Silver;
    btnThemeTypeLayout.FlatAppearance.BorderSize = 0;
    btnThemeTypeLayout.FlatStyle = FlatStyle.Flat;
    btnThemeTypeLayout.ForeColor = Color.Black;
    btnThemeTypeLayout.Location = new Point(190, 183);
    btnThemeTypeLayout.Name = "btnThemeTypeLayout";
    btnThemeTypeLayout.Size = new Size(201, 39);
    btnThemeTypeLayout.TabIndex = 17;
    btnThemeTypeLayout.Tag = (object) "right#middle#normal";
    btnThemeTypeLayout.Text = "Desain Layout";
    btnThemeTypeLayout.UseVisualStyleBackColor = false;
    btnThemeTypeLayout.Click += new EventHandler(this.OnChooseLayoutClick);
    picLayout.BackColor = Color.DarkGray;
    picLayout.BorderStyle = BorderStyle.FixedSingle;
    picLayout.Location = new Point(503, 73);
    picLayout.Name = "picLayout";
    picLayout.Size = new Size(325, 282);
    picLayout.SizeMode = PictureBoxSizeMode.Zoom;
    picLayout.TabIndex = 18;
    picLayout.TabStop = false;
    lblThemeType.BackColor = Color.Transparent;
    lblThemeType.ForeColor = Color.Black;
    lblThemeType.Location = new Point(29, 85);
    lblThemeType.Name = "lblThemeType";
    lblThemeType.Size = new Size(423, 80);
    lblThemeType.TabIndex = 1;
    lblThemeType.Tag = (object) "default#center#middle";
    tabThemeError.BackColor = Color.White;
    tabThemeError.Controls.Add((Control) chkThemeError1);
    tabThemeError.Controls.Add((Control) cmbThemeError);
    tabThemeError.Controls.Add((Control) lblThemeErrorFolder);
    tabThemeError.Controls.Add((Control) btnThemeError);
    tabThemeError.Controls.Add((Control) lblError);
    tabThemeError.Controls.Add((Control) picThemeErrorSample);
    tabThemeError.Controls.Add((Control) lblThemeError);
    tabThemeError.Location = new Point(4, 24);
    tabThemeError.Name = "tabThemeError";
    tabThemeError.Size = new Size(848, 429);
    tabThemeError.TabIndex = 12;
    tabThemeError.Text = "tabThemeError";
    chkThemeError1.BackColor = Color.Transparent;
    chkThemeError1.ForeColor = Color.Black;
    chkThemeError1.Location = new Point(499, 357);
    chkThemeError1.Name = "chkThemeError1";
    chkThemeError1.Size = new Size(325, 52);
    chkThemeError1.TabIndex = 25;
    chkThemeError1.Tag = (object) "right#bottom#normal";
    chkThemeError1.Text = "Matikan video loop";
    chkThemeError1.UseVisualStyleBackColor = false;
    chkThemeError1.CheckedChanged += new EventHandler(this.OnLoopVideoChanged);
    cmbThemeError.BackColor = Color.Silver;
    cmbThemeError.DropDownStyle = ComboBoxStyle.DropDownList;
    cmbThemeError.FlatStyle = FlatStyle.Flat;
    cmbThemeError.ForeColor = Color.Black;
    cmbThemeError.FormattingEnabled = true;
    cmbThemeError.Location = new Point(93, 375);
    cmbThemeError.Name = "cmbThemeError";
    cmbThemeError.Size = new Size(299, 23);
    cmbThemeError.TabIndex = 24;
    cmbThemeError.SelectedIndexChanged += new EventHandler(this.OnThemeFolderChanged);
    lblThemeErrorFolder.BackColor = Color.Transparent;
    lblThemeErrorFolder.ForeColor = Color.Black;
    lblThemeErrorFolder.Location = new Point(93, 325);
    lblThemeErrorFolder.Name = "lblThemeError";
    lblThemeErrorFolder.Size = new Size(300, 46);
    lblThemeErrorFolder.TabIndex = 23;
    lblThemeErrorFolder.Tag = (object) "left#middle#multiline";
    lblThemeErrorFolder.Text = "Perbarui Kompatibilitas";
    btnThemeError.BackColor = Color.Silver;
    btnThemeError.FlatAppearance.BorderSize = 0;
    btnThemeError.FlatStyle = FlatStyle.Flat;
    btnThemeError.ForeColor = Color.Black;
    btnThemeError.Location = new Point(93, 256);
    btnThemeError.Name = "btnThemeError";
    btnThemeError.Size = new Size(295, 39);
    btnThemeError.TabIndex = 22;
    btnThemeError.Tag = (object) "default#center#middle";
    btnThemeError.Text = "Ubah Media";
    btnThemeError.UseVisualStyleBackColor = false;
    btnThemeError.Click += new EventHandler(this.OnChangeMediaClick);
    lblError.BackColor = Color.Transparent;
    lblError.ForeColor = Color.Black;
    lblError.Location = new Point(503, 23);
    lblError.Name = "lblError";
    lblError.Size = new Size(303, 46);
    lblError.TabIndex = 21;
    lblError.Tag = (object) "default#center#middle";
    lblError.Text = "Contoh Media";
    lblError.Visible = false;
    picThemeErrorSample.BackColor = Color.DarkGray;
    picThemeErrorSample.BorderStyle = BorderStyle.FixedSingle;
    picThemeErrorSample.Location = new Point(503, 73);
    picThemeErrorSample.Name = "picThemeErrorSample";
    picThemeErrorSample.Size = new Size(326, 265);
    picThemeErrorSample.SizeMode = PictureBoxSizeMode.Zoom;
    picThemeErrorSample.TabIndex = 20;
    picThemeErrorSample.TabStop = false;
    lblThemeError.BackColor = Color.Transparent;
    lblThemeError.ForeColor = Color.Black;
    lblThemeError.Location = new Point(22, 23);
    lblThemeError.Name = "lblThemeError";
    lblThemeError.Size = new Size(441, 207);
    lblThemeError.TabIndex = 2;
    lblThemeError.Tag = (object) "left#middle#multiline";
    tabThemeFrame.BackColor = Color.White;
    tabThemeFrame.Controls.Add((Control) btnThemeFrame);
    tabThemeFrame.Controls.Add((Control) chkThemeFrame2);
    tabThemeFrame.Controls.Add((Control) chkThemeFrame1);
    tabThemeFrame.Controls.Add((Control) pnlThemeFrameFill);
    tabThemeFrame.Controls.Add((Control) cmbThemeFrameFont);
    tabThemeFrame.Controls.Add((Control) lblThemeFrameFont);
    tabThemeFrame.Controls.Add((Control) picThemeFrameSample);
    tabThemeFrame.Controls.Add((Control) lblThemeFrame);
    tabThemeFrame.Location = new Point(4, 24);
    tabThemeFrame.Name = "tabThemeFrame";
    tabThemeFrame.Size = new Size(848, 429);
    tabThemeFrame.TabIndex = 13;
    tabThemeFrame.Text = "tabThemeFrame";
    btnThemeFrame.BackColor = Color.Silver;
    btnThemeFrame.FlatAppearance.BorderSize = 0;
    btnThemeFrame.FlatStyle = FlatStyle.Flat;
    btnThemeFrame.ForeColor = Color.Black;
    btnThemeFrame.Location = new Point(9, 203);
    btnThemeFrame.Name = "btnThemeFrame";
    btnThemeFrame.Size = new Size(324, 39);
    btnThemeFrame.TabIndex = 38;
    btnThemeFrame.Tag = (object) "default#center#middle";
    btnThemeFrame.Text = "Ubah Frame";
    btnThemeFrame.UseVisualStyleBackColor = false;
    btnThemeFrame.Click += new EventHandler(this.OnFrameColorClick);
    chkThemeFrame2.AutoSize = true;
    chkThemeFrame2.BackColor = Color.Transparent;
    chkThemeFrame2.ForeColor = Color.Black;
    chkThemeFrame2.Location = new Point(9, 351);
    chkThemeFrame2.Name = "chkThemeFrame2";
    chkThemeFrame2.Size = new Size(209, 19);
    chkThemeFrame2.TabIndex = 37;
    chkThemeFrame2.Tag = (object) "right#middle#normal";
    chkThemeFrame2.Text = "Bingkai cekung di hasil foto";
    chkThemeFrame2.UseVisualStyleBackColor = false;
    chkThemeFrame2.CheckedChanged += new EventHandler(this.OnRoundedFrameChanged);
    chkThemeFrame1.AutoSize = true;
    chkThemeFrame1.BackColor = Color.Transparent;
    chkThemeFrame1.ForeColor = Color.Black;
    chkThemeFrame1.Location = new Point(9, 298);
    chkThemeFrame1.Name = "chkThemeFrame1";
    chkThemeFrame1.Size = new Size(158, 19);
    chkThemeFrame1.TabIndex = 28;
    chkThemeFrame1.Tag = (object) "right#middle#normal";
    chkThemeFrame1.Text = "Cetak warna dengan teks";
    chkThemeFrame1.UseVisualStyleBackColor = false;
    chkThemeFrame1.CheckedChanged += new EventHandler(this.OnTextShadowChanged);
    pnlThemeFrameFill.BackColor = Color.DarkGray;
    pnlThemeFrameFill.BorderStyle = BorderStyle.FixedSingle;
    pnlThemeFrameFill.Location = new Point(353, 203);
    pnlThemeFrameFill.Name = "pnlThemeFrameFill";
    pnlThemeFrameFill.Size = new Size(37, 39);
    pnlThemeFrameFill.TabIndex = 27;
    pnlThemeFrameFill.MouseUp += new MouseEventHandler(this.OnFillColorMouseUp);
    cmbThemeFrameFont.BackColor = Color.Silver;
    cmbThemeFrameFont.DropDownStyle = ComboBoxStyle.DropDownList;
    cmbThemeFrameFont.FlatStyle = FlatStyle.Flat;
    cmbThemeFrameFont.ForeColor = Color.Black;
    cmbThemeFrameFont.FormattingEnabled = true;
    cmbThemeFrameFont.Location = new Point(9, 121);
    cmbThemeFrameFont.Name = "cmdThemeFrameFont";
    cmbThemeFrameFont.Size = new Size(431, 23);
    cmbThemeFrameFont.TabIndex = 25;
    cmbThemeFrameFont.SelectedIndexChanged += new EventHandler(this.OnFontSelected);
    lblThemeFrameFont.AutoSize = true;
    lblThemeFrameFont.BackColor = Color.Transparent;
    lblThemeFrameFont.ForeColor = Color.Black;
    lblThemeFrameFont.Location = new Point(6, 99);
    lblThemeFrameFont.Name = "lblThemeFrameFont";
    lblThemeFrameFont.Size = new Size(104, 15);
    lblThemeFrameFont.TabIndex = 24;
    lblThemeFrameFont.Tag = (object) "right#middle#normal";
    lblThemeFrameFont.Text = "Tipografi & Simbol";
    picThemeFrameSample.BackColor = Color.DarkGray;
    picThemeFrameSample.BorderStyle = BorderStyle.FixedSingle;
    picThemeFrameSample.Location = new Point(503, 73);
    picThemeFrameSample.Name = "picThemeFrameSample";
    picThemeFrameSample.Size = new Size(326, 265);
    picThemeFrameSample.SizeMode = PictureBoxSizeMode.Zoom;
    picThemeFrameSample.TabIndex = 23;
    picThemeFrameSample.TabStop = false;
    lblThemeFrame.BackColor = Color.Transparent;
    lblThemeFrame.ForeColor = Color.Black;
    lblThemeFrame.Location = new Point(9, 18);
    lblThemeFrame.Name = "lblThemeFrame";
    lblThemeFrame.Size = new Size(828, 46);
    lblThemeFrame.TabIndex = 22;
    lblThemeFrame.Tag = (object) "default#left#middle";
    lblThemeFrame.Text = "Ubah pengaturan dari gambar yang sudah diambil dengan sample baru";
    tabThemeBit.BackColor = Color.White;
    tabThemeBit.Controls.Add((Control) rbThemeBit4);
    tabThemeBit.Controls.Add((Control) rbThemeBit3);
    tabThemeBit.Controls.Add((Control) rbThemeBit2);
    tabThemeBit.Controls.Add((Control) rbThemeBit1);
    tabThemeBit.Controls.Add((Control) lblThemeBit4);
    tabThemeBit.Controls.Add((Control) lblThemeBit3);
    tabThemeBit.Controls.Add((Control) lblThemeBit2);
    tabThemeBit.Controls.Add((Control) lblThemeBit1);
    tabThemeBit.Controls.Add((Control) lblThemeBit);
    tabThemeBit.Controls.Add((Control) picThemeBitSample4);
    tabThemeBit.Controls.Add((Control) picThemeBitSample3);
    tabThemeBit.Controls.Add((Control) picThemeBitSample2);
    tabThemeBit.Controls.Add((Control) picThemeBitSample1);
    tabThemeBit.Location = new Point(4, 24);
    tabThemeBit.Name = "tabThemeBit";
    tabThemeBit.Size = new Size(848, 429);
    tabThemeBit.TabIndex = 14;
    tabThemeBit.Text = "tabThemeBit";
    rbThemeBit4.AutoSize = true;
    rbThemeBit4.Location = new Point(729, 332);
    rbThemeBit4.Name = "rbThemeBit4";
    rbThemeBit4.Size = new Size(14, 13);
    rbThemeBit4.TabIndex = 35;
    rbThemeBit4.UseVisualStyleBackColor = true;
    rbThemeBit3.AutoSize = true;
    rbThemeBit3.Location = new Point(518, 332);
    rbThemeBit3.Name = "rbThemeBit3";
    rbThemeBit3.Size = new Size(14, 13);
    rbThemeBit3.TabIndex = 34;
    rbThemeBit3.UseVisualStyleBackColor = true;
    rbThemeBit2.AutoSize = true;
    rbThemeBit2.Location = new Point(311, 332);
    rbThemeBit2.Name = "rbThemeBit2";
    rbThemeBit2.Size = new Size(14, 13);
    rbThemeBit2.TabIndex = 33;
    rbThemeBit2.UseVisualStyleBackColor = true;
    rbThemeBit1.AutoSize = true;
    rbThemeBit1.Location = new Point(107, 332);
    rbThemeBit1.Name = "rbThemeBit1";
    rbThemeBit1.Size = new Size(14, 13);
    rbThemeBit1.TabIndex = 32;
    rbThemeBit1.UseVisualStyleBackColor = true;
    lblThemeBit4.BackColor = Color.Transparent;
    lblThemeBit4.ForeColor = Color.Black;
    lblThemeBit4.Location = new Point(645, 63);
    lblThemeBit4.Name = "lblThemeBit1";
    lblThemeBit4.Size = new Size(175, 114);
    lblThemeBit4.TabIndex = 27;
    lblThemeBit4.Tag = (object) "default#center#middle";
    lblThemeBit4.Text = "15 bit";
    lblThemeBit4.TextAlign = ContentAlignment.MiddleCenter;
    lblThemeBit3.BackColor = Color.Transparent;
    lblThemeBit3.ForeColor = Color.Black;
    lblThemeBit3.Location = new Point(437, 63);
    lblThemeBit3.Name = "lblThemeBit1";
    lblThemeBit3.Size = new Size(175, 114);
    lblThemeBit3.TabIndex = 26;
    lblThemeBit3.Tag = (object) "default#center#middle";
    lblThemeBit3.Text = "15 bit";
    lblThemeBit3.TextAlign = ContentAlignment.MiddleCenter;
    lblThemeBit2.BackColor = Color.Transparent;
    lblThemeBit2.ForeColor = Color.Black;
    lblThemeBit2.Location = new Point(231, 63);
    lblThemeBit2.Name = "lblThemeBit1";
    lblThemeBit2.Size = new Size(175, 114);
    lblThemeBit2.TabIndex = 25;
    lblThemeBit2.Tag = (object) "default#center#middle";
    lblThemeBit2.Text = "15 bit";
    lblThemeBit2.TextAlign = ContentAlignment.MiddleCenter;
    lblThemeBit1.BackColor = Color.Transparent;
    lblThemeBit1.ForeColor = Color.Black;
    lblThemeBit1.Location = new Point(26, 63);
    lblThemeBit1.Name = "lblThemeBit1";
    lblThemeBit1.Size = new Size(175, 114);
    lblThemeBit1.TabIndex = 24;
    lblThemeBit1.Tag = (object) "default#center#middle";
    lblThemeBit1.Text = "15 bit";
    lblThemeBit1.TextAlign = ContentAlignment.MiddleCenter;
    lblThemeBit.BackColor = Color.Transparent;
    lblThemeBit.ForeColor = Color.Black;
    lblThemeBit.Location = new Point(9, 17);
    lblThemeBit.Name = "lblThemeBit";
    lblThemeBit.Size = new Size(828, 46);
    lblThemeBit.TabIndex = 23;
    lblThemeBit.Tag = (object) "left#middle#normal";
    lblThemeBit.Text = "Perubahan Bit Warna";
    picThemeBitSample4.Location = new Point(645, 181);
    picThemeBitSample4.Name = "picThemeBitSample4";
    picThemeBitSample4.Size = new Size(175, 138);
    picThemeBitSample4.SizeMode = PictureBoxSizeMode.StretchImage;
    picThemeBitSample4.TabIndex = 31;
    picThemeBitSample4.TabStop = false;
    picThemeBitSample3.Location = new Point(437, 181);
    picThemeBitSample3.Name = "picThemeBitSample3";
    picThemeBitSample3.Size = new Size(175, 138);
    picThemeBitSample3.SizeMode = PictureBoxSizeMode.StretchImage;
    picThemeBitSample3.TabIndex = 30;
    picThemeBitSample3.TabStop = false;
    picThemeBitSample2.Location = new Point(231, 181);
    picThemeBitSample2.Name = "picThemeBitSample2";
    picThemeBitSample2.Size = new Size(175, 138);
    picThemeBitSample2.SizeMode = PictureBoxSizeMode.StretchImage;
    picThemeBitSample2.TabIndex = 29;
    picThemeBitSample2.TabStop = false;
    picThemeBitSample1.Location = new Point(26, 181);
    picThemeBitSample1.Name = "picThemeBitSample1";
    picThemeBitSample1.Size = new Size(175, 138);
    picThemeBitSample1.SizeMode = PictureBoxSizeMode.StretchImage;
    picThemeBitSample1.TabIndex = 28;
    picThemeBitSample1.TabStop = false;
    tabLanguage.BackColor = Color.White;
    tabLanguage.Controls.Add((Control) lstLanguage);
    tabLanguage.Controls.Add((Control) lblLanguageDefault);
    tabLanguage.Controls.Add((Control) lblLanguageQuestion);
    tabLanguage.Controls.Add((Control) txtLanguage);
    tabLanguage.Controls.Add((Control) lblLanguage2);
    tabLanguage.Controls.Add((Control) lblLanguage);
    tabLanguage.Location = new Point(4, 24);
    tabLanguage.Name = "tabLanguage";
    tabLanguage.Size = new Size(848, 429);
    tabLanguage.TabIndex = 15;
    tabLanguage.Text = "tabLanguage";
    lstLanguage.BackColor = Color.White;
    lstLanguage.BorderStyle = BorderStyle.FixedSingle;
    lstLanguage.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
    lstLanguage.ForeColor = Color.Black;
    lstLanguage.FormattingEnabled = true;
    lstLanguage.IntegralHeight = false;
    lstLanguage.ItemHeight = 15;
    lstLanguage.Location = new Point(399, 14);
    lstLanguage.Name = "cmbLanguage";
    lstLanguage.Size = new Size(248, 262);
    lstLanguage.TabIndex = 161;
    lstLanguage.Click += new EventHandler(this.OnLanguageListClick);
    lblLanguageDefault.BackColor = Color.Transparent;
    lblLanguageDefault.ForeColor = Color.Black;
    lblLanguageDefault.Location = new Point(9, 69);
    lblLanguageDefault.Name = "lblLanguageDefault";
    lblLanguageDefault.Size = new Size(383, 46);
    lblLanguageDefault.TabIndex = 29;
    lblLanguageDefault.Tag = (object) "";
    lblLanguageQuestion.BackColor = Color.Transparent;
    lblLanguageQuestion.ForeColor = Color.Black;
    lblLanguageQuestion.Location = new Point(10, 364);
    lblLanguageQuestion.Name = "lblLanguage";
    lblLanguageQuestion.Size = new Size(828, 46);
    lblLanguageQuestion.TabIndex = 28;
    lblLanguageQuestion.Tag = (object) "default#center#middle";
    lblLanguageQuestion.Text = "Pilih bahasa yang Anda ingin Foto Booth berbicara?";
    txtLanguage.BackColor = Color.White;
    txtLanguage.ForeColor = Color.Black;
    txtLanguage.Location = new Point(14, 332);
    txtLanguage.MaxLength = 100;
    txtLanguage.Name = "txtLanguage";
    txtLanguage.Size = new Size(824, 23);
    txtLanguage.TabIndex = 27;
    lblLanguage2.AutoSize = true;
    lblLanguage2.BackColor = Color.Transparent;
    lblLanguage2.ForeColor = Color.Black;
    lblLanguage2.Location = new Point(10, 309);
    lblLanguage2.Name = "lblLanguage2";
    lblLanguage2.Size = new Size(337, 15);
    lblLanguage2.TabIndex = 26;
    lblLanguage2.Tag = (object) "right#middle#normal";
    lblLanguage2.Text = ".\\Media\\Fonts\\Nama File Suara Dengan ekstensi .ttf (Font)";
    lblLanguage.BackColor = Color.Transparent;
    lblLanguage.ForeColor = Color.Black;
    lblLanguage.Location = new Point(9, 14);
    lblLanguage.Name = "lblLanguage";
    lblLanguage.Size = new Size(384, 46);
    lblLanguage.TabIndex = 24;
    lblLanguage.Tag = (object) "default#left#middle";
    lblLanguage.Text = "Default bahasa di format tanggal";
    tabAdvanced.BackColor = Color.White;
    tabAdvanced.Controls.Add((Control) pnlCameraResolution);
    tabAdvanced.Controls.Add((Control) pnlCamera2);
    tabAdvanced.Controls.Add((Control) rbCameraDigiCamControl);
    tabAdvanced.Controls.Add((Control) rbCameraWinVideo);
    tabAdvanced.Controls.Add((Control) rbCameraDefault);
    tabAdvanced.Controls.Add((Control) lblCameraAudioPermission);
    tabAdvanced.Controls.Add((Control) lblCameraConnection);
    tabAdvanced.Controls.Add((Control) lblCameraInfo);
    tabAdvanced.Location = new Point(4, 24);
    tabAdvanced.Name = "tabAdvanced";
    tabAdvanced.Size = new Size(848, 429);
    tabAdvanced.TabIndex = 16;
    tabAdvanced.Text = "tabAdvanced";
    pnlCameraResolution.Controls.Add((Control) lblCameraResolution);
    pnlCameraResolution.Controls.Add((Control) cmbCameraResolution);
    pnlCameraResolution.Location = new Point(466, 86);
    pnlCameraResolution.Name = "pnlCameraResolution";
    pnlCameraResolution.Size = new Size(135, 75);
    pnlCameraResolution.TabIndex = 271;
    lblCameraResolution.AutoSize = true;
    lblCameraResolution.BackColor = Color.Transparent;
    lblCameraResolution.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
    lblCameraResolution.ForeColor = Color.Black;
    lblCameraResolution.Location = new Point(3, 11);
    lblCameraResolution.Name = "lblCameraResolution";
    lblCameraResolution.Size = new Size(44, 15);
    lblCameraResolution.TabIndex = 269;
    lblCameraResolution.Tag = (object) "right#middle#normal";
    lblCameraResolution.Text = "Resolusi";
    lblCameraResolution.TextAlign = ContentAlignment.MiddleLeft;
    cmbCameraResolution.BackColor = Color.Silver;
    cmbCameraResolution.DropDownStyle = ComboBoxStyle.DropDownList;
    cmbCameraResolution.FlatStyle = FlatStyle.Flat;
    cmbCameraResolution.ForeColor = Color.Black;
    cmbCameraResolution.FormattingEnabled = true;
    cmbCameraResolution.Location = new Point(6, 29);
    cmbCameraResolution.Name = "cmbCameraResolution";
    cmbCameraResolution.Size = new Size(113, 23);
    cmbCameraResolution.TabIndex = 270;
    cmbCameraResolution.SelectedIndexChanged += new EventHandler(this.OnResolutionChanged);
    pnlCamera2.Controls.Add((Control) lblCameraVideo);
    pnlCamera2.Controls.Add((Control) cmbCameraVideo);
    pnlCamera2.Controls.Add((Control) lblCameraSound);
    pnlCamera2.Controls.Add((Control) cmbCameraSound);
    pnlCamera2.Location = new Point(41, 86);
    pnlCamera2.Name = "pnlCamera2";
    pnlCamera2.Size = new Size(425, 121);
    pnlCamera2.TabIndex = 266;
    lblCameraVideo.AutoSize = true;
    lblCameraVideo.BackColor = Color.Transparent;
    lblCameraVideo.ForeColor = Color.Black;
    lblCameraVideo.Location = new Point(6, 9);
    lblCameraVideo.Name = "lblCameraAudio";
    lblCameraVideo.Size = new Size(104, 15);
    lblCameraVideo.TabIndex = 28;
    lblCameraVideo.Tag = (object) "right#middle#normal";
    lblCameraVideo.Text = "Perangkat Video";
    cmbCameraVideo.BackColor = Color.Silver;
    cmbCameraVideo.DropDownStyle = ComboBoxStyle.DropDownList;
    cmbCameraVideo.FlatStyle = FlatStyle.Flat;
    cmbCameraVideo.ForeColor = Color.Black;
    cmbCameraVideo.FormattingEnabled = true;
    cmbCameraVideo.Location = new Point(9, 27);
    cmbCameraVideo.Name = "cmbCameraAudio";
    cmbCameraVideo.Size = new Size(410, 23);
    cmbCameraVideo.TabIndex = 29;
    cmbCameraVideo.SelectedIndexChanged += new EventHandler(this.OnVideoDeviceChanged);
    lblCameraSound.AutoSize = true;
    lblCameraSound.BackColor = Color.Transparent;
    lblCameraSound.ForeColor = Color.Black;
    lblCameraSound.Location = new Point(6, 68);
    lblCameraSound.Name = "lblCameraSound";
    lblCameraSound.Size = new Size(124, 15);
    lblCameraSound.TabIndex = 30;
    lblCameraSound.Tag = (object) "right#middle#normal";
    lblCameraSound.Text = "Perangkat Perekaman";
    cmbCameraSound.BackColor = Color.Silver;
    cmbCameraSound.DropDownStyle = ComboBoxStyle.DropDownList;
    cmbCameraSound.FlatStyle = FlatStyle.Flat;
    cmbCameraSound.ForeColor = Color.Black;
    cmbCameraSound.FormattingEnabled = true;
    cmbCameraSound.Location = new Point(9, 86);
    cmbCameraSound.Name = "cmbCameraSound";
    cmbCameraSound.Size = new Size(410, 23);
    cmbCameraSound.TabIndex = 31;
    cmbCameraSound.SelectedIndexChanged += new EventHandler(this.OnAudioDeviceChanged);
    rbCameraDigiCamControl.AutoSize = true;
    rbCameraDigiCamControl.BackColor = Color.Transparent;
    rbCameraDigiCamControl.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
    rbCameraDigiCamControl.ForeColor = Color.Black;
    rbCameraDigiCamControl.Location = new Point(250, 61);
    rbCameraDigiCamControl.Name = "rbCameraDigiCamControl";
    rbCameraDigiCamControl.Size = new Size(60, 19);
    rbCameraDigiCamControl.TabIndex = 265;
    rbCameraDigiCamControl.Text = "Kamera";
    rbCameraDigiCamControl.UseVisualStyleBackColor = false;
    rbCameraDigiCamControl.CheckedChanged += new EventHandler(this.OnDigiCamChanged);
    rbCameraWinVideo.AutoSize = true;
    rbCameraWinVideo.BackColor = Color.Transparent;
    rbCameraWinVideo.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
    rbCameraWinVideo.ForeColor = Color.Black;
    rbCameraWinVideo.Location = new Point(452, 61);
    rbCameraWinVideo.Name = "rbCameraWinVideo";
    rbCameraWinVideo.Size = new Size(57, 19);
    rbCameraWinVideo.TabIndex = 264;
    rbCameraWinVideo.Text = "Webcam";
    rbCameraWinVideo.UseVisualStyleBackColor = false;
    rbCameraWinVideo.CheckedChanged += new EventHandler(this.OnWebcamChanged);
    rbCameraDefault.AutoSize = true;
    rbCameraDefault.BackColor = Color.Transparent;
    rbCameraDefault.Checked = true;
    rbCameraDefault.ForeColor = Color.Black;
    rbCameraDefault.Location = new Point(33, 63);
    rbCameraDefault.Name = "rbCameraAudioPermissionNo";
    rbCameraDefault.Size = new Size(72, 19);
    rbCameraDefault.TabIndex = 35;
    rbCameraDefault.TabStop = true;
    rbCameraDefault.Tag = (object) "right#middle#normal";
    rbCameraDefault.Text = "Tidak, Izin";
    rbCameraDefault.UseVisualStyleBackColor = false;
    rbCameraDefault.CheckedChanged += new EventHandler(this.OnDefaultCameraChanged);
    lblCameraAudioPermission.AutoSize = true;
    lblCameraAudioPermission.BackColor = Color.Transparent;
    lblCameraAudioPermission.ForeColor = Color.Black;
    lblCameraAudioPermission.Location = new Point(21, 31);
    lblCameraAudioPermission.Name = "lblCameraAudioPermission";
    lblCameraAudioPermission.Size = new Size(268, 15);
    lblCameraAudioPermission.TabIndex = 34;
    lblCameraAudioPermission.Tag = (object) "right#middle#normal";
    lblCameraAudioPermission.Text = "Izinkan mengakses dan merekam dari mikrofon?";
    lblCameraConnection.BackColor = Color.Transparent;
    lblCameraConnection.ForeColor = Color.Black;
    lblCameraConnection.Location = new Point(24, 311);
    lblCameraConnection.Name = "lblCameraConection";
    lblCameraConnection.Size = new Size(794, 87);
    lblCameraConnection.TabIndex = 32;
    lblCameraConnection.Tag = (object) "";
    lblCameraInfo.BackColor = Color.Transparent;
    lblCameraInfo.ForeColor = Color.Black;
    lblCameraInfo.Location = new Point(25, 221);
    lblCameraInfo.Name = "lblCameraConection";
    lblCameraInfo.Size = new Size(793, 68);
    lblCameraInfo.TabIndex = 267;
    lblCameraInfo.Tag = (object) "right#middle#normal";
    tabEnd.BackColor = Color.White;
    tabEnd.Controls.Add((Control) btnEnd);
    tabEnd.Controls.Add((Control) lblEnd);
    tabEnd.Location = new Point(4, 24);
    tabEnd.Name = "tabEnd";
    tabEnd.Size = new Size(848, 429);
    tabEnd.TabIndex = 17;
    tabEnd.Text = "tabEnd";
    btnEnd.BackColor = Color.Silver;
    btnEnd.FlatAppearance.BorderSize = 0;
    btnEnd.FlatStyle = FlatStyle.Flat;
    btnEnd.ForeColor = Color.Black;
    btnEnd.Location = new Point(588, 376);
    btnEnd.Name = "btnEnd";
    btnEnd.Size = new Size(218, 39);
    btnEnd.TabIndex = 26;
    btnEnd.Tag = (object) "default#center#middle";
    btnEnd.Text = "Mulai";
    btnEnd.UseVisualStyleBackColor = false;
    btnEnd.Click += new EventHandler(this.OnFinishClick);
    lblEnd.BackColor = Color.Transparent;
    lblEnd.ForeColor = Color.Black;
    lblEnd.Location = new Point(13, 13);
    lblEnd.Name = "lblEnd";
    lblEnd.Size = new Size(821, 403);
    lblEnd.TabIndex = 2;
    lblEnd.Tag = (object) "default#center#middle";
    btnBack.BackColor = Color.Silver;
    btnBack.DialogResult = DialogResult.Cancel;
    btnBack.FlatAppearance.BorderSize = 0;
    btnBack.FlatStyle = FlatStyle.Flat;
    btnBack.ForeColor = Color.Black;
    btnBack.Location = new Point(135, 474);
    btnBack.Name = "btnBack";
    btnBack.Size = new Size(96, 39);
    btnBack.TabIndex = 2;
    btnBack.Tag = (object) "default#center#middle";
    btnBack.Text = "Batal";
    btnBack.UseVisualStyleBackColor = false;
    btnBack.Click += new EventHandler(this.OnCancelClick);
    btnPrevious.BackColor = Color.Silver;
    btnPrevious.FlatAppearance.BorderSize = 0;
    btnPrevious.FlatStyle = FlatStyle.Flat;
    btnPrevious.ForeColor = Color.Black;
    btnPrevious.Location = new Point(254, 474);
    btnPrevious.Name = "btnPrevious";
    btnPrevious.Size = new Size(96, 39);
    btnPrevious.TabIndex = 3;
    btnPrevious.Tag = (object) "default#center#middle";
    btnPrevious.Text = "Mundur";
    btnPrevious.UseVisualStyleBackColor = false;
    btnPrevious.Click += new EventHandler(this.OnHelpClick);
    btnBackMain.BackColor = Color.Silver;
    btnBackMain.FlatAppearance.BorderSize = 0;
    btnBackMain.FlatStyle = FlatStyle.Flat;
    btnBackMain.ForeColor = Color.Black;
    btnBackMain.Location = new Point(593, 474);
    btnBackMain.Name = "btnBackMain";
    btnBackMain.Size = new Size(96, 39);
    btnBackMain.TabIndex = 4;
    btnBackMain.Tag = (object) "default#center#middle";
    btnBackMain.Text = "Kembali";
    btnBackMain.UseVisualStyleBackColor = false;
    btnBackMain.Click += new EventHandler(this.OnPreviousClick);
    btnNext.BackColor = Color.Silver;
    btnNext.FlatAppearance.BorderSize = 0;
    btnNext.FlatStyle = FlatStyle.Flat;
    btnNext.ForeColor = Color.Black;
    btnNext.Location = new Point(715, 474);
    btnNext.Name = "btnNext";
    btnNext.Size = new Size(96, 39);
    btnNext.TabIndex = 5;
    btnNext.Tag = (object) "right#middle#normal";
    btnNext.Text = "Lanjut";
    btnNext.UseVisualStyleBackColor = false;
    btnNext.Click += new EventHandler(this.OnNextClick);
    pbProgress.Location = new Point(373, 483);
    pbProgress.MarqueeAnimationSpeed = 30000;
    pbProgress.Minimum = 1;
    pbProgress.Name = "pbProgress";
    pbProgress.Size = new Size(192, 17);
    pbProgress.Style = ProgressBarStyle.Continuous;
    pbProgress.TabIndex = 6;
    pbProgress.Value = 1;
    stepTimer.Interval = 4000;
    stepTimer.Tick += new EventHandler(this.OnStepTimerTick);
    picSmallLogo.Location = new Point(10, 465);
    picSmallLogo.Name = "picLogo";
    picSmallLogo.Size = new Size(58, 58);
    picSmallLogo.SizeMode = PictureBoxSizeMode.Zoom;
    picSmallLogo.TabIndex = 1;
    picSmallLogo.TabStop = false;
    AcceptButton = (IButtonControl) btnNext;
    AutoScaleDimensions = new SizeF(96f, 96f);
    AutoScaleMode = AutoScaleMode.Dpi;
    BackColor = Color.White;
    CancelButton = (IButtonControl) btnBack;
    ClientSize = new Size(856, 532);
    Controls.Add((Control) pbProgress);
    Controls.Add((Control) btnNext);
    Controls.Add((Control) btnBackMain);
    Controls.Add((Control) btnPrevious);
    Controls.Add((Control) btnBack);
    Controls.Add((Control) picSmallLogo);
    Controls.Add((Control) tabMain);
    Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
    ForeColor = Color.White;
    FormBorderStyle = FormBorderStyle.FixedDialog;
    Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
    MaximizeBox = false;
    MinimizeBox = false;
    Name = "frmSettings";
    StartPosition = FormStartPosition.CenterScreen;
    Tag = (object) "hover#center#middle";
    FormClosing += new FormClosingEventHandler(this.HandleFormClosing);
    Load += new EventHandler(this.HandleFormLoad);
    tabMain.ResumeLayout(false);
    tabWelcome.ResumeLayout(false);
    tabAbout.ResumeLayout(false);
    tabAbout.PerformLayout();
    ((ISupportInitialize) picLogo).EndInit();
    tabCountDown.ResumeLayout(false);
    tabCountDown.PerformLayout();
    tabTimer.ResumeLayout(false);
    tabTimer.PerformLayout();
    tabSmile.ResumeLayout(false);
    tabSmile.PerformLayout();
    pnlCountDownTimer.ResumeLayout(false);
    pnlCountDownTimer.PerformLayout();
    tabCountDownDuration.ResumeLayout(false);
    tabCountDownDuration.PerformLayout();
    tabPhotosSmile.ResumeLayout(false);
    tabPhotosSmile.PerformLayout();
    pnlPhotosSmileAfter.ResumeLayout(false);
    pnlPhotosSmileAfter.PerformLayout();
    tabStart.ResumeLayout(false);
    tabStart.PerformLayout();
    ((ISupportInitialize) picStartImageSample).EndInit();
    tabStartLoop.ResumeLayout(false);
    tabStartLoop.PerformLayout();
    pnlStartLoopNo.ResumeLayout(false);
    pnlStartLoopNo.PerformLayout();
    tabWriting.ResumeLayout(false);
    tabWriting.PerformLayout();
    tabUpdate.ResumeLayout(false);
    tabUpdate.PerformLayout();
    tabThemeType.ResumeLayout(false);
    tabThemeType.PerformLayout();
    ((ISupportInitialize) picLayout).EndInit();
    tabThemeError.ResumeLayout(false);
    ((ISupportInitialize) picThemeErrorSample).EndInit();
    tabThemeFrame.ResumeLayout(false);
    tabThemeFrame.PerformLayout();
    ((ISupportInitialize) picThemeFrameSample).EndInit();
    tabThemeBit.ResumeLayout(false);
    tabThemeBit.PerformLayout();
    ((ISupportInitialize) picThemeBitSample4).EndInit();
    ((ISupportInitialize) picThemeBitSample3).EndInit();
    ((ISupportInitialize) picThemeBitSample2).EndInit();
    ((ISupportInitialize) picThemeBitSample1).EndInit();
    tabLanguage.ResumeLayout(false);
    tabLanguage.PerformLayout();
    tabAdvanced.ResumeLayout(false);
    tabAdvanced.PerformLayout();
    pnlCameraResolution.ResumeLayout(false);
    pnlCameraResolution.PerformLayout();
    pnlCamera2.ResumeLayout(false);
    pnlCamera2.PerformLayout();
    tabEnd.ResumeLayout(false);
    ((ISupportInitialize) picSmallLogo).EndInit();
    ResumeLayout(false);
  }

  private TabControl tabMain;
  private TabPage tabWelcome;
  private TabPage tabAbout;
  private TabPage tabCountDown;
  private TabPage tabTimer;
  private TabPage tabSmile;
  private TabPage tabCountDownDuration;
  private TabPage tabPhotosSmile;
  private TabPage tabStart;
  private TabPage tabStartLoop;
  private TabPage tabWriting;
  private TabPage tabUpdate;
  private TabPage tabThemeType;
  private TabPage tabThemeError;
  private TabPage tabThemeFrame;
  private TabPage tabThemeBit;
  private TabPage tabLanguage;
  private TabPage tabAdvanced;
  private TabPage tabEnd;
  private PictureBox picSmallLogo;
  private Button btnBack;
  private Button btnPrevious;
  private Button btnBackMain;
  private Button btnNext;
  private ProgressBar pbProgress;
  private Label lblTitle;
  private PictureBox picLogo;
  private Label lblAbout;
  private LinkLabel lblLicence;
  private Label lblCountDown;
  private CheckBox chkCountDown1;
  private CheckBox chkCountDown3;
  private CheckBox chkCountDown2;
  private Label lblTimer;
  private TextBox txtTimer;
  private Label lblTimer1;
  private Label lblCountDownQuestion;
  private RadioButton rbCountDownYes;
  private RadioButton rbCountDownNo;
  private RadioButton rbCountDownTimerNo;
  private RadioButton rbCountDownTimerYes;
  private Label lblCountDownMiddle;
  private Panel pnlCountDownTimer;
  private Label lblCountDownTimer;
  private TextBox txtCountDown;
  private Label lblCountDownDuration;
  private Panel pnlPhotosSmileAfter;
  private RadioButton rbPhotosSmileAfterYes;
  private RadioButton rbPhotosSmileAfterNo;
  private Label lblPhotosSmileAfter;
  private RadioButton rbPhotosSmileNo;
  private RadioButton rbPhotosSmileYes;
  private Label lblPhotosSmile;
  private RadioButton rbStartPrinterNo;
  private RadioButton rbStartPrinterYes;
  private Label lblStartPrinter;
  private Label lblStart;
  private ComboBox cmbStartPrinter;
  private Button btnStart;
  private Label lblStartColumnWidth;
  private TextBox txtStartColumnWidth;
  private PictureBox picStartImageSample;
  private Panel pnlStartLoopNo;
  private RadioButton rbStartLoopNoNext;
  private RadioButton rbStartLoopNoBack;
  private Label lblStartLoopNoYes;
  private RadioButton rbStartLoopNo;
  private RadioButton rbStartLoopYes;
  private Label lblStartLoopNo1;
  private RadioButton rbWritingNo;
  private RadioButton rbWritingYes;
  private Label lblWriting;
  private Label lblUpdate;
  private RadioButton rbUpdateNo;
  private RadioButton rbUpdateNoIdle;
  private RadioButton rbUpdate9;
  private RadioButton rbUpdate7;
  private RadioButton rbUpdate1;
  private RadioButton rbUpdate0;
  private Label lblThemeType;
  private Button btnThemeTypeLayout;
  private PictureBox picLayout;
  private Label lblLayout;
  private Label lblThemeError;
  private Label lblError;
  private PictureBox picThemeErrorSample;
  private Button btnThemeError;
  private Label lblThemeErrorFolder;
  private ComboBox cmbThemeError;
  private CheckBox chkThemeError1;
  private Label lblThemeFrame;
  private PictureBox picThemeFrameSample;
  private Label lblThemeFrameFont;
  private ComboBox cmbThemeFrameFont;
  private Panel pnlThemeFrameFill;
  private CheckBox chkThemeFrame1;
  private Label lblThemeBit;
  private Label lblThemeBit1;
  private Label lblThemeBit4;
  private Label lblThemeBit3;
  private Label lblThemeBit2;
  private PictureBox picThemeBitSample1;
  private PictureBox picThemeBitSample4;
  private PictureBox picThemeBitSample3;
  private PictureBox picThemeBitSample2;
  private RadioButton rbThemeBit1;
  private RadioButton rbThemeBit4;
  private RadioButton rbThemeBit3;
  private RadioButton rbThemeBit2;
  private Label lblLanguage;
  private Label lblLanguage2;
  private TextBox txtLanguage;
  private Label lblLanguageQuestion;
  private Label lblCameraVideo;
  private ComboBox cmbCameraVideo;
  private ComboBox cmbCameraSound;
  private Label lblCameraSound;
  private Label lblEnd;
  private Button btnEnd;
  private ColorDialog colorPicker;
  private ToolTip toolTip;
  private Timer stepTimer;
  private Label lblCameraConnection;
  private Label lblLanguageDefault;
  private CheckBox chkThemeFrame2;
  private Button btnThemeTypeBackground;
  private Button btnThemeFrame;
  private RadioButton rbThemeTypeNight;
  private RadioButton rbThemeTypeDay;
  private RadioButton rbCameraDefault;
  private Label lblCameraAudioPermission;
  private RadioButton rbCameraDigiCamControl;
  private RadioButton rbCameraWinVideo;
  private Panel pnlCamera2;
  private Label lblCameraInfo;
  private Label lblCameraResolution;
  private ComboBox cmbCameraResolution;
  private Panel pnlCameraResolution;
  private Label lblCountDownMore;
  private ListBox lstLanguage;
}
