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
            DeleteIfExists(preferencesFile);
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
            s.AppendLine(StringResolver.LookupString(1204587770) + camOn.ToString());
            s.AppendLine(StringResolver.LookupString(1204587721) + cToggle.ToString());
            s.AppendLine(StringResolver.LookupString(1204587739) + cToggleSingle.ToString());
            s.AppendLine(StringResolver.LookupString(1204587564) + cShutter.ToString());
            s.AppendLine(StringResolver.LookupString(1204587580) + countdownResume.ToString());
            s.AppendLine(StringResolver.LookupString(1204587532) + effectPhotos.ToString());
            s.AppendLine(StringResolver.LookupString(1204587546) + effectVideos.ToString());
            s.AppendLine(StringResolver.LookupString(1204587629) + effectDefault.ToString());
            s.AppendLine(StringResolver.LookupString(1204587646) + cFiles.ToString());
            s.AppendLine(StringResolver.LookupString(1204587599) + flipCam.ToString());
            s.AppendLine(StringResolver.LookupString(1204587615) + ThemeManager.IsDarkTheme.ToString());
            s.AppendLine(StringResolver.LookupString(1204585390) + flipSaved.ToString());
            s.AppendLine(StringResolver.LookupString(1204585403) + pCountMax.ToString());
            s.AppendLine(StringResolver.LookupString(1204585353) + vCountMax.ToString());
            s.AppendLine(StringResolver.LookupString(1204585370) + nFontFile);
            s.AppendLine(StringResolver.LookupString(1204585453) + videoLocation);
            s.AppendLine(StringResolver.LookupString(1204585413) + smsPart);
            s.AppendLine(StringResolver.LookupString(1204585437) + prefBackground);
            s.AppendLine(StringResolver.LookupString(1204585267) + GetOutputFolder());
            s.AppendLine(StringResolver.LookupString(1204574152) + mmPort.ToString());
            s.AppendLine(StringResolver.LookupString(1204585222) + softTouchKey.ToString());
            s.AppendLine(StringResolver.LookupString(1204585240) + softTapKey.ToString());
            s.AppendLine(StringResolver.LookupString(1204585321) + printerLandOrientation.ToString());
            s.AppendLine(StringResolver.LookupString(1204585341) + orientationAttempts.ToString());
            s.AppendLine(StringResolver.LookupString(1204585299) + countdownOn.ToString());
            s.AppendLine(StringResolver.LookupString(1204585129) + PrinterName);
            s.AppendLine(StringResolver.LookupString(1204585148) + ieFile);
            s.AppendLine(StringResolver.LookupString(1204585107) + useSettingsFile.ToString());
            s.AppendLine(StringResolver.LookupString(1204585192) + SettingsFolder);
            s.AppendLine(StringResolver.LookupString(1204585153) + aSubscribeAddress);
            s.AppendLine(StringResolver.LookupString(1204585176) + softTouchCamera.ToString());
            s.AppendLine(StringResolver.LookupString(1204585003) + softTapCamera.ToString());
            s.AppendLine(StringResolver.LookupString(1204585021) + devicePause.ToString());
            s.AppendLine(StringResolver.LookupString(1204584983) + repTouchCamera.ToString());
            s.AppendLine(StringResolver.LookupString(1204585070) + repTouchPlay.ToString());
            s.AppendLine(StringResolver.LookupString(1204585027) + cOverlay.ToString());
            int i;
            for (i = 0; i < strformat.Count; i++)
            {
                s.AppendLine(StringResolver.LookupString(1204573964) + strformat[i]);
            }
            s.AppendLine(StringResolver.LookupString(1204585046) + cPrintWarn.ToString());
            s.AppendLine(StringResolver.LookupString(1204584878) + greenscreen.ToString());
            s.AppendLine(StringResolver.LookupString(1204584837) + nTextColor.ToString());
            s.AppendLine(StringResolver.LookupString(1204584860) + nOutlineColor.ToString());
            s.AppendLine(StringResolver.LookupString(1204584942) + nFont);
            s.AppendLine(StringResolver.LookupString(1204584896) + nColorMode.ToString());
            s.AppendLine(StringResolver.LookupString(1204584917) + nOutline.ToString());
            s.AppendLine(StringResolver.LookupString(1204584746) + nUsePicture.ToString());
            s.AppendLine(StringResolver.LookupString(1204584767) + nUsePasscode.ToString());
            s.AppendLine(StringResolver.LookupString(1204584722) + pkUnlock.ToString());
            s.AppendLine(StringResolver.LookupString(1204584801) + useLoadScreen.ToString());
            s.AppendLine(StringResolver.LookupString(1204584818) + lPicture);
            s.AppendLine(StringResolver.LookupString(1204584769) + lStretch.ToString());
            s.AppendLine(StringResolver.LookupString(1204584785) + lColor);
            s.AppendLine(StringResolver.LookupString(1204584608) + loadScreenSpeed.ToString());
            s.AppendLine(StringResolver.LookupString(1204584624) + saveVideoLocal.ToString());
            s.AppendLine(StringResolver.LookupString(1204584582) + bitRateOverlay.ToString());
            s.AppendLine(StringResolver.LookupString(1204584601) + overlayWidth.ToString());
            s.AppendLine(StringResolver.LookupString(1204584686) + overlayHeight.ToString());
            s.AppendLine(StringResolver.LookupString(1204584641) + organisePhotos.ToString());
            for (i = 0; i < 9; i++)
            {
                s.AppendLine(StringResolver.LookupString(1204584661) + plABNumber[i].ToString());
            }
            s.AppendLine(StringResolver.LookupString(1204584482) + aSubscribeMessage);
            s.AppendLine(StringResolver.LookupString(1204584503) + printAndSave.ToString());
            s.AppendLine(StringResolver.LookupString(1204584456) + PrintQuality.ToString());
            s.AppendLine(StringResolver.LookupString(1204584474) + brushColor);
            s.AppendLine(StringResolver.LookupString(1204584560) + allowBrush.ToString());
            s.AppendLine(StringResolver.LookupString(1204584574) + resXLevel1.ToString());
            s.AppendLine(StringResolver.LookupString(1204584524) + resXLevel2.ToString());
            s.AppendLine(StringResolver.LookupString(1204584538) + resXLevel3.ToString());
            s.AppendLine(StringResolver.LookupString(1204586406) + resXLevel4.ToString());
            s.AppendLine(StringResolver.LookupString(1204586420) + resXLevel5.ToString());
            s.AppendLine(StringResolver.LookupString(1204586369) + resYLevel1.ToString());

            s.AppendLine(StringResolver.LookupString(1204586392) + tripleReverse.ToString());
            s.AppendLine(StringResolver.LookupString(1204586478) + autoRetake.ToString());
            s.AppendLine(StringResolver.LookupString(1204586436) + loadMovie.ToString());
            s.AppendLine(StringResolver.LookupString(1204586459) + miscLive);
            s.AppendLine(StringResolver.LookupString(1204586285) + cOperator.ToString());
            s.AppendLine(StringResolver.LookupString(1204586299) + System.Math.Round(pinPosition.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586256) + System.Math.Round(pinPosition.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586341) + System.Math.Round(load1X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586356) + System.Math.Round(load1Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586307) + load2R.ToString());
            s.AppendLine(StringResolver.LookupString(1204586319) + System.Math.Round(mbKeypadPosition.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586149) + System.Math.Round(mbKeypadPosition.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586171) + System.Math.Round(loadScreenPosition.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586129) + System.Math.Round(loadScreenPosition.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586215) + System.Math.Round(pNumb.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586232) + System.Math.Round(pNumb.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586185) + System.Math.Round(vNumb.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586200) + System.Math.Round(vNumb.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586023) + System.Math.Round(pBar.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586047) + System.Math.Round(pBar.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586007) + System.Math.Round(vBar.X).ToString());
            s.AppendLine(StringResolver.LookupString(1204586086) + System.Math.Round(vBar.Y).ToString());
            s.AppendLine(StringResolver.LookupString(1204586101) + nudge.ToString());
            s.AppendLine(StringResolver.LookupString(1204586056) + nudgeDelay.ToString());
            s.AppendLine(StringResolver.LookupString(1204586075) + chiliInstallPath);
            s.AppendLine(StringResolver.LookupString(1204585913) + path1);
            s.AppendLine(StringResolver.LookupString(1204585874) + path2);
            s.AppendLine(StringResolver.LookupString(1204585969) + path3);
            s.AppendLine(StringResolver.LookupString(1204585928) + path4);
            s.AppendLine(StringResolver.LookupString(1204585761) + CommonDocuments);
            s.AppendLine(StringResolver.LookupString(1204585791) + ddslrpath);
            s.AppendLine(StringResolver.LookupString(1204585747) + camDLL.ToString());
            s.AppendLine(StringResolver.LookupString(1204585824) + cSingle.ToString());
            s.AppendLine(StringResolver.LookupString(1204585841) + a7camera.ToString());
            s.AppendLine(StringResolver.LookupString(1204585796) + h4npcamera.ToString());
            s.AppendLine(StringResolver.LookupString(1204585818) + false.ToString());
            s.AppendLine(StringResolver.LookupString(1204585640) + multiPath);
            s.AppendLine(StringResolver.LookupString(1204585656) + useMultiCamera.ToString());
            for (int r = 0; r < 4; r++)
            {
                s.AppendLine(StringResolver.LookupString(1204585608) + r.ToString() + StringResolver.LookupString(1204585619) + KeyTolerances[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585627) + r.ToString() + StringResolver.LookupString(1204585619) + KeyShadowOffsets[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585702) + r.ToString() + StringResolver.LookupString(1204585619) + KeyShadowStrengths[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585713) + r.ToString() + StringResolver.LookupString(1204585619) + KeyShadowBlurs[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585724) + r.ToString() + StringResolver.LookupString(1204585619) + KeyDimPercents[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585671) + r.ToString() + StringResolver.LookupString(1204585619) + KeyMergeGaps[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585682) + r.ToString() + StringResolver.LookupString(1204585619) + KeyBorderWidths[r].ToString());
                s.AppendLine(StringResolver.LookupString(1204585693) + r.ToString() + StringResolver.LookupString(1204585619) + KeyFastPaths[r].ToString());
            }
            s.AppendLine(StringResolver.LookupString(1204585512) + multiIP);
            s.AppendLine(StringResolver.LookupString(1204585472) + camUsesPort.ToString());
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
            s.AppendLine(StringResolver.LookupString(1204591439) + EncodeText(ReportMailer.PrimaryRecipients));
            s.AppendLine(StringResolver.LookupString(1204591268) + ReportMailer.RetryCount.ToString());
            s.AppendLine(StringResolver.LookupString(1204591232) + ReportMailer.FallbackIndex.ToString());
            s.AppendLine(StringResolver.LookupString(1204591258) + ReportMailer.IncludeAttachment.ToString());
            s.AppendLine(StringResolver.LookupString(1204591348) + ReportMailer.IsSending.ToString());
            s.AppendLine(StringResolver.LookupString(1204591311) + resendEmail.ToString());
            s.AppendLine(StringResolver.LookupString(1204591146) + sendEmail.ToString());
            s.AppendLine(StringResolver.LookupString(1204591108) + eventualSend.ToString());
            s.AppendLine(StringResolver.LookupString(1204591133) + sendOnAbort.ToString());
            s.AppendLine(StringResolver.LookupString(1204591221) + compressVidQ.ToString());
            s.AppendLine(StringResolver.LookupString(1204591182) + localSignCount.ToString());
            s.AppendLine(StringResolver.LookupString(1204591013) + signCount.ToString());
            s.AppendLine(StringResolver.LookupString(1204591034) + scanSigns.ToString());
            s.AppendLine(StringResolver.LookupString(1204590990) + sendSMS.ToString());
            s.AppendLine(StringResolver.LookupString(1204591072) + smsPressed.ToString());
            s.AppendLine(StringResolver.LookupString(1204591087) + sOperator.ToString());
            s.AppendLine(StringResolver.LookupString(1204591040) + smsESP.ToString());
            s.AppendLine(StringResolver.LookupString(1204591059) + smsType.ToString());
            s.AppendLine(StringResolver.LookupString(1204590887) + smsResend.ToString());
            s.AppendLine(StringResolver.LookupString(1204590908) + AttemptToSMSDefault.ToString());
            s.AppendLine(StringResolver.LookupString(1204590868) + smsServer.ToString());
            s.AppendLine(StringResolver.LookupString(1204590954) + CloseToSMS.ToString());
            s.AppendLine(StringResolver.LookupString(1204590914) + compressVidQSMS.ToString());
            s.AppendLine(StringResolver.LookupString(1204591087) + sOperator.ToString());
            s.AppendLine(StringResolver.LookupString(1204590931) + Retake.ToString());
            s.AppendLine(StringResolver.LookupString(1204590754) + repeatRetake.ToString());
            s.AppendLine(StringResolver.LookupString(1204590769) + ShowDelete.ToString());
            s.AppendLine(StringResolver.LookupString(1204590721) + ShowPrinter.ToString());
            s.AppendLine(StringResolver.LookupString(1204590736) + ConvertResize.ToString());
            s.AppendLine(StringResolver.LookupString(1204590820) + ConvertWidth.ToString());
            s.AppendLine(StringResolver.LookupString(1204590845) + ConvertHeight.ToString());
            s.AppendLine(StringResolver.LookupString(1204590807) + ConvertOption1.ToString());
            s.AppendLine(StringResolver.LookupString(1204590644) + ConvertOption2.ToString());
            s.AppendLine(StringResolver.LookupString(1204590594) + RetakesAllowed.ToString());
            s.AppendLine(StringResolver.LookupString(1204590614) + ShowPrint.ToString());
            s.AppendLine(StringResolver.LookupString(1204590699) + PrintScale.ToString());
            s.AppendLine(StringResolver.LookupString(1204590659) + gifLengthToUse.ToString());
            s.AppendLine(StringResolver.LookupString(1204590675) + PrintJob.printerNames[0]);
            s.AppendLine(StringResolver.LookupString(1204592546) + PrintJob.printerNames[1]);
            s.AppendLine(StringResolver.LookupString(1204592562) + PrintJob.printerNames[2]);
            s.AppendLine(StringResolver.LookupString(1204592514) + PrintJob.printerNames[3]);
            s.AppendLine(StringResolver.LookupString(1204592530) + useSlideshow.ToString());
            s.AppendLine(StringResolver.LookupString(1204592619) + ImageProcessingDelay.ToString());
            s.AppendLine(StringResolver.LookupString(1204592639) + PrintJob.marginOffsetX.ToString());
            s.AppendLine(StringResolver.LookupString(1204592602) + PrintJob.marginOffsetY.ToString());
            s.AppendLine(StringResolver.LookupString(1204592437) + countdownCount.ToString());
            s.AppendLine(StringResolver.LookupString(1204592401) + Editor.OptionsDialog.Rows.ToString());
            s.AppendLine(StringResolver.LookupString(1204592488) + Editor.OptionsDialog.Columns.ToString());
            s.AppendLine(StringResolver.LookupString(1204592511) + Editor.OptionsDialog.Spacing.ToString());
            s.AppendLine(StringResolver.LookupString(1204592469) + Editor.OptionsDialog.Margin.ToString());
            s.AppendLine(StringResolver.LookupString(1204592302) + Editor.OptionsDialog.ColumnMajor.ToString());
            s.AppendLine(StringResolver.LookupString(1204592265) + Editor.OptionsDialog.Mode.ToString());
            s.AppendLine(StringResolver.LookupString(1204592358) + Editor.OptionsDialog.Layout.ToString());
            s.AppendLine(StringResolver.LookupString(1204592322) + PrintJob.rotatePrinters.ToString());
            s.AppendLine(StringResolver.LookupString(1204592341) + PrintJob.rotationMode.ToString());
            s.AppendLine(StringResolver.LookupString(1204592168) + stampImage.ToString());
            s.AppendLine(StringResolver.LookupString(1204592185) + StampPath);
            s.AppendLine(StringResolver.LookupString(1204592139) + countdownBetween.ToString());
            s.AppendLine(StringResolver.LookupString(1204592157) + countdownEnd.ToString());
            s.AppendLine(StringResolver.LookupString(1204592240) + countdownMovie.ToString());
            s.AppendLine(StringResolver.LookupString(1204592199) + ShowQuit.ToString());
            s.AppendLine(StringResolver.LookupString(1204592222) + PicturesToPrint.ToString());
            s.AppendLine(StringResolver.LookupString(1204592051) + pSuccess);
            s.AppendLine(StringResolver.LookupString(1204592003) + prefCrop.ToString());
            s.AppendLine(StringResolver.LookupString(1204592021) + ConvertMode.ToString());
            s.AppendLine(StringResolver.LookupString(1204592107) + extraCamExternal.ToString());
            s.AppendLine(StringResolver.LookupString(1204592126) + cameraFPS.ToString());
            s.AppendLine(StringResolver.LookupString(1204592079) + cameraZoom.ToString());
            s.AppendLine(StringResolver.LookupString(1204591904) + overrideZoom.ToString());
            s.AppendLine(StringResolver.LookupString(1204591924) + fromZero.ToString());
            s.AppendLine(StringResolver.LookupString(1204591881) + brightness);
            s.AppendLine(StringResolver.LookupString(1204591898) + colour1.ToString());
            s.AppendLine(StringResolver.LookupString(1204591983) + ProcessGuard.IsRunning.ToString());
            s.AppendLine(StringResolver.LookupString(1204591938) + ProcessGuard.RunAsAdmin.ToString());
            s.AppendLine(StringResolver.LookupString(1204591966) + internetInstallRan.ToString());
            s.AppendLine(StringResolver.LookupString(1204591793) + cameraBrightness.ToString());
            s.AppendLine(StringResolver.LookupString(1204591753) + cameraContrast.ToString());
            s.AppendLine(StringResolver.LookupString(1204591772) + cameraNeutral.ToString());
            s.AppendLine(StringResolver.LookupString(1204591853) + useLegacyCamera.ToString());
            s.AppendLine(StringResolver.LookupString(1204591868) + useLive.ToString());
            s.AppendLine(StringResolver.LookupString(1204591820) + useLiveNatural.ToString());
            s.AppendLine(StringResolver.LookupString(1204591838) + overallGamma.ToString());
            s.AppendLine(StringResolver.LookupString(1204591666) + gammaLevel.ToString());
            s.AppendLine(StringResolver.LookupString(1204591619) + gammaLiveview.ToString());
            s.AppendLine(StringResolver.LookupString(1204591713) + greyScale.ToString());
            s.AppendLine(StringResolver.LookupString(1204591743) + controlWidth.ToString());
            s.AppendLine(StringResolver.LookupString(1204591708) + controlHeight.ToString());
            s.AppendLine(StringResolver.LookupString(1204589485) + altFlip.ToString());
            s.AppendLine(StringResolver.LookupString(1204589501) + AutoStart.ToString());
            s.AppendLine(StringResolver.LookupString(1204589456) + oldDB.ToString());
            s.AppendLine(StringResolver.LookupString(1204589542) + lvFPS.ToString());
            s.AppendLine(StringResolver.LookupString(1204589559) + kioskMode.ToString());
            for (int r = 0; r < 5; r++)
            {
                s.Append(DisplayTarget.All[r].BuildReport());
                if (r < (5 - 1))
                {
                    s.Append(DisplayTarget.Primaries[r].grabber.DescribeSettings());
                }
            }
            s.AppendLine(StringResolver.LookupString(1204589520) + WebcamPreview.SelectedName);
            s.AppendLine(StringResolver.LookupString(1204589534) + cameraCount.ToString());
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
            s.AppendLine(StringResolver.LookupString(1204589158) + printAttemptStock.ToString());
            s.AppendLine(StringResolver.LookupString(1204589173) + paperRepeat.ToString());
            s.AppendLine(StringResolver.LookupString(1204589127) + labelCameraButtons.ToString());
            s.AppendLine(StringResolver.LookupString(1204588960) + restoreDefaultVolume.ToString());
            s.AppendLine(StringResolver.LookupString(1204588985) + unifyMirrors.ToString());
            s.AppendLine(StringResolver.LookupString(1204588947) + acvBackground.ToString());
            s.AppendLine(StringResolver.LookupString(1204589033) + LogEvents.ToString());
            s.AppendLine(StringResolver.LookupString(1204589051) + ImageAnimator.ReuseSourceFrames.ToString());
            s.AppendLine(StringResolver.LookupString(1204589002) + ImageAnimator.UseQuantize.ToString());
            s.AppendLine(StringResolver.LookupString(1204589017) + ImageAnimator.RunInThread.ToString());
            s.AppendLine(StringResolver.LookupString(1204588841) + ImageAnimator.QualityPercent.ToString());
            s.AppendLine(StringResolver.LookupString(1204588854) + ImageAnimator.FrameDelaySeconds.ToString());
            s.AppendLine(StringResolver.LookupString(1204588803) + isPortrait.ToString());
            s.AppendLine(StringResolver.LookupString(1204588818) + confidenceThreshold.ToString());
            foreach (string record in RecordList.Records)
            {
                s.AppendLine(StringResolver.LookupString(1204588897) + record);
            }
            foreach (OptionRecord option in optionRecords)
            {
                s.AppendLine(StringResolver.LookupString(1204588909) + option.Code.ToString() + StringResolver.LookupString(1204583433) + EncodeText(option.Value));
            }
            for (int c = 0; c < KeyKinds.Count; c++)
            {
                s.AppendLine(StringResolver.LookupString(1204588926) + ((int)KeyKinds[c]).ToString() + FieldSeparator + KeyNames[c]);
            }
            System.IO.File.WriteAllText(preferencesFile, s.ToString(), System.Text.Encoding.Unicode);
            System.IO.File.WriteAllText(DataFolder + summaryFileName, summaryText, System.Text.Encoding.Unicode);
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
                if (System.IO.File.Exists(SettingsFolder + StringResolver.LookupString(1204588879)))
                {
                    using (StreamReader sr = System.IO.File.OpenText(SettingsFolder + StringResolver.LookupString(1204588879)))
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
        captionImagePaths[target.Index] = DataFolder + StringResolver.LookupString(1204588732) + target.Index.ToString() + StringResolver.LookupString(1204580699);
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
        ScaleImageFile(resourceFolder + StringResolver.LookupString(1204588681) + appendRect,
            captionImagePaths[target.Index], (int)left, (int)top, ImageFormat.Png, false, 100, false);
        ImageLoader.Invalidate(captionImagePaths[target.Index]);
        spl = target.Detail.Split('x');
        target.SecondaryMaxWidth = System.Convert.ToInt32(spl[0]);
        target.SecondaryMaxHeight = System.Convert.ToInt32(spl[1]);
        detailImagePaths[target.Index] = DataFolder + StringResolver.LookupString(1204588694) + target.Index.ToString() + StringResolver.LookupString(1204580699);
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
        ScaleImageFile(resourceFolder + StringResolver.LookupString(1204588681) + appendRect,
            detailImagePaths[target.Index], (int)left, (int)top, ImageFormat.Jpeg, false, 100, false);
        sizesMatch[target.Index] = target.GetWidth(false, true) == target.GetSecondaryWidth(false, true) &&
            target.GetHeight(false, true) == target.GetSecondaryHeight(false, true);
        PrimaryBackgrounds[target.Index] = DataFolder + StringResolver.LookupString(1204582853) + target.Index.ToString() +
            target.GetWidth(false, true).ToString() + target.GetHeight(false, true).ToString() + StringResolver.LookupString(1204582863);
        SecondaryBackgrounds[target.Index] = DataFolder + StringResolver.LookupString(1204582874) + target.Index.ToString() +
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

        // Background job for a new output file (Label): kind Start (1 photo, 2 photo for the shared folder, 3 page, 4 video,
        // 5 message, 6 log, 8 animation), shot End. The file goes to the shared folder (kind 2) or to the upload queue.
        public void Run()
        {
            try
            {
                for (int i = 0; i < 50 && !System.IO.File.Exists(Label); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                if (!System.IO.File.Exists(Label))
                {
                    return;
                }
                WaitUntilFileReadable(Label);
                if (Start == 2)
                {
                    if (SharedFolder != null && SharedFolder != string.Empty)
                    {
                        CopyFile(Label, EnsureTrailingSlash(SharedFolder) + Path.GetFileName(Label), true);
                    }
                    return;
                }
                if (!UploadEnabled || UploadQueue.localRoot == null || UploadQueue.localRoot == string.Empty)
                {
                    return;
                }
                string queued = EnsureTrailingSlash(UploadQueue.localRoot) + Path.GetFileName(Label);
                if (!CopyFile(Label, queued, true))
                {
                    return;
                }
                if (UploadQueue.deferUploads || UploadQueue.remoteRoot == null || UploadQueue.remoteRoot == string.Empty)
                {
                    return;
                }
                UploadQueue.Upload(queued);
            }
            catch (Exception ex)
            {
                WriteLog(2, 1, ex.Message + " " + Label);
            }
        }
    }
}
