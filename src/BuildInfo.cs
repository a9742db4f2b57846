using System;

public static class BuildInfo
{
    private static readonly string[] releaseHistory = new string[]
    {
    StringResolver.LookupString(1204640423),
    StringResolver.LookupString(1204640445),
    StringResolver.LookupString(1204640402),
    StringResolver.LookupString(1204640488),
    StringResolver.LookupString(1204640510),
    StringResolver.LookupString(1204640468),
    StringResolver.LookupString(1204640297),
    StringResolver.LookupString(1204640319),
    StringResolver.LookupString(1204640277),
    StringResolver.LookupString(1204640363),
    StringResolver.LookupString(1204640321),
    StringResolver.LookupString(1204640344),
    StringResolver.LookupString(1204640175),
    StringResolver.LookupString(1204640135),
    StringResolver.LookupString(1204640159),
    StringResolver.LookupString(1204640247),
    StringResolver.LookupString(1204640207),
    StringResolver.LookupString(1204640039),
    StringResolver.LookupString(1204640063),
    StringResolver.LookupString(1204640023),
    StringResolver.LookupString(1204640111),
    StringResolver.LookupString(1204640071),
    StringResolver.LookupString(1204640095),
    StringResolver.LookupString(1204639927),
    StringResolver.LookupString(1204639887),
    StringResolver.LookupString(1204639973),
    StringResolver.LookupString(1204639995),
    StringResolver.LookupString(1204639954),
    StringResolver.LookupString(1204639785),
    StringResolver.LookupString(1204639744),
    StringResolver.LookupString(1204639767),
    StringResolver.LookupString(1204639853),
    StringResolver.LookupString(1204639811),
    StringResolver.LookupString(1204639833),
    StringResolver.LookupString(1204641710),
    StringResolver.LookupString(1204641668),
    StringResolver.LookupString(1204641690),
    StringResolver.LookupString(1204641776),
    StringResolver.LookupString(1204641734),
    StringResolver.LookupString(1204641755),
    StringResolver.LookupString(1204641585),
    StringResolver.LookupString(1204641543)
    };

    public static DateTime GetBuildDate()
    {
        for (int i = 0; i < BuildInfo.releaseHistory.Length; i++)
        {
            string[] array = BuildInfo.releaseHistory[i].Split(new char[]
            {
            '.'
            });
            if (BoothScreens.AssemblyVersion.Major == Convert.ToInt32(array[0]) && BoothScreens.AssemblyVersion.Minor == Convert.ToInt32(array[1]) && BoothScreens.AssemblyVersion.Build == Convert.ToInt32(array[2]))
            {
                return new DateTime(Convert.ToInt32(array[5]), Convert.ToInt32(array[4]), Convert.ToInt32(array[3]));
            }
        }
        return DateTime.MinValue;
    }

    public static string GetLastReleaseVersion()
    {
        DateTime d = DateTime.MinValue;
        string result = string.Empty;
        for (int i = 0; i < BuildInfo.releaseHistory.Length; i++)
        {
            string[] array = BuildInfo.releaseHistory[i].Split(new char[]
            {
            '.'
            });
            DateTime d2 = new DateTime(Convert.ToInt32(array[5]), Convert.ToInt32(array[4]), Convert.ToInt32(array[3]));
            if (d2 < LicenseManager.licenseExpires && d2 > d)
            {
                d = d2;
                result = array[0] + StringResolver.LookupString(1204563786) + array[1] + StringResolver.LookupString(1204563786) + array[2];
            }
        }
        return result;
    }
}
