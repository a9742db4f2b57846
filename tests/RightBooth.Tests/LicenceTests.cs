using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Licence without a valid key: the program starts in trial mode, a made-up code is refused and a forged or
// tampered licence file is not taken.
public class LicenceTests
{
    private static void StartWithoutLicence()
    {
        BoothScreens.SettingsFolder = Path.Combine(Path.GetTempPath(), "rb-licence-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(BoothScreens.SettingsFolder);
        LicenseManager.ResetRemote();
    }

    [Fact]
    public void StartsInTrialAndTheActivationWindowRefusesAMadeUpCode()
    {
        StartWithoutLicence();
        Assert.Equal(LicenseState.EvalMode, LicenseManager.licenseState);
        Assert.True(LicenseManager.IsRestricted());
        using (ActivationForm form = new ActivationForm())
        {
            form.Show();
            TextBox[] boxes = form.Controls.Find("kfbfx", true)[0].Controls.OfType<TextBox>().OrderBy(b => b.Left).ToArray();
            Assert.Equal(6, boxes.Length);
            foreach (TextBox box in boxes)
            {
                box.Text = "123";
            }
            Assert.Equal(0, LicenseManager.ValidateKey("123123123123123123"));
            form.Close();
        }
        Assert.False(LicenseManager.ActivateLicense("123123123123123123", "Guest"));
        LicenseManager.RestoreState();
        Assert.True(LicenseManager.IsRestricted());
        Assert.False(BoothScreens.IsLicensedFor(3, false, false));
        Assert.True(BoothScreens.IsLicensedFor(3, false, true));
    }

    [Fact]
    public void ALicenceFileIsReadBackOnlyWhenItHoldsAValidKeyForThisMachine()
    {
        StartWithoutLicence();
        string text = string.Join(StringResolver.LookupString(1204579411), "123123123123123123", "Guest", "1-1-2026", "1-1-2027", LicenseManager.MachineId);
        Assert.Equal(text, LicenseManager.DecryptText(LicenseManager.EncryptText(text)));
        File.WriteAllText(LicenseManager.licenseFilePath, LicenseManager.EncryptText(text));
        LicenseManager.ResetRemote();
        Assert.Equal(LicenseState.EvalMode, LicenseManager.licenseState);
        File.WriteAllText(LicenseManager.licenseFilePath, "not a licence");
        Assert.Equal(LicenseState.CodeTamper, LicenseManager.ReadLicenseState());
        LicenseManager.ResetRemote();
        Assert.Equal(LicenseState.EvalMode, LicenseManager.licenseState);
    }
}
