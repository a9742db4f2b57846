/*
 * Drives one shared speech recognition engine that listens continuously on the default audio
 * device for any phrase in a supplied list. In normal mode, a phrase whose confidence, scaled to 0
 * to 100, reaches BoothScreens.confidenceThreshold goes to
 * BoothScreens.commandHandler.ActivateProbe. In status mode the result only colors a label green
 * or red, and a 1.5 second timer blanks it again. EnsureRecognizer has to create the engine before
 * LoadCommands runs, which both start methods do; Shutdown drops the engine so the next start
 * builds a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class SpeechInput
{
    private static System.Speech.Recognition.SpeechRecognitionEngine recognizer;
    private static System.Windows.Forms.Label statusLabel;
    private static bool showStatus;
    private static System.Windows.Forms.Timer statusTimer;
    /// <summary>
    /// While set, both result handlers return at once; StopRecognition and a successful Listen
    /// clear it.
    /// </summary>
    private static bool muted;

    public static void EnsureRecognizer()
    {
        if (SpeechInput.recognizer == null)
        {
            // A 0.05 second end-silence timeout makes the engine settle on a phrase almost as soon
            // as speech stops.
            SpeechInput.recognizer = new System.Speech.Recognition.SpeechRecognitionEngine()
            {
                EndSilenceTimeout = TimeSpan.FromSeconds(0.05),
            };
            SpeechInput.recognizer.SpeechRecognitionRejected += new EventHandler<System.Speech.Recognition.SpeechRecognitionRejectedEventArgs>(SpeechInput.OnSpeechRejected);
            SpeechInput.recognizer.SpeechRecognized += new EventHandler<System.Speech.Recognition.SpeechRecognizedEventArgs>(SpeechInput.OnSpeechRecognized);
            SpeechInput.recognizer.SetInputToDefaultAudioDevice();
        }
    }

    public static void Shutdown()
    {
        if (SpeechInput.recognizer != null)
        {
            SpeechInput.StopRecognition();
            SpeechInput.recognizer.SpeechRecognitionRejected -= new EventHandler<System.Speech.Recognition.SpeechRecognitionRejectedEventArgs>(SpeechInput.OnSpeechRejected);
            SpeechInput.recognizer.SpeechRecognized -= new EventHandler<System.Speech.Recognition.SpeechRecognizedEventArgs>(SpeechInput.OnSpeechRecognized);
            SpeechInput.recognizer = null;
            // The status timer exists only after StartListeningWithStatus has run, so it is
            // removed only when status mode was on.
            if (SpeechInput.showStatus)
            {
                SpeechInput.showStatus = false;
                SpeechInput.statusTimer.Stop();
                SpeechInput.statusTimer.Tick -= new EventHandler(SpeechInput.OnStatusTimerTick);
                SpeechInput.statusTimer = null;
            }
        }
    }

    private static void OnSpeechRecognized(object sender, System.Speech.Recognition.SpeechRecognizedEventArgs e)
    {
        if (SpeechInput.muted)
        {
            return;
        }
        // Confidence runs from 0 to 1, so 0.874 truncates to 87.
        int confidence = (int)((e.Result.Confidence * 100f));
        if (SpeechInput.showStatus)
        {
            // Restarting the timer keeps the label up for 1.5 seconds after the latest result.
            SpeechInput.statusTimer.Stop();
            SpeechInput.statusTimer.Start();
            string text = e.Result.Text + StringResolver.LookupString(1204587807) + confidence + StringResolver.LookupString(1204568058);
            if (confidence >= BoothScreens.confidenceThreshold)
            {
                SpeechInput.statusLabel.Text = StringResolver.LookupString(1204642640) + text;
                SpeechInput.statusLabel.BackColor = System.Drawing.Color.Green;
                return;
            }
            SpeechInput.ShowFailure(StringResolver.LookupString(1204642467) + text);
            return;
        }
        if (confidence >= BoothScreens.confidenceThreshold)
        {
            BoothScreens.commandHandler.ActivateProbe(e.Result.Text);
        }
    }

    private static void ShowFailure(string message)
    {
        SpeechInput.statusLabel.Text = message;
        SpeechInput.statusLabel.BackColor = System.Drawing.Color.Red;
    }

    private static void OnSpeechRejected(object sender, System.Speech.Recognition.SpeechRecognitionRejectedEventArgs e)
    {
        if (SpeechInput.muted)
        {
            return;
        }
        if (SpeechInput.showStatus)
        {
            SpeechInput.statusTimer.Stop();
            SpeechInput.statusTimer.Start();
            SpeechInput.ShowFailure(StringResolver.LookupString(1204642484));
        }
    }

    public static void LoadCommands(List<string> commands)
    {
        // Needs the engine to exist. Each call replaces all grammars with one choice among the
        // given phrases.
        SpeechInput.recognizer.UnloadAllGrammars();
        System.Speech.Recognition.GrammarBuilder grammarBuilder = new System.Speech.Recognition.GrammarBuilder(new System.Speech.Recognition.Choices(commands.ToArray()));
        SpeechInput.recognizer.LoadGrammar(new System.Speech.Recognition.Grammar(grammarBuilder));
    }

    public static void Mute()
    {
        SpeechInput.muted = true;
    }

    /// <summary>
    /// RecognizeAsyncCancel stops without waiting for the current phrase. Muted is cleared even
    /// when no engine exists.
    /// </summary>
    public static void StopRecognition()
    {
        if (SpeechInput.recognizer != null)
        {
            SpeechInput.recognizer.RecognizeAsyncCancel();
        }
        SpeechInput.muted = false;
    }

    public static void Listen(List<string> commands)
    {
        // Any exception from building the engine, loading the grammar or starting recognition is
        // swallowed, leaving muted as it was.
        try
        {
            SpeechInput.EnsureRecognizer();
            SpeechInput.LoadCommands(commands);
            // When muted, no new recognition is started and only the flag is cleared.
            if (!SpeechInput.muted)
            {
                SpeechInput.recognizer.RecognizeAsync(System.Speech.Recognition.RecognizeMode.Multiple);
            }
            SpeechInput.muted = false;
        }
        catch
        {
        }
    }

    public static void StartListeningWithStatus(List<string> commands, System.Windows.Forms.Label label)
    {
        // Unlike Listen, this path catches nothing and ignores muted. The timer is only created
        // here and is first started by a result handler.
        SpeechInput.showStatus = true;
        SpeechInput.statusLabel = label;
        SpeechInput.EnsureRecognizer();
        SpeechInput.LoadCommands(commands);
        SpeechInput.recognizer.RecognizeAsync(System.Speech.Recognition.RecognizeMode.Multiple);
        SpeechInput.statusTimer = new System.Windows.Forms.Timer()
        {
            Interval = 1500,
        };
        SpeechInput.statusTimer.Tick += new EventHandler(SpeechInput.OnStatusTimerTick);
    }

    private static void OnStatusTimerTick(object sender, EventArgs e)
    {
        SpeechInput.statusTimer.Stop();
        SpeechInput.statusLabel.Text = string.Empty;
        SpeechInput.statusLabel.BackColor = System.Drawing.Color.Transparent;
    }
}
