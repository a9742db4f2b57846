using System;
using System.Linq;
using System.Text;
using System.IO;
using WindowsInput;
using System.Windows;
using System.Drawing;
using System.Windows.Controls;
using System.Timers;
using Ionic.Zip;
using System.Windows.Threading;
using MRG.Controls.UI;
using System.Drawing.Imaging;
using System.Security.Cryptography.X509Certificates;
using System.Net.NetworkInformation;
using System.Speech.Synthesis;
using System.CodeDom;
using NReco.VideoConverter;
using System.Management;
using System.Windows.Forms;
using System.Windows.Media.Effects;
using System.Drawing.Text;


public static partial class BoothScreens
{
    public static void WriteReport()
    {
        if (reportDisabled)
        {
            DeleteIfExists(reportFilePath);
            return;
        }
        try
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            StringBuilder s = new StringBuilder(20000);
            s.AppendLine(StringResolver.LookupString(1204574201) + (4).ToString());
            s.AppendLine(StringResolver.LookupString(1204587890) + CaptureSettings.PortraitWidth.ToString());
            s.AppendLine(StringResolver.LookupString(1204587843) + CaptureSettings.PortraitHeight.ToString());
            s.AppendLine(StringResolver.LookupString(1204587860) + CaptureSettings.LandscapeWidth.ToString());
            s.AppendLine(StringResolver.LookupString(1204587685) + CaptureSettings.LandscapeHeight.ToString());
            s.AppendLine(StringResolver.LookupString(1204587702) + CaptureSettings.PreviewWidth.ToString());
            s.AppendLine(StringResolver.LookupString(1204587655) + CaptureSettings.PreviewHeight.ToString());
            s.AppendLine(StringResolver.LookupString(1204587672) + CaptureSettings.DefaultWidth.ToString());
            s.AppendLine(StringResolver.LookupString(1204587753) + CaptureSettings.DefaultHeight.ToString());
            s.AppendLine(StringResolver.LookupString(1204587770) + reportValue1.ToString());
            s.AppendLine(StringResolver.LookupString(1204587721) + reportValue2.ToString());
            s.AppendLine(StringResolver.LookupString(1204587739) + reportValue3.ToString());
            s.AppendLine(StringResolver.LookupString(1204587564) + reportValue4.ToString());
            s.AppendLine(StringResolver.LookupString(1204587580) + reportValue5.ToString());
            s.AppendLine(StringResolver.LookupString(1204587532) + reportValue6.ToString());
            s.AppendLine(StringResolver.LookupString(1204587546) + reportValue7.ToString());
            s.AppendLine(StringResolver.LookupString(1204587629) + reportValue8.ToString());
            s.AppendLine(StringResolver.LookupString(1204587646) + reportValue9.ToString());
            s.AppendLine(StringResolver.LookupString(1204587599) + reportValue10.ToString());
            s.AppendLine(StringResolver.LookupString(1204587615) + ThemeManager.IsDarkTheme.ToString());
            s.AppendLine(StringResolver.LookupString(1204585390) + reportValue11.ToString());
            s.AppendLine(StringResolver.LookupString(1204585403) + reportValue12.ToString());
            s.AppendLine(StringResolver.LookupString(1204585353) + reportValue13.ToString());
            s.AppendLine(StringResolver.LookupString(1204585370) + reportValue14);
            s.AppendLine(StringResolver.LookupString(1204585453) + reportValue15);
            s.AppendLine(StringResolver.LookupString(1204585413) + reportValue16);
            s.AppendLine(StringResolver.LookupString(1204585437) + reportValue17);
            s.AppendLine(StringResolver.LookupString(1204585267) + GetOutputFolder());
            s.AppendLine(StringResolver.LookupString(1204574152) + reportValue18.ToString());
            s.AppendLine(StringResolver.LookupString(1204585222) + reportValue19.ToString());
            s.AppendLine(StringResolver.LookupString(1204585240) + reportValue20.ToString());
            s.AppendLine(StringResolver.LookupString(1204585321) + reportValue21.ToString());
            s.AppendLine(StringResolver.LookupString(1204585341) + reportValue22.ToString());
            s.AppendLine(StringResolver.LookupString(1204585299) + reportValue23.ToString());
            s.AppendLine(StringResolver.LookupString(1204585129) + reportValue24);
            s.AppendLine(StringResolver.LookupString(1204585148) + reportValue25);
            s.AppendLine(StringResolver.LookupString(1204585107) + useSettingsFile.ToString());
            s.AppendLine(StringResolver.LookupString(1204585192) + settingsFolder);
            s.AppendLine(StringResolver.LookupString(1204585153) + reportValue26);
            s.AppendLine(StringResolver.LookupString(1204585176) + reportValue27.ToString());
            s.AppendLine(StringResolver.LookupString(1204585003) + reportValue28.ToString());
            s.AppendLine(StringResolver.LookupString(1204585021) + reportValue29.ToString());
            s.AppendLine(StringResolver.LookupString(1204584983) + reportValue30.ToString());
            s.AppendLine(StringResolver.LookupString(1204585070) + reportValue31.ToString());
            s.AppendLine(StringResolver.LookupString(1204585027) + reportValue32.ToString());
            int i;
            for (i = 0; i < reportList.Count; i++)
            {
                s.AppendLine(StringResolver.LookupString(1204573964) + reportList[i]);
            }
            s.AppendLine(StringResolver.LookupString(1204585046) + reportValue33.ToString());
            s.AppendLine(StringResolver.LookupString(1204584878) + reportValue34.ToString());
            s.AppendLine(StringResolver.LookupString(1204584837) + reportValue35.ToString());
            s.AppendLine(StringResolver.LookupString(1204584860) + reportValue36);
            s.AppendLine(StringResolver.LookupString(1204584942) + reportValue37);
            s.AppendLine(StringResolver.LookupString(1204584896) + reportValue38.ToString());
            s.AppendLine(StringResolver.LookupString(1204584917) + reportValue39.ToString());
            s.AppendLine(StringResolver.LookupString(1204584746) + reportValue40.ToString());
            s.AppendLine(StringResolver.LookupString(1204584767) + reportValue41.ToString());
            s.AppendLine(StringResolver.LookupString(1204584722) + reportValue42.ToString());
            s.AppendLine(StringResolver.LookupString(1204584801) + reportValue43.ToString());
            s.AppendLine(StringResolver.LookupString(1204584818) + reportValue44);
            s.AppendLine(StringResolver.LookupString(1204584769) + reportValue45.ToString());
            s.AppendLine(StringResolver.LookupString(1204584785) + reportValue46);
            s.AppendLine(StringResolver.LookupString(1204584608) + reportValue47.ToString());
            s.AppendLine(StringResolver.LookupString(1204584624) + reportValue48.ToString());
            s.AppendLine(StringResolver.LookupString(1204584582) + reportValue49.ToString());
            s.AppendLine(StringResolver.LookupString(1204584601) + reportValue50.ToString());
            s.AppendLine(StringResolver.LookupString(1204584686) + reportValue51.ToString());
            s.AppendLine(StringResolver.LookupString(1204584641) + reportValue52.ToString());
            for (i = 0; i < 9; i++)
            {
                s.AppendLine(StringResolver.LookupString(1204584661) + reportSlots[i].ToString());
            }
            s.AppendLine(StringResolver.LookupString(1204584482) + reportValue53);
            s.AppendLine(StringResolver.LookupString(1204584503) + reportValue54.ToString());
            s.AppendLine(StringResolver.LookupString(1204584456) + reportValue55.ToString());
            s.AppendLine(StringResolver.LookupString(1204584474) + reportValue56);
            s.AppendLine(StringResolver.LookupString(1204584560) + reportValue57.ToString());
            s.AppendLine(StringResolver.LookupString(1204584574) + reportValue58.ToString());
            s.AppendLine(StringResolver.LookupString(1204584524) + reportValue59.ToString());
            s.AppendLine(StringResolver.LookupString(1204584538) + reportValue60.ToString());
            s.AppendLine(StringResolver.LookupString(1204586406) + reportValue61.ToString());
            s.AppendLine(StringResolver.LookupString(1204586420) + reportValue62.ToString());
            s.AppendLine(StringResolver.LookupString(1204586369) + reportValue63.ToString());

            s.AppendLine(StringResolver.LookupString(1204586392) + reportValue64.ToString());
            s.AppendLine(StringResolver.LookupString(1204586478) + reportValue65.ToString());
            s.AppendLine(StringResolver.LookupString(1204586436) + reportValue66.ToString());
            s.AppendLine(StringResolver.LookupString(1204586459) + reportValue67);
            s.AppendLine(StringResolver.LookupString(1204586285) + reportValue68.ToString());
            s.AppendLine(StringResolver.LookupString(1204586299) + System.Math.Round(reportPoint1.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586256) + System.Math.Round(reportPoint1.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586341) + System.Math.Round(reportWidth).ToString());
            s.AppendLine(StringResolver.LookupString(1204586356) + System.Math.Round(reportHeight).ToString());
            s.AppendLine(StringResolver.LookupString(1204586307) + reportValue69.ToString());
            s.AppendLine(StringResolver.LookupString(1204586319) + System.Math.Round(reportPoint2.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586149) + System.Math.Round(reportPoint2.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586171) + System.Math.Round(reportPoint3.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586129) + System.Math.Round(reportPoint3.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586215) + System.Math.Round(reportPoint4.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586232) + System.Math.Round(reportPoint4.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586185) + System.Math.Round(reportPoint5.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586200) + System.Math.Round(reportPoint5.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586023) + System.Math.Round(reportPoint6.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586047) + System.Math.Round(reportPoint6.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586007) + System.Math.Round(reportPoint7.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586086) + System.Math.Round(reportPoint7.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586101) + reportValue70.ToString());
            s.AppendLine(StringResolver.LookupString(1204586056) + reportValue71.ToString());
            s.AppendLine(StringResolver.LookupString(1204586075) + reportValue72);
            s.AppendLine(StringResolver.LookupString(1204585913) + reportValue73);
            s.AppendLine(StringResolver.LookupString(1204585874) + reportValue74);
            s.AppendLine(StringResolver.LookupString(1204585969) + reportValue75);
            s.AppendLine(StringResolver.LookupString(1204585928) + reportValue76);
            s.AppendLine(StringResolver.LookupString(1204585761) + reportValue77);
            s.AppendLine(StringResolver.LookupString(1204585791) + reportValue78);
            s.AppendLine(StringResolver.LookupString(1204585747) + reportValue79.ToString());
            s.AppendLine(StringResolver.LookupString(1204585824) + reportValue80.ToString());
            s.AppendLine(StringResolver.LookupString(1204585841) + reportValue81.ToString());
            s.AppendLine(StringResolver.LookupString(1204585796) + reportValue82.ToString());
            s.AppendLine(StringResolver.LookupString(1204585818) + false.ToString());
            s.AppendLine(StringResolver.LookupString(1204585640) + reportValue83);
            s.AppendLine(StringResolver.LookupString(1204585656) + reportValue84.ToString());
            for (int r = 0; r < 4; r++)
            {
                s.AppendLine(StringResolver.LookupString(1204585608) + r.ToString() + StringResolver.LookupString(1204585619) + reportSeries1[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585627) + r.ToString() + StringResolver.LookupString(1204585619) + reportSeries2[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585702) + r.ToString() + StringResolver.LookupString(1204585619) + reportSeries3[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585713) + r.ToString() + StringResolver.LookupString(1204585619) + reportSeries4[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585724) + r.ToString() + StringResolver.LookupString(1204585619) + reportSeries5[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585671) + r.ToString() + StringResolver.LookupString(1204585619) + reportSeries6[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585682) + r.ToString() + StringResolver.LookupString(1204585619) + reportSeries7[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585693) + r.ToString() + StringResolver.LookupString(1204585619) + reportSeries8[r].ToString());
            }
            s.AppendLine(StringResolver.LookupString(1204585512) + reportValue85);
            s.AppendLine(StringResolver.LookupString(1204585472) + reportValue86.ToString());
            s.AppendLine(StringResolver.LookupString(1204585485) + UploadQueue.localRoot);
            s.AppendLine(StringResolver.LookupString(1204585500) + UploadQueue.remoteRoot);
            s.AppendLine(StringResolver.LookupString(1204585579) + UploadQueue.userName);
            s.AppendLine(StringResolver.LookupString(1204585594) + (string.IsNullOrEmpty(UploadQueue.password) ? string.Empty : "********"));
            s.AppendLine(StringResolver.LookupString(1204585544) + UploadQueue.connectTimeoutSeconds.ToString());
            s.AppendLine(StringResolver.LookupString(1204585559) + UploadQueue.idleTimeoutSeconds.ToString());
            s.AppendLine(StringResolver.LookupString(1204591527) + UploadQueue.deferUploads.ToString());
            s.AppendLine(StringResolver.LookupString(1204591542) + UploadQueue.pollEnabled.ToString());
            s.AppendLine(StringResolver.LookupString(1204591493) + UploadQueue.useSftp.ToString());
            s.AppendLine(StringResolver.LookupString(1204591505) + ReportMailer.SenderDisplayName);
            s.AppendLine(StringResolver.LookupString(1204591586) + ReportMailer.SmtpHost);
            s.AppendLine(StringResolver.LookupString(1204591603) + ReportMailer.SmtpPort.ToString());
            s.AppendLine(StringResolver.LookupString(1204591556) + ReportMailer.TimeoutMinutes.ToString());
            s.AppendLine(StringResolver.LookupString(1204591576) + ReportMailer.UseSsl.ToString());
            s.AppendLine(StringResolver.LookupString(1204591400) + ReportMailer.SenderAddress);
            s.AppendLine(StringResolver.LookupString(1204591421) + (string.IsNullOrEmpty(ReportMailer.SmtpPassword) ? string.Empty : "********"));
            s.AppendLine(StringResolver.LookupString(1204591378) + ReportMailer.DefaultRecipient);
            s.AppendLine(StringResolver.LookupString(1204591459) + ReportMailer.ReserveText);
            s.AppendLine(StringResolver.LookupString(1204591484) + ReportMailer.AutoSendEnabled.ToString());
            s.AppendLine(StringResolver.LookupString(1204591439) + FormatForReport(ReportMailer.PrimaryRecipients));
            s.AppendLine(StringResolver.LookupString(1204591268) + ReportMailer.RetryCount.ToString());
            s.AppendLine(StringResolver.LookupString(1204591232) + ReportMailer.FallbackIndex.ToString());
            s.AppendLine(StringResolver.LookupString(1204591258) + ReportMailer.IncludeAttachment.ToString());
            s.AppendLine(StringResolver.LookupString(1204591348) + ReportMailer.IsSending.ToString());
            s.AppendLine(StringResolver.LookupString(1204591311) + reportValue87.ToString());
            s.AppendLine(StringResolver.LookupString(1204591146) + reportValue88.ToString());
            s.AppendLine(StringResolver.LookupString(1204591108) + reportValue89.ToString());
            s.AppendLine(StringResolver.LookupString(1204591133) + reportValue90.ToString());
            s.AppendLine(StringResolver.LookupString(1204591221) + reportValue91.ToString());
            s.AppendLine(StringResolver.LookupString(1204591182) + reportValue92.ToString());
            s.AppendLine(StringResolver.LookupString(1204591013) + reportValue93.ToString());
            s.AppendLine(StringResolver.LookupString(1204591034) + reportValue94.ToString());
            s.AppendLine(StringResolver.LookupString(1204590990) + reportValue95.ToString());
            s.AppendLine(StringResolver.LookupString(1204591072) + reportValue96.ToString());
            s.AppendLine(StringResolver.LookupString(1204591087) + reportValue97.ToString());
            s.AppendLine(StringResolver.LookupString(1204591040) + reportValue98.ToString());
            s.AppendLine(StringResolver.LookupString(1204591059) + reportValue99.ToString());
            s.AppendLine(StringResolver.LookupString(1204590887) + reportValue100.ToString());
            s.AppendLine(StringResolver.LookupString(1204590908) + reportValue101.ToString());
            s.AppendLine(StringResolver.LookupString(1204590868) + reportValue102.ToString());
            s.AppendLine(StringResolver.LookupString(1204590954) + reportValue103.ToString());
            s.AppendLine(StringResolver.LookupString(1204590914) + reportValue104.ToString());
            s.AppendLine(StringResolver.LookupString(1204591087) + reportValue97.ToString());
            s.AppendLine(StringResolver.LookupString(1204590931) + reportValue105.ToString());
            s.AppendLine(StringResolver.LookupString(1204590754) + reportValue106.ToString());
            s.AppendLine(StringResolver.LookupString(1204590769) + reportValue107.ToString());
            s.AppendLine(StringResolver.LookupString(1204590721) + reportValue108.ToString());
            s.AppendLine(StringResolver.LookupString(1204590736) + reportValue109.ToString());
            s.AppendLine(StringResolver.LookupString(1204590820) + reportValue110.ToString());
            s.AppendLine(StringResolver.LookupString(1204590845) + reportValue111.ToString());
            s.AppendLine(StringResolver.LookupString(1204590807) + reportValue112.ToString());
            s.AppendLine(StringResolver.LookupString(1204590644) + reportValue113.ToString());
            s.AppendLine(StringResolver.LookupString(1204590594) + reportValue114.ToString());
            s.AppendLine(StringResolver.LookupString(1204590614) + reportValue115.ToString());
            s.AppendLine(StringResolver.LookupString(1204590699) + reportValue116.ToString());
            s.AppendLine(StringResolver.LookupString(1204590659) + reportValue117.ToString());
            s.AppendLine(StringResolver.LookupString(1204590675) + PrintJob.printerNames[0]);
            s.AppendLine(StringResolver.LookupString(1204592546) + PrintJob.printerNames[1]);
            s.AppendLine(StringResolver.LookupString(1204592562) + PrintJob.printerNames[2]);
            s.AppendLine(StringResolver.LookupString(1204592514) + PrintJob.printerNames[3]);
            s.AppendLine(StringResolver.LookupString(1204592530) + reportValue118.ToString());
            s.AppendLine(StringResolver.LookupString(1204592619) + reportValue119.ToString());
            s.AppendLine(StringResolver.LookupString(1204592639) + PrintJob.marginOffsetX.ToString());
            s.AppendLine(StringResolver.LookupString(1204592602) + PrintJob.marginOffsetY.ToString());
            s.AppendLine(StringResolver.LookupString(1204592437) + reportValue120.ToString());
            s.AppendLine(StringResolver.LookupString(1204592401) + Editor.OptionsDialog.Rows.ToString());
            s.AppendLine(StringResolver.LookupString(1204592488) + Editor.OptionsDialog.Columns.ToString());
            s.AppendLine(StringResolver.LookupString(1204592511) + Editor.OptionsDialog.Spacing.ToString());
            s.AppendLine(StringResolver.LookupString(1204592469) + Editor.OptionsDialog.Margin.ToString());
            s.AppendLine(StringResolver.LookupString(1204592302) + Editor.OptionsDialog.ColumnMajor.ToString());
            s.AppendLine(StringResolver.LookupString(1204592265) + Editor.OptionsDialog.Mode.ToString());
            s.AppendLine(StringResolver.LookupString(1204592358) + Editor.OptionsDialog.Layout.ToString());
            s.AppendLine(StringResolver.LookupString(1204592322) + PrintJob.rotatePrinters.ToString());
            s.AppendLine(StringResolver.LookupString(1204592341) + PrintJob.rotationMode.ToString());
            s.AppendLine(StringResolver.LookupString(1204592168) + reportValue121.ToString());
            s.AppendLine(StringResolver.LookupString(1204592185) + reportValue122);
            s.AppendLine(StringResolver.LookupString(1204592139) + reportValue123.ToString());
            s.AppendLine(StringResolver.LookupString(1204592157) + reportValue124.ToString());
            s.AppendLine(StringResolver.LookupString(1204592240) + reportValue125.ToString());
            s.AppendLine(StringResolver.LookupString(1204592199) + reportValue126.ToString());
            s.AppendLine(StringResolver.LookupString(1204592222) + reportValue127.ToString());
            s.AppendLine(StringResolver.LookupString(1204592051) + reportValue128);
            s.AppendLine(StringResolver.LookupString(1204592003) + reportValue129);
            s.AppendLine(StringResolver.LookupString(1204592021) + reportValue130.ToString());
            s.AppendLine(StringResolver.LookupString(1204592107) + reportValue131.ToString());
            s.AppendLine(StringResolver.LookupString(1204592126) + reportValue132.ToString());
            s.AppendLine(StringResolver.LookupString(1204592079) + reportValue133.ToString());
            s.AppendLine(StringResolver.LookupString(1204591904) + reportValue134.ToString());
            s.AppendLine(StringResolver.LookupString(1204591924) + reportValue135.ToString());
            s.AppendLine(StringResolver.LookupString(1204591881) + reportValue136);
            s.AppendLine(StringResolver.LookupString(1204591898) + reportValue137.ToString());
            s.AppendLine(StringResolver.LookupString(1204591983) + ProcessGuard.IsRunning.ToString());
            s.AppendLine(StringResolver.LookupString(1204591938) + ProcessGuard.RunAsAdmin.ToString());
            s.AppendLine(StringResolver.LookupString(1204591966) + reportValue138.ToString());
            s.AppendLine(StringResolver.LookupString(1204591793) + reportValue139.ToString());
            s.AppendLine(StringResolver.LookupString(1204591753) + reportValue140.ToString());
            s.AppendLine(StringResolver.LookupString(1204591772) + reportValue141.ToString());
            s.AppendLine(StringResolver.LookupString(1204591853) + reportValue142.ToString());
            s.AppendLine(StringResolver.LookupString(1204591868) + reportValue143.ToString());
            s.AppendLine(StringResolver.LookupString(1204591820) + reportValue144.ToString());
            s.AppendLine(StringResolver.LookupString(1204591838) + reportValue145.ToString());
            s.AppendLine(StringResolver.LookupString(1204591666) + reportValue146.ToString());
            s.AppendLine(StringResolver.LookupString(1204591619) + reportValue147.ToString());
            s.AppendLine(StringResolver.LookupString(1204591713) + reportValue148.ToString());
            s.AppendLine(StringResolver.LookupString(1204591743) + reportValue149.ToString());
            s.AppendLine(StringResolver.LookupString(1204591708) + reportValue150.ToString());
            s.AppendLine(StringResolver.LookupString(1204589485) + reportValue151.ToString());
            s.AppendLine(StringResolver.LookupString(1204589501) + reportValue152.ToString());
            s.AppendLine(StringResolver.LookupString(1204589456) + reportValue153.ToString());
            s.AppendLine(StringResolver.LookupString(1204589542) + reportValue154.ToString());
            s.AppendLine(StringResolver.LookupString(1204589559) + reportValue155.ToString());
            for (int r = 0; r < 5; r++)
            {
                s.Append(DisplayTarget.All[r].BuildReport());
                if (r < (5 - 1))
                {
                    s.Append(DisplayTarget.Primaries[r].Settings.Describe());
                }
            }
            s.AppendLine(StringResolver.LookupString(1204589520) + WebcamPreview.SelectedName);
            s.AppendLine(StringResolver.LookupString(1204589534) + reportValue156.ToString());
            s.AppendLine(StringResolver.LookupString(1204589360) + CaptureSettings.IsRecording.ToString());
            s.AppendLine(StringResolver.LookupString(1204589313) + CaptureSettings.ImageDirectory);
            s.AppendLine(StringResolver.LookupString(1204589325) + CaptureSettings.ImageDirectoryOverride);
            s.AppendLine(StringResolver.LookupString(1204589340) + CaptureSettings.VideoDirectory);
            s.AppendLine(StringResolver.LookupString(1204589417) + CaptureSettings.VideoDirectoryOverride);
            s.AppendLine(StringResolver.LookupString(1204589433) + CaptureSettings.UseHighQuality.ToString());
            s.AppendLine(StringResolver.LookupString(1204589386) + CaptureSettings.SaveRawFrames.ToString());
            s.AppendLine(StringResolver.LookupString(1204589403) + CaptureSettings.ShowOverlay.ToString());
            s.AppendLine(StringResolver.LookupString(1204589227) + CaptureSettings.ShowPreview.ToString());
            s.AppendLine(StringResolver.LookupString(1204589243) + CaptureSettings.RetryCount.ToString());
            s.AppendLine(StringResolver.LookupString(1204589203) + CaptureSettings.RetryDelay.ToString());
            s.AppendLine(StringResolver.LookupString(1204589288) + CaptureSettings.BaseDirectory);
            s.AppendLine(StringResolver.LookupString(1204589307) + CaptureSettings.StepDelay.ToString());
            s.AppendLine(StringResolver.LookupString(1204589264) + CaptureSettings.IsActivated.ToString());
            s.AppendLine(StringResolver.LookupString(1204589096) + CaptureSettings.SaveSnapshots.ToString());
            s.AppendLine(StringResolver.LookupString(1204589056) + CaptureSettings.ExportEnabled.ToString());
            s.AppendLine(StringResolver.LookupString(1204589077) + DisplayTarget.Extra.Grouping.ToString());
            s.AppendLine(StringResolver.LookupString(1204589158) + reportValue157.ToString());
            s.AppendLine(StringResolver.LookupString(1204589173) + reportValue158.ToString());
            s.AppendLine(StringResolver.LookupString(1204589127) + reportValue159.ToString());
            s.AppendLine(StringResolver.LookupString(1204588960) + reportValue160.ToString());
            s.AppendLine(StringResolver.LookupString(1204588985) + reportValue161.ToString());
            s.AppendLine(StringResolver.LookupString(1204588947) + reportValue162.ToString());
            s.AppendLine(StringResolver.LookupString(1204589033) + reportValue163.ToString());
            s.AppendLine(StringResolver.LookupString(1204589051) + ImageAnimator.ReuseSourceFrames.ToString());
            s.AppendLine(StringResolver.LookupString(1204589002) + ImageAnimator.UseQuantize.ToString());
            s.AppendLine(StringResolver.LookupString(1204589017) + ImageAnimator.RunInThread.ToString());
            s.AppendLine(StringResolver.LookupString(1204588841) + ImageAnimator.QualityPercent.ToString());
            s.AppendLine(StringResolver.LookupString(1204588854) + ImageAnimator.FrameDelaySeconds.ToString());
            s.AppendLine(StringResolver.LookupString(1204588803) + reportValue164.ToString());
            s.AppendLine(StringResolver.LookupString(1204588818) + confidenceThreshold.ToString());
            foreach (string record in RecordList.Records)
            {
                s.AppendLine(StringResolver.LookupString(1204588897) + record);
            }
            foreach (OptionRecord option in optionRecords)
            {
                s.AppendLine(StringResolver.LookupString(1204588909) + option.Code.ToString() + StringResolver.LookupString(1204583433) + FormatForReport(option.Value));
            }
            for (int c = 0; c < reportCodes.Count; c++)
            {
                s.AppendLine(StringResolver.LookupString(1204588926) + ((int)reportCodes[c]).ToString() + reportSeparator + reportCodeTexts[c]);
            }
            System.IO.File.WriteAllText(reportFilePath, s.ToString(), System.Text.Encoding.Unicode);
            System.IO.File.WriteAllText(dataFolder + summaryFileName, summaryText, System.Text.Encoding.Unicode);
        }
        catch
        {
        }
    }
    public static string GetSetting(string key)
    {
        if (useSettingsFile && settingsOverridesEnabled)
        {
            if (settingOverrides.TryGetValue(key.ToLower(), out string value))
            {
                return value;
            }
            return string.Empty;
        }
        return string.Empty;
    }
    public static void LoadSettings2()
    {
        if (useSettingsFile)
        {
            settingOverrides.Clear();
            try
            {
                if (System.IO.File.Exists(settingsFolder + StringResolver.LookupString(1204588879)))
                {
                    using (StreamReader sr = System.IO.File.OpenText(settingsFolder + StringResolver.LookupString(1204588879)))
                    {
                        string s = null;
                        while ((s = sr.ReadLine()) != null)
                        {
                            if (s != string.Empty)
                            {
                                int i = s.IndexOf('=');
                                if (i > -1)
                                {
                                    settingOverrides.Add(GetKeyPart(s, i).ToLower(), s.Substring(i + 1));
                                }
                            }
                        }
                    }
                    string newName = GetSetting(StringResolver.LookupString(1204588708));
                    if (newName != string.Empty)
                    {
                        overrideName = newName;
                    }
                }
            }
            catch
            {
            }
        }
    }
    internal static void RenderPreviews(DisplayTarget target)
    {
        if (!target.Caption.Contains(StringResolver.LookupString(1204583228)))
        {
            target.Caption = StringResolver.LookupString(1204583267);
        }
        if (!target.Detail.Contains(StringResolver.LookupString(1204583228)))
        {
            target.Detail = StringResolver.LookupString(1204583267);
        }
        string[] spl = target.Caption.Split('x');
        target.MaxWidth = System.Convert.ToInt32(spl[0]);
        target.MaxHeight = System.Convert.ToInt32(spl[1]);
        captionImagePaths[target.Index] = dataFolder + StringResolver.LookupString(1204588732) + target.Index.ToString() + StringResolver.LookupString(1204580699);
        string appendRect;
        double left, top;
        if (target.Index == 4)
        {
            appendRect =
                GetAspectLabel(target.GetMaxWidth(false, false), target.GetMaxHeight(false, false),
                    target.Grouping != 0, out left, out top) + StringResolver.LookupString(1204580699);
        }
        else
        {
            appendRect =
                GetAspectLabel(target.GetAlternateWidth(false, false), target.GetAlternateHeight(false, false),
                    target.Grouping != 0, out left, out top) + StringResolver.LookupString(1204580699);
        }
        ConvertImage(resourceFolder + StringResolver.LookupString(1204588681) + appendRect,
            captionImagePaths[target.Index], (int)left, (int)top, ImageFormat.Png, false, 100, false);
        ImageLoader.Invalidate(captionImagePaths[target.Index]);
        spl = target.Detail.Split('x');
        target.SecondaryMaxWidth = System.Convert.ToInt32(spl[0]);
        target.SecondaryMaxHeight = System.Convert.ToInt32(spl[1]);
        detailImagePaths[target.Index] = dataFolder + StringResolver.LookupString(1204588694) + target.Index.ToString() + StringResolver.LookupString(1204580699);
        if (target.Index == 4)
        {
            appendRect =
                GetAspectLabel(target.GetSecondaryMaxWidth(false, false), target.GetSecondaryMaxHeight(false, false),
                    target.Grouping != 0, out left, out top) + StringResolver.LookupString(1204580699);
        }
        else
        {
            appendRect =
                GetAspectLabel(target.GetSecondaryAlternateWidth(false, false), target.GetSecondaryAlternateHeight(false, false),
                    target.Grouping != 0, out left, out top) + StringResolver.LookupString(1204580699);
        }
        ConvertImage(resourceFolder + StringResolver.LookupString(1204588681) + appendRect,
            detailImagePaths[target.Index], (int)left, (int)top, ImageFormat.Jpeg, false, 100, false);
        sizesMatch[target.Index] = target.GetWidth(false, true) == target.GetSecondaryWidth(false, true) &&
            target.GetHeight(false, true) == target.GetSecondaryHeight(false, true);
        captionSizeFiles[target.Index] = dataFolder + StringResolver.LookupString(1204582853) + target.Index.ToString() +
            target.GetWidth(false, true).ToString() + target.GetHeight(false, true).ToString() + StringResolver.LookupString(1204582863);
        detailSizeFiles[target.Index] = dataFolder + StringResolver.LookupString(1204582874) + target.Index.ToString() +
            target.GetSecondaryWidth(false, true).ToString() + target.GetSecondaryHeight(false, true).ToString() + StringResolver.LookupString(1204582863);
    }
    public sealed class NamedItem
    {
        public int Id;
        public string Name;
        public override string ToString()
        {
            return Name;
        }
    }
    public sealed class IndexedText
    {
        public int Index;
        public string Text;
    }
    public sealed class SizedItem
    {
        public int Width;
        public int Height;
        public string Label;
    }
    public sealed class OptionRecord
    {
        public int Code;
        public string Title = string.Empty;
        public string Value = string.Empty;
        public string Description = string.Empty;
    }
    private sealed class FlaggedText
    {
        public string Text;
        public bool IsActive;
    }
    private sealed class RangeLabel
    {
        public int Start;
        public int End;
        public string Label;
    }
}
