using System;
using System.Collections.Generic;

// Variables from the current setup in use
public static class RecordNavigator
{

    /// <summary>
    /// Records hold one string per setup whose fields are split on 'ÿ'; field 0 is the setup code.
    /// </summary>
    public static string FieldPrefix, FieldSuffix, FieldSeparator;
    
    public static List<string> Records = new List<string>();
    public static string[] CurrentFields = null;

    public static string[] ContentLines;
    public static string[] ExtraLines;

    public static int CurrentIndex; // CURRENT setup number in use
    public static int VisitCount; // number of a setup in the use queue
    public static string CurrentId;
    public static int RecordCounter = 0;

    public static List<CellState> Results = new List<CellState>();

    public static bool ShuffleEnabled = false;
    public static int ShuffleIndex = 0;
    public static List<int> ShuffleOrder = new List<int>();

    public static bool HasMarker = false;
    public static int PreviousIndex = 0;

    public static void InitializeMarkers()
    {
        FieldPrefix = ThemeManager.GetLocalizedString(5915);
        FieldSuffix = ThemeManager.GetLocalizedString(1583);
        FieldSeparator = ThemeManager.GetLocalizedString(5920);
    }

    public static void ResetState()
    {
        // Setup INDEX
        CurrentIndex = 0; // index of current selected/used setup
        VisitCount = 0;
        RecordCounter = 0;
        // Clear all setups first
        Records.Clear();
    }

    // Write back the current setup line
    public static void BuildRecord()
    {
        // Rebuilds from exactly fields 0 to 8, so CurrentFields needs at least nine entries. It
        // joins with BoothScreens.FieldSeparator while LoadCurrent splits on 'ÿ'; both must agree
        // to round-trip.
        Records[CurrentIndex] = CurrentFields[0];
        for (int i = 1; i < 9; i++)
        {
            Records[CurrentIndex] = Records[CurrentIndex] + BoothScreens.FieldSeparator + CurrentFields[i];
        }
    }

    // Converts a setup code to its index in the list of setups
    public static int FindRecordIndex(string s)
    {
        // Return the setup index for this code
        for (int c = 0; c < Records.Count; c++)
        {
            int di = Records[c].IndexOf('ÿ');
            if (BoothScreens.TakeLeft(Records[c], di) == s)
            { return c; }
        }
        // An unknown code falls back to index 0, which cannot be told apart from a match on the
        // first record.
        return 0; // first in list surely available as a setup
    }

    public static void LoadCurrent()
    {
        // Turns a setup based on CurrentIndex
        if (Records.Count > 0)
        {
            // Fields 0, 4, 5 and 6 are read, so a record needs at least seven fields.
            CurrentFields = Records[CurrentIndex].Split('ÿ');
            CurrentId = CurrentFields[0];

            // An empty field 4 is contained in any string and sets IsAnswerShown to true; a value
            // in neither list leaves it unchanged.
            if (StringResolver.LookupString(1204580598).Contains(CurrentFields[4]))
            {
                Editor.MainWindow.IsAnswerShown = true;
            }
            else if (StringResolver.LookupString(1204580490).Contains(CurrentFields[4]))
            {
                Editor.MainWindow.IsAnswerShown = false;
            }

            ContentLines = CurrentFields[5].Replace(StringResolver.LookupString(1204576752), StringResolver.LookupString(1204580427)).Split('\n');
            ExtraLines = CurrentFields[6].Replace(StringResolver.LookupString(1204576752), StringResolver.LookupString(1204580427)).Split('\n');

            HasMarker = CurrentFields[5].Contains(StringResolver.LookupString(1204580669));
        }
    }

    public static void GoBack()
    {
        // Run the setup of the current queue position again
        if (Records.Count > 0)
        {
            // VisitCount is a 1-based queue position, so at least one Advance must precede this;
            // at 0 the index would be -1.
            CurrentIndex = VisitCount - 1;
            // In shuffle mode the queue position maps through ShuffleOrder, which Shuffle must
            // have built for the current Records.
            if (ShuffleEnabled) { CurrentIndex = ShuffleOrder[CurrentIndex]; }
            LoadCurrent();
        }
    }

    public static void Advance(string id)
    {
        // Record the prior setup
        PreviousIndex = CurrentIndex;

        // Incremented before use: after the first Advance it is 1, which reads ShuffleOrder[0].
        VisitCount++;
        // An id found in this list (an empty id always is) moves to the next setup; any other id
        // is treated as a setup code.
        if (StringResolver.LookupString(1204580616).Contains(id))
        {
            if (ShuffleEnabled)
            {
                CurrentIndex = ShuffleOrder[VisitCount - 1];
            }
            else
            {
                // Not wrapped; the caller must stop at the last record before LoadCurrent indexes
                // past the end.
                CurrentIndex++; // Next in line
            }
        }
        else
        {
            // Jump to a specific setup
            CurrentIndex = FindRecordIndex(id);
        }

        LoadCurrent();
    }

    public static void Shuffle()
    {
        // Init random order per session
        List<int> indices = new List<int>();
        // Each step removes a drawn index, so every index 0..Count-1 appears once, provided
        // RandomBelow(n) stays within 0..n-1. Results are cleared so a new order starts a new
        // session.
        for (int i = 0; i < Records.Count; i++)
        {
            indices.Add(i);
        }
        ShuffleOrder.Clear();
        while (indices.Count > 0)
        {
            int ri = BoothScreens.RandomBelow(indices.Count);
            ShuffleOrder.Add(indices[ri]);
            indices.RemoveAt(ri);
        }

        Results.Clear();
    }

    /// <summary>
    /// CurrentId must parse as an integer (FormatException otherwise; null gives 0). One entry is
    /// kept per record id; a later call overwrites it, with isChecked taken from the loaded
    /// record's HasMarker.
    /// </summary>
    public static void SaveResult(int i, bool p)
    {
        // Register a session done for the current setup
        int Found = System.Convert.ToInt32(CurrentId);
        for (int c = 0; c < Results.Count; c++)
        {
            if (Results[c].row == Found) // Already there
            {
                Results[c].column = i;
                Results[c].isChecked = HasMarker;
                Results[c].isEnabled = p;
                // done
                return;
            }
        }

        // Add
        CellState PB = new CellState();
        PB.row = Found;
        PB.column = i;
        PB.isChecked = HasMarker;
        PB.isEnabled = p;
        Results.Add(PB);
    }

    public static int ResultCount()
    {
        // Total sessions recorded
        return Results.Count;
    }
    public static int CountFlagged()
    {
        // Total sessions recorded with the flag set
        int c = 0;
        for (int i = 0; i < Results.Count; i++)
        {
            if (Results[i].isEnabled) { c++; }
        }
        return c;
    }

}
