using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed partial class AppWindow : Form
{
    private readonly List<TextBox> textBoxes = new List<TextBox>();
    private readonly List<Label> captionLabels = new List<Label>();
    private readonly List<Label> rowLabels = new List<Label>();
    private readonly ComboBox comboBox = new ComboBox();
    private string savedPath = BoothScreens.DataFolder + StringResolver.LookupString(1204643478);

    public AppWindow()
    {
        this.hvy();
        ThemeManager.ApplyDarkTheme(this);

        if (ThemeManager.IsDarkTheme)
        {
            this.hqw.BackColor = this.hrb.BackColor = this.hrc.BackColor = this.hrd.BackColor = this.hre.BackColor = System.Drawing.Color.White;
        }
        BoothScreens.LoadLanguage(BoothScreens.LanguageId);
        this.hfm.TabPages[0].Text = ThemeManager.GetLocalizedString(5000);
        this.hfm.TabPages[1].Text = ThemeManager.GetLocalizedString(5100);
        this.hfm.TabPages[2].Text = ThemeManager.GetLocalizedString(5850);
        this.hfm.TabPages[3].Text = ThemeManager.GetLocalizedString(5900);
        this.hfm.TabPages[4].Text = ThemeManager.GetLocalizedString(5950);
        this.hfm.TabPages[5].Text = ThemeManager.GetLocalizedString(6000);
        this.hfm.TabPages[6].Text = ThemeManager.GetLocalizedString(6250);
        this.hfm.TabPages[7].Text = ThemeManager.GetLocalizedString(6300);
        if (Editor.MainWindow.AllowAll)
        {
            this.hqs.Checked = true;
        }
        else
        {
            this.hqt.Checked = true;
        }
        this.hvo();
        this.hqv.Checked = BoothScreens.brh;
        switch (BoothScreens.bri)
        {
            case 0:
                this.hri.Checked = true;
                break;
            case 1:
                this.hrg.Checked = true;
                break;
            case 2:
                this.hrh.Checked = true;
                break;
        }
        switch (BoothScreens.cbj)
        {
            case 0:
                this.hqi.Checked = true;
                break;
            case 1:
                this.hqh.Checked = true;
                break;
            case 2:
                this.hqg.Checked = true;
                break;
        }
        switch (Editor.MainWindow.PrimaryLayoutMode)
        {
            case 0:
                this.hpt.Checked = true;
                break;
            case 1:
                this.hps.Checked = true;
                break;
            case 2:
                this.hpr.Checked = true;
                break;
        }
        switch (Editor.MainWindow.SecondaryLayoutMode)
        {
            case 0:
                this.hpp.Checked = true;
                break;
            case 1:
                this.hpo.Checked = true;
                break;
            case 2:
                this.hpn.Checked = true;
                break;
        }
        this.hrp.Checked = Editor.MainWindow.UsePrimaryAltSize;
        this.hrs.Text = Editor.MainWindow.PrimaryAltWidth.ToString();
        this.hrr.Text = Editor.MainWindow.PrimaryAltHeight.ToString();
        this.hrk.Checked = Editor.MainWindow.UsePrimaryFixedSize;
        this.hrn.Text = Editor.MainWindow.PrimaryFixedWidth.ToString();
        this.hrm.Text = Editor.MainWindow.PrimaryFixedHeight.ToString();
        this.hpl.Checked = Editor.MainWindow.UseSecondaryAltSize;
        this.hpk.Text = Editor.MainWindow.SecondaryAltWidth.ToString();
        this.hpj.Text = Editor.MainWindow.SecondaryAltHeight.ToString();
        this.hpz.Checked = Editor.MainWindow.UseSecondaryFixedSize;
        this.hqc.Text = Editor.MainWindow.SecondaryFixedWidth.ToString();
        this.hqb.Text = Editor.MainWindow.SecondaryFixedHeight.ToString();
        if (BoothScreens.IsLicensedFor(3, false, true))
        {
            this.hpg.Checked = BoothScreens.bkj;
        }
        else
        {
            this.hpg.ForeColor = System.Drawing.Color.DimGray;
            this.hpb.Hide();
        }

        for (int lup = 0; lup < this.hpc.ColumnCount - 1; lup++)
        {
            this.hpc.Columns[lup].HeaderText = ThemeManager.GetLocalizedString(4577 + lup);
        }
        this.hpc.Rows.Clear();
        for (int lup = 0; lup < BoothScreens.PathRows.Count; lup++)
        {
            string[] split = BoothScreens.PathRows[lup].Split('ÿ');
            this.hpc.Rows.Add();
            for (int for2 = 1; for2 < this.hpc.Columns.Count; for2++)
            {
                this.hpc.Rows[this.hpc.Rows.Count - 1].Cells[for2].Value = "?";
            }
            this.hpc.Rows[this.hpc.Rows.Count - 1].Cells[this.hpc.Columns.Count - 2].Value = string.Empty;

            try
            {
                for (int for1 = 0; for1 < split.Length; for1++)
                {
                    this.hpc.Rows[this.hpc.Rows.Count - 1].Cells[for1].Value = split[for1];
                }
            }
            catch
            {
            }
        }

        this.hsp.Items.Add(ThemeManager.GetLocalizedString(5915));
        this.hsp.Items.Add(ThemeManager.GetLocalizedString(5916));
        this.hsp.Items.Add(ThemeManager.GetLocalizedString(5917));
        this.hsq.Items.Add(ThemeManager.GetLocalizedString(5915));
        this.hsq.Items.Add(ThemeManager.GetLocalizedString(5916));
        this.hsq.Items.Add(ThemeManager.GetLocalizedString(5918));
        this.hsq.Items.Add(ThemeManager.GetLocalizedString(5919));

        this.hgx.Columns[0].Width = (int)(25 * BoothScreens.ControlScale);
        this.hgx.Columns[1].Width = (int)(140 * BoothScreens.ControlScale);
        this.hgx.Columns[2].Width = (int)(140 * BoothScreens.ControlScale);
        this.hgx.Columns[3].Width = (int)(50 * BoothScreens.ControlScale);
        this.hgx.Columns[4].Width = (int)(50 * BoothScreens.ControlScale);
        this.hgx.Columns[5].Width = (int)(120 * BoothScreens.ControlScale);
        this.hgx.Columns[6].Width = (int)(100 * BoothScreens.ControlScale);
        this.hgx.Columns[7].Width = (int)(30 * BoothScreens.ControlScale);
        this.hgx.Columns[8].Width = (int)(70 * BoothScreens.ControlScale);
        for (int lup = 0; lup < 8; lup++)
        {
            this.hgx.Columns[lup].HeaderText = ThemeManager.GetLocalizedString(5905 + lup);
        }

        for (int lup = 5380; lup < 5389; lup++)
        {
            this.hme.Items.Add(ThemeManager.GetLocalizedString(lup));
        }
        this.sourceComboBox.Items.Add(ThemeManager.GetLocalizedString(1505));
        this.sourceComboBox.Items.Add(ThemeManager.GetLocalizedString(6066));
        this.hvl();
        
        this.hkm.Appearance = TabAppearance.FlatButtons;
        this.hkm.ItemSize = new Size(0, 1);
        this.hkm.SizeMode = TabSizeMode.Fixed;
        for (int lup = 0; lup < 18; lup++)
        {
            Label label = new Label();
            this.rowLabels.Add(label);
            label.Tag = lup;
            label.AutoSize = false;
            label.Height = (int)(20 * BoothScreens.ControlScale);
            label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            if (ThemeManager.IsDarkTheme)
            {
                label.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                label.ForeColor = System.Drawing.Color.Black;
            }
            this.Controls.Add(label);
            label.Parent = this.hfn;
            label.Location = new System.Drawing.Point(2, this.hkm.Top + (int)(lup * 23 * BoothScreens.ControlScale));
            label.Width = this.hkm.Left - 2;
            label.Click += this.hvn;
            switch (lup)
            {
                case 0:
                    label.Text = ThemeManager.GetLocalizedString(5150);
                    break;
                case 1:
                    label.Text = ThemeManager.GetLocalizedString(5200);
                    break;
                case 2:
                    label.Text = ThemeManager.GetLocalizedString(5250);
                    break;
                case 3:
                    label.Text = ThemeManager.GetLocalizedString(11004);
                    break;
                case 4:
                    label.Text = ThemeManager.GetLocalizedString(5300);
                    break;
                case 5:
                    label.Text = ThemeManager.GetLocalizedString(5350);
                    break;
                case 6:
                    label.Text = ThemeManager.GetLocalizedString(5400);
                    break;
                case 7:
                    label.Text = ThemeManager.GetLocalizedString(5450);
                    break;
                case 8:
                    label.Text = ThemeManager.GetLocalizedString(11014);
                    break;
                case 9:
                    label.Text = ThemeManager.GetLocalizedString(5500);
                    break;
                case 10:
                    label.Text = ThemeManager.GetLocalizedString(6050);
                    break;
                case 11:
                    label.Text = ThemeManager.GetLocalizedString(5550);
                    break;
                case 12:
                    label.Text = ThemeManager.GetLocalizedString(5600);
                    break;
                case 13:
                    label.Text = ThemeManager.GetLocalizedString(5630);
                    break;
                case 14:
                    label.Text = ThemeManager.GetLocalizedString(5650);
                    break;
                case 15:
                    label.Text = ThemeManager.GetLocalizedString(5700);
                    break;
                case 16:
                    label.Text = ThemeManager.GetLocalizedString(5750);
                    break;
                case 17:
                    label.Text = ThemeManager.GetLocalizedString(5800);
                    break;
            }
        }
        if (BoothScreens.bkf > 0)
        {
            this.Width = BoothScreens.bkf;
            this.hzm(null, null);
        }
        this.Text = ThemeManager.GetLocalizedString(4999) + ":  " + Path.GetFileNameWithoutExtension(BoothScreens.EventFile);
        if (!BoothScreens.IsLicensedFor(2, false, true))
        {
            this.hmk.ForeColor = this.hmj.ForeColor = this.hnw.ForeColor = this.hsj.ForeColor = this.hnv.ForeColor = this.hod.ForeColor =
                this.hjw.ForeColor = this.hjy.ForeColor = this.hln.ForeColor = this.hka.ForeColor = this.hix.ForeColor = this.hiz.ForeColor =
                this.hiy.ForeColor = this.hjx.ForeColor = this.hhn.ForeColor = this.hkf.ForeColor = this.hkh.ForeColor = this.hqh.ForeColor =
                this.hqg.ForeColor = this.hjs.ForeColor = this.hjt.ForeColor = this.hjn.ForeColor = this.hjo.ForeColor = this.hlt.ForeColor =
                this.hlu.ForeColor = this.hlw.ForeColor = this.hlx.ForeColor = this.hjd.ForeColor = this.hmv.ForeColor = this.hjh.ForeColor =
                this.hmx.ForeColor = this.hjf.ForeColor = this.hmw.ForeColor = this.hmp.ForeColor = this.hmo.ForeColor = this.hmn.ForeColor =
                this.hiv.ForeColor = this.hiu.ForeColor = this.his.ForeColor = this.him.ForeColor = this.hio.ForeColor = this.hip.ForeColor =
                this.hig.ForeColor = this.hii.ForeColor = this.hij.ForeColor =
                this.hnh.ForeColor = this.hob.ForeColor = System.Drawing.Color.DimGray;
        }
        if (!BoothScreens.IsLicensedFor(3, false, true))
        {
            this.hps.ForeColor = this.hpr.ForeColor = this.hpo.ForeColor = this.hpn.ForeColor = this.hrk.ForeColor = this.hrp.ForeColor =
                this.hpz.ForeColor = this.hpl.ForeColor = this.hqs.ForeColor = this.hqv.ForeColor = this.hor.ForeColor = this.hpu.ForeColor =
                this.hmd.ForeColor = this.hpw.ForeColor = this.hou.ForeColor = this.hov.ForeColor = this.hoz.ForeColor = this.hnk.ForeColor =
                this.hnl.ForeColor = this.hnn.ForeColor = this.hno.ForeColor = this.hnq.ForeColor = this.hnr.ForeColor = this.hnt.ForeColor =
                this.hnu.ForeColor = this.hra.ForeColor = this.hoa.ForeColor = this.hok.ForeColor = System.Drawing.Color.DimGray;
            this.hpx.ForeColor = ThemeManager.GetTextColor();
        }
        this.hor.Checked = ImageAnimator.ReservedFlag;
        this.hpu.Checked = ImageAnimator.AddReverseFrames;
        this.hvq();
        this.hfv.Checked = BoothScreens.VideosEnabled;
        this.hnw.Checked = BoothScreens.bya;
        this.hfu.Checked = BoothScreens.PhotosEnabled;
        this.hsj.Checked = BoothScreens.byh;
        this.hft.Checked = BoothScreens.MessagesEnabled;
        this.hfr.Checked = BoothScreens.AudioEnabled;
        this.hjw.Checked = BoothScreens.GifsEnabled;
        this.hnv.Checked = BoothScreens.byf;
        this.hfs.Text = BoothScreens.PhotoCount.ToString();
        this.hgn.Text = BoothScreens.TimerSeconds.ToString();
        this.hoi.Text = BoothScreens.bxm.ToString();
        this.hmu.Text = BoothScreens.byj.ToString();
        this.hmt.Text = BoothScreens.PhotoCountLimit.ToString();
        this.how.Text = BoothScreens.byl.ToString();
        this.hgj.Checked = BoothScreens.VideoSharingEnabled;
        this.hgi.Checked = BoothScreens.PhotoSharingEnabled;
        this.hgf.Checked = BoothScreens.MessageSharingEnabled;
        this.hhj.Checked = BoothScreens.AudioSharingEnabled;
        this.hln.Checked = BoothScreens.GifSharingEnabled;
        this.hhd.Checked = BoothScreens.bzt;
        this.hhy.Checked = BoothScreens.bzu;
        this.hfx.Checked = BoothScreens.bww;
        this.hhl.Checked = BoothScreens.bwv;
        this.hfy.Checked = BoothScreens.bjz;
        this.hpw.Checked = BoothScreens.caf;
        this.hpv.Text = BoothScreens.cag;
        this.hnf.Text = BoothScreens.FirstListIndex.ToString();
        this.hne.Text = BoothScreens.ModeListIndex.ToString();
        this.hnj.Text = BoothScreens.LayerListIndex.ToString();
        this.hnp.Text = BoothScreens.FourthListIndex.ToString();
        this.hnh.Checked = BoothScreens.bsl;
        this.hhn.Checked = BoothScreens.ModeItemOneEnabled;
        this.hkf.Checked = BoothScreens.ModeItemTwoEnabled;
        this.hkh.Checked = BoothScreens.ModeItemThreeEnabled;
        this.hnk.Checked = BoothScreens.bsp;
        this.hno.Checked = BoothScreens.LayerItemOneEnabled;
        this.hnn.Checked = BoothScreens.LayerItemTwoEnabled;
        this.hnl.Checked = BoothScreens.LayerItemThreeEnabled;
        this.hnq.Checked = BoothScreens.bst;
        this.hnu.Checked = BoothScreens.FourthItemOneEnabled;
        this.hnt.Checked = BoothScreens.FourthItemTwoEnabled;
        this.hnr.Checked = BoothScreens.FourthItemThreeEnabled;
        this.hop.Checked = BoothScreens.SkipSelection;
        this.enableCheckBox.Checked = BoothScreens.StartScreenEnabled;
        this.hmd.Checked = BoothScreens.bto;
        this.hmc.Text = BoothScreens.btp.ToString();
        this.hou.Checked = BoothScreens.AdvanceKeyEnabled;
        this.hoz.Checked = BoothScreens.bho;
        this.hot.Text = BoothScreens.AdvanceKey;
        this.hgh.Checked = BoothScreens.cak;
        this.hgg.Checked = BoothScreens.cal;
        this.hge.Checked = BoothScreens.cam;
        this.hhi.Checked = BoothScreens.can;
        this.hjy.Checked = BoothScreens.cao;
        this.hhh.Text = BoothScreens.cap.ToString();
        this.hhg.Text = BoothScreens.caq.ToString();
        this.hhf.Text = BoothScreens.car.ToString();
        this.hhe.Text = BoothScreens.cas.ToString();
        this.hjx.Text = BoothScreens.cat.ToString();
        this.hke.Checked = BoothScreens.byn;
        this.hga.Checked = BoothScreens.bxc;
        this.hgd.Checked = BoothScreens.boa;
        this.hia.Checked = BoothScreens.bob;
        this.hgc.Checked = BoothScreens.boc;
        this.hov.Checked = BoothScreens.bod;
        this.hlh.Checked = !BoothScreens.RequireUserId;
        this.hlg.Checked = !BoothScreens.RequirePassword;
        this.hlf.Checked = !BoothScreens.ValidateEmail;
        this.hfz.Checked = BoothScreens.bxe;
        this.hkl.Checked = BoothScreens.bxf;
        this.hqn.Text = BoothScreens.bxd;
        this.hic.Text = BoothScreens.boi.ToString();
        this.hmz.Text = BoothScreens.bon.ToString();
        switch (BoothScreens.VideoMailMode)
        {
            case 0:
                this.hjg.Checked = true;
                break;
            case 1:
                this.hjh.Checked = true;
                break;
            case 3:
                this.hmn.Checked = true;
                break;
        }
        switch (BoothScreens.PhotoMailMode)
        {
            case 0:
                this.hje.Checked = true;
                break;
            case 1:
                this.hjf.Checked = true;
                break;
            case 3:
                this.hmp.Checked = true;
                break;
        }
        switch (BoothScreens.MessageMailMode)
        {
            case 0:
                this.hjc.Checked = true;
                break;
            case 1:
                this.hjd.Checked = true;
                break;
            case 3:
                this.hmo.Checked = true;
                break;
        }
        this.hmv.Checked = BoothScreens.VideoMailLimitEnabled;
        this.hmx.Checked = BoothScreens.PhotoMailLimitEnabled;
        this.hmw.Checked = BoothScreens.MessageMailLimitEnabled;
        this.hos.Checked = BoothScreens.buq;
        this.hnx.Checked = BoothScreens.bup;
        this.hoa.Checked = BoothScreens.bur;
        this.hmq.Text = BoothScreens.VideoMailLimit.ToString();
        this.hms.Text = BoothScreens.PhotoMailLimit.ToString();
        this.hmr.Text = BoothScreens.MessageMailLimit.ToString();
        switch (BoothScreens.VideoUploadMode)
        {
            case 0:
                this.htq.Checked = true;
                break;
            case 1:
                this.hts.Checked = true;
                break;
            case 3:
                this.htt.Checked = true;
                break;
        }
        switch (BoothScreens.PhotoUploadMode)
        {
            case 0:
                this.hti.Checked = true;
                break;
            case 1:
                this.htk.Checked = true;
                break;
            case 3:
                this.htm.Checked = true;
                break;
        }
        switch (BoothScreens.MessageUploadMode)
        {
            case 0:
                this.htb.Checked = true;
                break;
            case 1:
                this.htd.Checked = true;
                break;
            case 3:
                this.hte.Checked = true;
                break;
        }
        this.htp.Checked = BoothScreens.VideoPhoneLimitEnabled;
        this.htl.Checked = BoothScreens.PhotoPhoneLimitEnabled;
        this.hta.Checked = BoothScreens.MessageStepLimitEnabled;
        this.htg.Checked = BoothScreens.bvc;
        this.htj.Checked = BoothScreens.bvb;
        this.hth.Checked = BoothScreens.bvd;
        this.htr.Text = BoothScreens.VideoPhoneLimit.ToString();
        this.htn.Text = BoothScreens.PhotoPhoneLimit.ToString();
        this.htc.Text = BoothScreens.MessageStepLimit.ToString();
        switch (BoothScreens.bwy)
        {
            case 0:
                this.hgk.Checked = true;
                break;
            case 1:
                this.hgl.Checked = true;
                break;
        }
        this.hmy.Checked = BoothScreens.PhotoCountLimitEnabled;
        this.hhc.Checked = BoothScreens.bxg;
        this.hka.Checked = BoothScreens.bxb;
        this.hvm();
        this.hsv.Checked = RecordNavigator.ShuffleEnabled;
        this.hsx.Text = RecordNavigator.ShuffleIndex.ToString();
        switch (BoothScreens.VideoClipCycle)
        {
            case 0:
                this.hjr.Checked = true;
                break;
            case 1:
                this.hjs.Checked = true;
                break;
            case 2:
                this.hjt.Checked = true;
                break;
        }
        switch (BoothScreens.VideoPhotoCycle)
        {
            case 0:
                this.hjm.Checked = true;
                break;
            case 1:
                this.hjn.Checked = true;
                break;
            case 2:
                this.hjo.Checked = true;
                break;
        }
        switch (BoothScreens.PhotoClipCycle)
        {
            case 0:
                this.hlv.Checked = true;
                break;
            case 1:
                this.hlw.Checked = true;
                break;
            case 2:
                this.hlx.Checked = true;
                break;
        }
        switch (BoothScreens.PhotoPhotoCycle)
        {
            case 0:
                this.hls.Checked = true;
                break;
            case 1:
                this.hlt.Checked = true;
                break;
            case 2:
                this.hlu.Checked = true;
                break;
        }
        this.hht.Text = ReportMailer.DefaultRecipient;
        this.hhv.Text = ReportMailer.ExtraRecipients;
        this.hhw.Checked = ReportMailer.IncludeDefaultRecipient;
        this.hhm.Checked = BoothScreens.caj;
        this.hvt();
        switch (Editor.MainWindow.Mode)
        {
            case 0:
                this.secondaryRadio.Checked = true;
                break;
            case 1:
                this.hiz.Checked = true;
                break;
            case 2:
                this.hiy.Checked = true;
                break;
            case 3:
                this.primaryRadio.Checked = true;
                break;
        }
        this.hix.Checked = BoothScreens.bmy;
        switch (BoothScreens.FirstSourceMode)
        {
            case 0:
                this.hiw.Checked = true;
                break;
            case 1:
                this.his.Checked = true;
                break;
            case 2:
                this.hiv.Checked = true;
                break;
            case 3:
                this.hiu.Checked = true;
                break;
        }
        switch (BoothScreens.SecondSourceMode)
        {
            case 0:
                this.hiq.Checked = true;
                break;
            case 1:
                this.him.Checked = true;
                break;
            case 2:
                this.hip.Checked = true;
                break;
            case 3:
                this.hio.Checked = true;
                break;
        }
        switch (BoothScreens.ThirdSourceMode)
        {
            case 0:
                this.hik.Checked = true;
                break;
            case 1:
                this.hig.Checked = true;
                break;
            case 2:
                this.hij.Checked = true;
                break;
            case 3:
                this.hii.Checked = true;
                break;
        }
        this.hqm.Text = BoothScreens.FirstSourceFile;
        this.hql.Text = BoothScreens.SecondSourceFile;
        this.hqk.Text = BoothScreens.ThirdSourceFile;
        this.hnb.Checked = BoothScreens.bom;
        this.hvs();
        foreach (string item in BoothScreens.bkw)
        {
            this.hlr.Items.Add(item);
        }
        this.flagCheckBox.Checked = BoothScreens.FlagMode != 0;
        try
        {
            for (int lup = 0; lup < BoothScreens.blo.Length; lup++)
            {
                if (BoothScreens.blo.Substring(lup, 1) == "1")
                {
                    this.hlr.SetItemChecked(lup, true);
                }
            }
        }
        catch
        {
        }
        this.hmg.Text = BoothScreens.cbd.ToString();
        this.hme.SelectedIndex = BoothScreens.cbe;
        this.hmk.Checked = BoothScreens.cbf;
        this.hmj.Checked = BoothScreens.cbg;
        this.hra.Checked = BoothScreens.cbk;
        this.hob.Checked = BoothScreens.cbi;
        this.hod.Checked = BoothScreens.byg;
        this.hvu();
        this.hvw();
        this.hny.Items.Add(ThemeManager.GetLocalizedString(30100) + ":  " + BoothScreens.GetLanguageName(BoothScreens.DefaultLanguage));
        if (BoothScreens.LanguageId == -1)
        {
            this.hny.SelectedIndex = 0;
        }
        for (int lup = 0; lup < BoothScreens.Languages.Count; lup++)
        {
            this.hny.Items.Add(BoothScreens.Languages[lup]);
            if (BoothScreens.LanguageId == BoothScreens.Languages[lup].Id)
            {
                this.hny.SelectedIndex = lup + 1;
            }
        }
        this.hok.Checked = BoothScreens.bia;
        this.hqe.Value = (int)(BoothScreens.SoundVolume * 100);
        this.hvx();
        this.hvr();
        this.hug.Checked = BoothScreens.UseFirstKeyedVideo;
        this.huf.Checked = BoothScreens.UseSecondKeyedVideo;
        this.huo.Checked = BoothScreens.UseIntroVideo;
        this.hup.Checked = BoothScreens.UseOutroVideo;
        this.hun.Checked = BoothScreens.UseOverlayVideo;
        this.hut.Checked = BoothScreens.UseSoundtrack;
        this.optionCheckBox.Checked = BoothScreens.UseSegmentSettings;
        this.hud.Text = BoothScreens.FirstKeyedVideoFile;
        this.hub.Text = BoothScreens.SecondKeyedVideoFile;
        this.hul.Text = BoothScreens.IntroVideoFile;
        this.huj.Text = BoothScreens.OutroVideoFile;
        this.huw.Text = ThemeManager.GetLocalizedString(6063) + ":  " + BoothScreens.SourceVideoPath;
        this.sourceComboBox.SelectedIndex = BoothScreens.SelectedSourceIndex;
        this.hvl(false);
        this.hvl(true);
        this.hur.Text = BoothScreens.OverlayVideoFile;
        this.huh.Text = BoothScreens.SoundtrackFile;
        this.huq.Text = BoothScreens.SegmentSettings;
        this.pathTextBox.Text = BoothScreens.OutputFolder;
        this.hfa = true;
    }
}
