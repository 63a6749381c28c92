using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalleDor;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts Form1 as Program does, on a settings folder of its own, and drives its controls.
/// </summary>
public static class Ui
{
    static Ui()
    {
        // No sound card here: Mono's beeps would keep pool threads busy for seconds, so ALSA
        // gets its null device.
        string alsa = Path.Combine(Path.GetTempPath(), "mdqp-null-alsa.conf");
        File.WriteAllText(alsa, "pcm.!default { type null }\n");
        Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", alsa);
    }

    public static Form1 Start(string call = "K3MD", string county = "Howard")
    {
        // A window a test left open must not tick on the next test's log.
        foreach (Form1 open in Application.OpenForms.OfType<Form1>().ToList())
            open.Close();
        string dir = Path.Combine(Path.GetTempPath(), "mdqp-tests", Guid.NewGuid().ToString("N"), "MD-QSO-Party");
        Directory.CreateDirectory(dir);
        MainWorker.userPathSettings = dir;
        MainWorker.userPathFile = Path.Combine(dir, "MDQSOPartyLog.db");
        // As under Application.Run, the worker's completion comes back on this (the UI) thread.
        System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

        Variables.userPasswordStatus = "";
        Variables.currentBand = "20";
        Variables.currentMode = "SSB";
        MainWorker.AllowDuplicates = false;
        Form1 form = new Form1();
        form.Show();
        Pump();
        Variables.userCall = call;
        Variables.userCounty = county;
        return form;
    }

    /// <summary>Restarts on the same settings folder, as a second start of the program would.</summary>
    public static Form1 Restart(Form1 form)
    {
        form.Close();
        Pump();
        Form1 again = new Form1();
        again.Show();
        Pump();
        return again;
    }

    public static T Get<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    public static T Field<T>(Form1 form, string name)
    {
        return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    public static ToolStripMenuItem Menu(Form1 form, string name)
    {
        return Field<ToolStripMenuItem>(form, name);
    }

    public static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
            .Invoke(target, args);
    }

    public static void Pump(int ms = 100)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
    }

    /// <summary>Types a key into a box through its own KeyPress handler.</summary>
    public static KeyPressEventArgs Key(Form1 form, string box, char key, string handler = "ThisFormTxtEntryKeypressGeneric")
    {
        TextBox tb = Get<TextBox>(form, box);
        tb.Focus();
        KeyPressEventArgs e = new KeyPressEventArgs(key);
        Call(form, handler, tb, e);
        return e;
    }

    /// <summary>Fills the boxes and presses Enter in the call box; waits until the log has the new count.</summary>
    public static void Log(Form1 form, string call, string state, string county = "")
    {
        int before = QSOList.QSOlist.Count;
        Get<TextBox>(form, "txtEntryCall").Text = call;
        Get<TextBox>(form, "txtEntrySpcNum").Text = state;
        Get<TextBox>(form, "txtEntryCountyR").Text = county;
        Key(form, "txtEntryCall", '\r');
        WaitFor(() => QSOList.QSOlist.Count > before && !Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker1").IsBusy);
    }

    public static void WaitFor(Func<bool> done, int ms = 5000)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (!done() && DateTime.Now < end) Pump(20);
        Pump(50);
    }

    /// <summary>Runs action; every MessageBox it opens is answered with the given button and its text returned.</summary>
    public static string AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
    {
        string text = "";
        Timer t = new Timer { Interval = 100 };
        t.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.GetType().Name.Contains("MessageBox"))
                {
                    text += f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f) + "\n";
                    f.DialogResult = answer;
                    f.Close();
                }
        };
        t.Start();
        try { action(); } finally { t.Stop(); t.Dispose(); }
        return text;
    }
}
