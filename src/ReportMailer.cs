using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Mail;

public static class ReportMailer
{
    public static bool IncludeAttachment;
    public static bool IsSending;
    public static bool IsPersonalMode;

    public static string NoConnectionMessage = StringResolver.LookupString(1204583570);
    public static bool LastSendFailed = false;
    public static string ReportTitle = ThemeManager.GetLocalizedString(600);
    public static string ReportFooter = ThemeManager.GetLocalizedString(601);
    public static string SenderAddress = StringResolver.LookupString(1204583652);
    public static string SenderDisplayName = StringResolver.LookupString(1204583679);
    public static string ExtraRecipients = string.Empty;
    public static string SmtpHost = StringResolver.LookupString(1204583631);
    public static int SmtpPort = 587;
    public static bool UseSsl = true;
    public static string SmtpPassword = string.Empty;
    public static string DefaultRecipient = string.Empty;
    public static string ReserveText = string.Empty;
    public static bool IncludeDefaultRecipient = true;
    public static int TimeoutMinutes = 30;

    public static bool AutoSendEnabled = false;
    public static string PrimaryRecipients = string.Empty;
    public static int RetryCount = 0;
    public static int FallbackIndex = 15;
    private static int lastLogNumber = -99;

    public static int NextLogNumber()
    {
        var sPaths = BoothScreens.GetFilePaths(BoothScreens.GetOutputFolder(), StringResolver.LookupString(1204583460), SearchOption.TopDirectoryOnly, 0);
        int iLastDigit = -1;
        for (int i = 0; i < sPaths.Length; i++)
        {
            int pos1 = sPaths[i].ToLower().IndexOf(StringResolver.LookupString(1204583477));
            int pos2 = sPaths[i].ToLower().IndexOf(StringResolver.LookupString(1204576661));
            try
            {
                int x = Convert.ToInt32(sPaths[i].Substring(pos1 + 5, pos2 - pos1 - 5));
                if (x > iLastDigit)
                {
                    iLastDigit = x;
                }
            }
            catch
            {
            }
        }
        lastLogNumber = iLastDigit + 1;
        return lastLogNumber;
    }

    static void OnDoWork(object sender, DoWorkEventArgs e)
    {
        var arguments = (e.Argument as string).Split(',');
        if (arguments[0] == StringResolver.LookupString(1204565416))
        {
            if (AutoSendEnabled)
            {
                SendReport();
            }
            return;
        }
        if (!IncludeDefaultRecipient && ExtraRecipients == string.Empty)
        {
            return;
        }
        if (arguments[0] == StringResolver.LookupString(1204583425))
        {
            SendReportMail(true, true);
            return;
        }
        SendFiles(arguments[0], arguments[1], false, true, true);
    }

    public static void QueueSend(string s, string f, bool useAlternate)
    {
        IsPersonalMode = useAlternate;
        if (s == StringResolver.LookupString(1204565416))
        {
            if (!AutoSendEnabled)
            {
                return;
            }
            if (!BoothScreens.HasInternetConnection(false))
            {
                return;
            }
        }
        BackgroundWorker bw = new BackgroundWorker();
        bw.DoWork += new DoWorkEventHandler(OnDoWork);
        bw.RunWorkerAsync(s + StringResolver.LookupString(1204583433) + f);
    }

    public static string SendReport()
    {
        string eopRet = string.Empty;
        if (!BoothScreens.IsValidEmail(SenderAddress))
        {
            eopRet = ThemeManager.GetLocalizedString(604) + StringResolver.LookupString(1204564566) + SenderAddress;
            BoothScreens.WriteLog(2, 0, eopRet);
            return eopRet;
        }

        try
        {
            MailMessage mail = new MailMessage();
            mail.From = new MailAddress(SenderAddress, SenderDisplayName);
            string[] emailsp = System.Text.RegularExpressions.Regex.Split(PrimaryRecipients, StringResolver.LookupString(1204583441));
            for (int i = 0; i < emailsp.Length; i++)
            {
                if (!BoothScreens.IsValidEmail(emailsp[i]))
                {
                    eopRet = ThemeManager.GetLocalizedString(604) + StringResolver.LookupString(1204564566) + emailsp[i];
                    BoothScreens.WriteLog(2, 0, eopRet);
                    return eopRet;
                }
                mail.To.Add(new MailAddress(emailsp[i], string.Empty));
            }
            mail.Subject = BoothScreens.GetText(140);
            mail.IsBodyHtml = true;
            string mailbody = StringResolver.LookupString(1204583454);
            mailbody += BoothScreens.ExpandTokens(BoothScreens.GetText(141), MediaKind.Nothing).Replace(StringResolver.LookupString(1204576752), StringResolver.LookupString(1204581259));
            mailbody += StringResolver.LookupString(1204581271);
            mail.Body = mailbody;

            SmtpClient smtp = new SmtpClient(SmtpHost);
            smtp.Port = SmtpPort;
            smtp.Timeout = TimeoutMinutes * 60000;
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = new NetworkCredential(SenderAddress, SmtpPassword);
            smtp.EnableSsl = UseSsl;

            if (IncludeAttachment && File.Exists(BoothScreens.ReportAttachmentPath))
            {
                using (Attachment attachment = new Attachment(BoothScreens.ReportAttachmentPath))
                {
                    mail.Attachments.Add(attachment);
                    smtp.Send(mail);
                }
            }
            else
            {
                smtp.Send(mail);
            }
        }
        catch (SmtpException ex)
        {
            eopRet = ex.Message + StringResolver.LookupString(1204581374) + ex.StatusCode.ToString();
            BoothScreens.WriteLog(2, 0, eopRet);
        }
        return eopRet;
    }

    static bool CheckConnection() {
        if (!BoothScreens.HasInternetConnection(false))
        {
            BoothScreens.WriteLog(2, 1, NoConnectionMessage);
            return false;
        }
        return true;
    }

    public static string SendReportMail(bool tryAgain, bool isTest)
    {
        int eopM = NextLogNumber();
        LastSendFailed = false;
        string eopRet = string.Empty;
        string mailbody = StringResolver.LookupString(1204583454);
        string ua = BoothScreens.FirstName;
        string ub = BoothScreens.LastName;
        string uc = BoothScreens.MailAddress;
        if (IsPersonalMode)
        {
            uc = BoothScreens.PhoneNumber;
        }

        if (isTest)
        {
            WriteLogFile(eopM, StringResolver.LookupString(1204583425), false, BoothScreens.LastPhotoPath,
                ua, ub, uc);
        }
        if (!CheckConnection())
        {
            return NoConnectionMessage;
        }

        if (BoothWindowAvailable && !resending)
        {
            CountMessageSent();
        }

        try
        {
            MailMessage mail = new MailMessage();
            mail.From = new MailAddress(SenderAddress, SenderDisplayName);
            if (IsPersonalMode)
            {
                mail.To.Add(new MailAddress(uc, string.Empty));
                mail.Subject = BoothScreens.GetText(138);
                mailbody = BoothScreens.ExpandTokens(BoothScreens.GetText(187), MediaKind.Nothing) + StringResolver.LookupString(1204576752);
                if (BoothScreens.FirstName != string.Empty)
                {
                    mailbody += ua;
                }
                if (BoothScreens.LastName != string.Empty)
                {
                    mailbody = mailbody + StringResolver.LookupString(1204564566) + ub;
                }
                mail.Attachments.Add(new Attachment(BoothScreens.LastPhotoPath));
            }
            else
            {
                if (IncludeDefaultRecipient && uc != string.Empty)
                {
                    mail.To.Add(new MailAddress(uc, string.Empty));
                }
                string[] emailaddsp = System.Text.RegularExpressions.Regex.Split(ExtraRecipients, StringResolver.LookupString(1204583441));
                for (int i = 0; i < emailaddsp.Length; i++)
                {
                    if (emailaddsp[i] != string.Empty)
                    {
                        mail.To.Add(new MailAddress(emailaddsp[i], string.Empty));
                    }
                }
                mail.Subject = BoothScreens.GetText(186);
                mail.IsBodyHtml = true;
                mailbody += BoothScreens.ExpandTokens(BoothScreens.GetText(139), MediaKind.Nothing).Replace(StringResolver.LookupString(1204576752), StringResolver.LookupString(1204581259));
                mailbody += StringResolver.LookupString(1204581325);
                LinkedResource img = new LinkedResource(BoothScreens.LastPhotoPath);
                img.ContentType.MediaType = StringResolver.LookupString(1204581342);
                img.ContentStream.Position = 0;
                img.ContentId = Guid.NewGuid().ToString();
                mailbody += string.Format(StringResolver.LookupString(1204581167), img.ContentId) + StringResolver.LookupString(1204581325);

                if (BoothScreens.FirstName != string.Empty)
                {
                    mailbody = mailbody + StringResolver.LookupString(1204581325) + WebUtility.HtmlEncode(ua);
                }
                if (BoothScreens.LastName != string.Empty)
                {
                    mailbody = mailbody + StringResolver.LookupString(1204564566) + WebUtility.HtmlEncode(ub);
                }
                mailbody += StringResolver.LookupString(1204581271);
                AlternateView htmlView = AlternateView.CreateAlternateViewFromString(mailbody, null, StringResolver.LookupString(1204581131));
                img.ContentStream.Position = 0;
                htmlView.LinkedResources.Add(img);
                mail.AlternateViews.Add(htmlView);
            }
            mail.Body = mailbody;
            SmtpClient smtp = new SmtpClient(SmtpHost);
            smtp.Port = SmtpPort;
            smtp.Timeout = TimeoutMinutes * 60000;
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = new NetworkCredential(SenderAddress, SmtpPassword);
            smtp.EnableSsl = UseSsl;
            smtp.Send(mail);
            mail.Dispose();
        }
        catch (SmtpException ex)
        {
            eopRet = ex.Message + StringResolver.LookupString(1204581374) + ex.StatusCode.ToString();
            if (tryAgain)
            {
                WriteLogFile(eopM, StringResolver.LookupString(1204583425), true, BoothScreens.LastPhotoPath, ua, ub, uc);
            }
            AppendFailureLog(ua + BoothScreens.FieldSeparator + ub + BoothScreens.FieldSeparator + uc + BoothScreens.FieldSeparator + eopRet);
            BoothScreens.WriteLog(2, 0, eopRet);
            LastSendFailed = true;
        }

            return eopRet;
    }

    public static string SendFiles(string oE, string cv, bool toDefault, bool tryAgain, bool log)
    {
        int eopM = NextLogNumber();
        LastSendFailed = false;
        List<LinkedResource> ao = new List<LinkedResource>();
        string[] lO = File.ReadAllLines(cv);
        string lQ = string.Empty;
        string mailbody = StringResolver.LookupString(1204583454);
        string ua = BoothScreens.FirstName;
        string ub = BoothScreens.LastName;
        string uc = BoothScreens.MailAddress;
        if (IsPersonalMode)
        {
            uc = BoothScreens.PhoneNumber;
        }

        if (log)
        {
            WriteLogFile(eopM, oE, false, cv, ua, ub, uc);
        }
        if (!CheckConnection())
        {
            return NoConnectionMessage;
        }
        if (BoothWindowAvailable && !resending)
        {
            CountFilesSent(oE);
        }

        try
        {
            MailMessage mail = new MailMessage();
            mail.From = new MailAddress(SenderAddress, SenderDisplayName);

            if (toDefault)
            {
                if (DefaultRecipient != string.Empty)
                {
                    mail.To.Add(new MailAddress(DefaultRecipient, string.Empty));
                }
            }
            else if (IsPersonalMode)
            {
                mail.To.Add(new MailAddress(uc, string.Empty));
            }
            else
            {
                if (IncludeDefaultRecipient && uc != string.Empty)
                {
                    mail.To.Add(new MailAddress(uc, string.Empty));
                }
                string[] ev = System.Text.RegularExpressions.Regex.Split(ExtraRecipients, StringResolver.LookupString(1204583441));
                for (int i = 0; i < ev.Length; i++)
                {
                    if (ev[i] != string.Empty)
                    {
                        mail.To.Add(new MailAddress(ev[i], string.Empty));
                    }
                }
            }

            if (IsPersonalMode)
            {
                mail.Subject = BoothScreens.GetText(138);
                mail.Body = BoothScreens.ExpandTokens(BoothScreens.GetText(187), MediaKind.Nothing);
            }
            else
            {
                mail.IsBodyHtml = true;
                mail.Subject = BoothScreens.GetText(186);
                mailbody += BoothScreens.ExpandTokens(BoothScreens.GetText(139), MediaKind.Nothing).Replace(StringResolver.LookupString(1204576752), StringResolver.LookupString(1204581259));
                mailbody += StringResolver.LookupString(1204581325);
            }

            if (oE == StringResolver.LookupString(1204581147))
            {
                for (int i = 0; i < lO.Length; i++)
                {
                    if (File.Exists(lO[i]))
                    {
                        if (IsPersonalMode)
                        {
                            string iA = lO[i];
                            if (oE == StringResolver.LookupString(1204581147))
                            {
                                iA = BoothScreens.SaveSnapshot(iA, BoothScreens.PhoneImageOption);
                            }
                            mail.Attachments.Add(new Attachment(iA));
                        }
                        else
                        {
                            LinkedResource aI = null;
                            if (lO[i].Contains(StringResolver.LookupString(1204581219)))
                            {
                                aI = new LinkedResource(lO[i]);
                                aI.ContentType.MediaType = StringResolver.LookupString(1204581230);
                            }
                            else
                            {
                                aI = new LinkedResource(BoothScreens.SaveSnapshot(lO[i], BoothScreens.MailImageOption));
                                if (BoothScreens.UseJpegMime)
                                {
                                    aI.ContentType.MediaType = StringResolver.LookupString(1204581342);
                                }
                            }
                            aI.ContentStream.Position = 0;
                            ao.Add(aI);
                            aI.ContentId = Guid.NewGuid().ToString();
                            mailbody += string.Format(StringResolver.LookupString(1204581167), aI.ContentId) + StringResolver.LookupString(1204581325);
                        }
                    }
                    else
                    {
                        BoothScreens.WriteLog(2, 0, ThemeManager.GetLocalizedString(57) + StringResolver.LookupString(1204576752) + lO[i]);
                    }
                }
            }

            if (!IsPersonalMode)
            {
                mailbody += StringResolver.LookupString(1204581271);
                mail.Body = mailbody;
                AlternateView htmlView = AlternateView.CreateAlternateViewFromString(mailbody, null, StringResolver.LookupString(1204581131));
                if (oE == StringResolver.LookupString(1204581147))
                {
                    for (int i = 0; i < ao.Count; i++)
                    {
                        ao[i].ContentStream.Position = 0;
                        htmlView.LinkedResources.Add(ao[i]);
                    }
                }
                mail.AlternateViews.Add(htmlView);
            }

            SmtpClient smtp = new SmtpClient(SmtpHost);
            smtp.Port = SmtpPort;
            smtp.Timeout = TimeoutMinutes * 60000;
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = new NetworkCredential(SenderAddress, SmtpPassword);
            smtp.EnableSsl = UseSsl;

            if (oE == StringResolver.LookupString(1204581246))
            {
                string iB = lO[0];

                if ((IsPersonalMode && BoothScreens.ResizeVideoForPhone) ||
                    (IsPersonalMode == false && BoothScreens.ResizeVideoForMail))
                {
                    bool iD = true;
                    bool iE = false;
                    MediaConverter.GetVideoInfo(lO[0],
                        out int iF,
                        out int iG,
                        out int iH,
                        out int iI);
                    bool iJ = BoothScreens.VideoMaxBitrate > 0 &&
                        BoothScreens.VideoMaxBitrate < iH;
                    if (BoothScreens.LimitVideoSize)
                    {
                        iE = (BoothScreens.MaxVideoWidth > 0 &&
                            BoothScreens.MaxVideoWidth < iF) ||
                            (BoothScreens.MaxVideoHeight > 0 &&
                            BoothScreens.MaxVideoHeight < iG);
                    }
                    if (BoothScreens.FrameRateMode == 1)
                    {
                        iD = BoothScreens.TargetFrameRate < BoothScreens.CaptureFrameRate;
                    }

                    if (iE || iJ || iD)
                    {
                        iB = BoothScreens.EnsureTrailingSlash(Path.GetDirectoryName(lO[0])) +
                            ThemeManager.GetLocalizedString(4494) + StringResolver.LookupString(1204564239);
                        BoothScreens.CreateFolder(iB);
                        iB += Path.GetFileNameWithoutExtension(lO[0]) +
                            StringResolver.LookupString(1204583821);
                        if (!File.Exists(iB))
                        {
                            if (BoothWindowAvailable)
                            {
                                PauseBoothWindow();
                            }
                            MediaConverter tf = new MediaConverter();
                            if (iE)
                            {
                                BoothScreens.FitSize(iF, iG,
                                    BoothScreens.MaxVideoWidth,
                                    BoothScreens.MaxVideoHeight,
                                    out iF, out iG);
                            }
                            if (iF == BoothScreens.MaxVideoWidth &&
                                iG == BoothScreens.MaxVideoHeight)
                            {
                                iF = iG = 0;
                            }
                            tf.PrepareTileLayout(lO[0], iB,
                                false, false, iF, iG, 0, 0, false,
                                BoothScreens.VideoMaxBitrate, BoothScreens.TargetFrameRate, 0);
                            if (BoothWindowAvailable)
                            {
                                ResumeBoothWindow();
                            }
                        }
                    }
                }

                using (Attachment attachmentMail = new Attachment(iB))
                {
                    mail.Attachments.Add(attachmentMail);
                    smtp.Send(mail);
                }
            }
            else
            {
                smtp.Send(mail);
            }

            mail.Dispose();
        }
        catch (SmtpException ex)
        {
            lQ = ex.Message + StringResolver.LookupString(1204581374) + ex.StatusCode.ToString();
            if (tryAgain)
            {
                WriteLogFile(eopM, oE, true, cv, ua, ub, uc);
            }
            AppendFailureLog(ua + BoothScreens.FieldSeparator + ub + BoothScreens.FieldSeparator + uc + BoothScreens.FieldSeparator + lQ);
            BoothScreens.WriteLog(2, 0, lQ);
            LastSendFailed = true;
        }

            return lQ;
    }

    // The booth window (Editor.MainWindow) is WPF's: its counters and timers are touched in methods of their own,
    // which run only where WPF is (Mono has no WPF: there the mail goes without them)
    private static readonly bool BoothWindowAvailable = Type.GetType("System.Windows.Window, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", false) != null;

    static void CountMessageSent()
    {
        if (Editor.MainWindow.IsLocked2)
        {
            if (IsPersonalMode)
            {
                Editor.MainWindow.MessageStep++;
            }
            else
            {
                Editor.MainWindow.MailCountC++;
            }
        }
    }

    static void CountFilesSent(string oE)
    {
        if (Editor.MainWindow.IsLocked2)
        {
            if (oE == StringResolver.LookupString(1204581147))
            {
                if (IsPersonalMode)
                {
                    Editor.MainWindow.PhoneCountB++;
                }
                else
                {
                    Editor.MainWindow.MailCountB++;
                }
            }
            else
            {
                if (IsPersonalMode)
                {
                    Editor.MainWindow.PhoneCountA++;
                }
                else
                {
                    Editor.MainWindow.MailCountA++;
                }
            }
        }
    }

    static void PauseBoothWindow()
    {
        Editor.MainWindow.BeginIdleState();
    }

    static void ResumeBoothWindow()
    {
        Editor.MainWindow.PollTimer.Start();
    }

    static void AppendFailureLog(string s)
    {
        using (StreamWriter file = File.AppendText(BoothScreens.GetOutputFolder() + StringResolver.LookupString(1204581190)))
        {
            file.WriteLine(DateTime.Now.ToString(StringResolver.LookupString(1204581212)) +
                BoothScreens.FieldSeparator + DateTime.Now.ToString(StringResolver.LookupString(1204581028)) + BoothScreens.FieldSeparator + s);
        }
    }

    public static void WriteLogFile(int euM, string tF, bool link, string cv, string ua, string ub, string uc)
    {
        string log = BoothScreens.GetOutputFolder() + StringResolver.LookupString(1204581036) + euM.ToString() + StringResolver.LookupString(1204576661);

        if (link)
        {
            lock (queueLock)
            {
                File.AppendAllText(BoothScreens.GetOutputFolder() + StringResolver.LookupString(1204581048), log + StringResolver.LookupString(1204576752));
            }
        }
        using (StreamWriter rN = new StreamWriter(log))
        {
            rN.WriteLine(StringResolver.LookupString(1204581005) + tF);
            rN.WriteLine(StringResolver.LookupString(1204581015) + DateTime.Now.ToString());
            rN.WriteLine(StringResolver.LookupString(1204581089) + ua);
            rN.WriteLine(StringResolver.LookupString(1204581099) + ub);
            rN.WriteLine(StringResolver.LookupString(1204581109) + uc);
            rN.WriteLine(StringResolver.LookupString(1204581119) + IsPersonalMode.ToString());
            if (tF == StringResolver.LookupString(1204583425))
            {
                rN.WriteLine(StringResolver.LookupString(1204581065) + cv);
            }
            else
            {
                string[] ev = File.ReadAllLines(cv);
                for (int i = 0; i < ev.Length; i++)
                {
                    rN.WriteLine(StringResolver.LookupString(1204581065) + ev[i]);
                }
            }
        }
        BoothScreens.StartWorkerThread(log, 6, 1);
        BoothScreens.StartWorkerThread(BoothScreens.GetOutputFolder() + StringResolver.LookupString(1204581048), 6, 1);
    }

    private static readonly object queueLock = new object();

    [ThreadStatic]
    private static bool resending;

    // The offline queue: the queue file of the output folder lists the logs of mails that did not go (a failed
    // send with tryAgain, or an event that sends later). Sends them again in the background, once the booth
    // session is over (Editor.MainWindow.ShutDownSession).
    public static void StartResend()
    {
        BackgroundWorker bw = new BackgroundWorker();
        bw.DoWork += delegate
        {
            SendQueuedMail();
        };
        bw.RunWorkerAsync();
    }

    // Sends each queued mail with the values its log holds; a mail that went, or one that never can, leaves the
    // queue. Returns the number sent.
    public static int SendQueuedMail()
    {
        string queueFile = BoothScreens.GetOutputFolder() + StringResolver.LookupString(1204581048);
        lock (queueLock)
        {
            if (!File.Exists(queueFile) || !BoothScreens.HasInternetConnection(false))
            {
                return 0;
            }
            List<string> pending = new List<string>();
            List<string> done = new List<string>();
            int sent = 0;
            foreach (string log in File.ReadAllLines(queueFile))
            {
                if (log.Trim() == string.Empty || pending.Contains(log) || done.Contains(log) || !File.Exists(log))
                {
                    continue;
                }
                int result = ResendLog(log);
                if (result < 0)
                {
                    pending.Add(log);
                }
                else
                {
                    done.Add(log);
                    sent += result;
                }
            }
            if (pending.Count == 0)
            {
                File.Delete(queueFile);
            }
            else
            {
                File.WriteAllLines(queueFile, pending.ToArray());
            }
            return sent;
        }
    }

    // 1 sent, 0 can never be sent (logged), -1 not sent this time
    static int ResendLog(string log)
    {
        string kind = string.Empty;
        string text1 = string.Empty;
        string text2 = string.Empty;
        string to = string.Empty;
        bool personal = false;
        List<string> files = new List<string>();
        foreach (string line in File.ReadAllLines(log))
        {
            if (line.StartsWith(StringResolver.LookupString(1204581005)))
            {
                kind = line.Substring(StringResolver.LookupString(1204581005).Length);
            }
            else if (line.StartsWith(StringResolver.LookupString(1204581089)))
            {
                text1 = line.Substring(StringResolver.LookupString(1204581089).Length);
            }
            else if (line.StartsWith(StringResolver.LookupString(1204581099)))
            {
                text2 = line.Substring(StringResolver.LookupString(1204581099).Length);
            }
            else if (line.StartsWith(StringResolver.LookupString(1204581109)))
            {
                to = line.Substring(StringResolver.LookupString(1204581109).Length);
            }
            else if (line.StartsWith(StringResolver.LookupString(1204581119)))
            {
                bool.TryParse(line.Substring(StringResolver.LookupString(1204581119).Length), out personal);
            }
            else if (line.StartsWith(StringResolver.LookupString(1204581065)))
            {
                string file = line.Substring(StringResolver.LookupString(1204581065).Length);
                if (File.Exists(file))
                {
                    files.Add(file);
                }
            }
        }
        if (files.Count == 0)
        {
            BoothScreens.WriteLog(2, 1, ThemeManager.GetLocalizedString(57) + StringResolver.LookupString(1204576752) + log);
            return 0;
        }

        // The senders read the guest's values from the booth's fields: they hold the logged ones while the mail goes
        string savedFirst = BoothScreens.FirstName;
        string savedLast = BoothScreens.LastName;
        string savedAddress = BoothScreens.MailAddress;
        string savedPhone = BoothScreens.PhoneNumber;
        string savedPhoto = BoothScreens.LastPhotoPath;
        bool savedPersonal = IsPersonalMode;
        string error;
        resending = true;
        try
        {
            BoothScreens.FirstName = text1;
            BoothScreens.LastName = text2;
            if (personal)
            {
                BoothScreens.PhoneNumber = to;
            }
            else
            {
                BoothScreens.MailAddress = to;
            }
            IsPersonalMode = personal;
            if (kind == StringResolver.LookupString(1204583425))
            {
                BoothScreens.LastPhotoPath = files[0];
                error = SendReportMail(false, false);
            }
            else
            {
                string list = BoothScreens.GetTempListFile();
                File.WriteAllLines(list, files.ToArray());
                error = SendFiles(kind, list, false, false, false);
            }
        }
        catch (Exception ex)
        {
            BoothScreens.WriteLog(2, 1, ex.Message + StringResolver.LookupString(1204576752) + log);
            return 0;
        }
        finally
        {
            resending = false;
            IsPersonalMode = savedPersonal;
            // A value the booth changed meanwhile stays
            if (BoothScreens.FirstName == text1)
            {
                BoothScreens.FirstName = savedFirst;
            }
            if (BoothScreens.LastName == text2)
            {
                BoothScreens.LastName = savedLast;
            }
            if (personal && BoothScreens.PhoneNumber == to)
            {
                BoothScreens.PhoneNumber = savedPhone;
            }
            if (!personal && BoothScreens.MailAddress == to)
            {
                BoothScreens.MailAddress = savedAddress;
            }
            if (BoothScreens.LastPhotoPath == files[0])
            {
                BoothScreens.LastPhotoPath = savedPhoto;
            }
        }
        if (error != string.Empty)
        {
            return -1;
        }
        return 1;
    }
} // end of class ReportMailer
