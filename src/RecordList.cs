using System;
using System.Collections.Generic;

public static class RecordList
{
    public static List<string> Records = new List<string>();

    public static List<string> GetNames()
    {
        List<string> outList = new List<string>();

        for (int i = 0; i < Records.Count; i++)
        {
            string[] encapsulatedString = Records[i].Split(new char[] { 'ÿ' });

            outList.Add(encapsulatedString[0]);
        }
        return outList;
    }

    public static int GetWeight(int index)
    {
        if (index == -1)
        {
            return 15;
        }
        return Convert.ToInt32(Records[index].Split(new char[] { 'ÿ' })[1]);
    }

    public static string GetDescription(int index)
    {
        if (Records.Count == 0)
        {
            return string.Empty;
        }
        return Records[index].Split(new char[] { 'ÿ' })[2];
    }

} // end of class RecordList
