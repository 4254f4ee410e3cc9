using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Namecard3;
using namecard3.Properties;
using Xunit;

// One UI thread at a time, and one set of user settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs a Login window modally on the UI thread, as the program does, and drives it step by step from
// a timer: each step runs on every tick until it returns true. Message boxes are closed as they
// open and their captions kept in order.
public sealed class Ui
{
    public Login Form;
    public DialogResult Result;
    public readonly List<string> Captions = new List<string>();

    // Mono posts every await's continuation to the first thread that made a form, so all forms
    // share one UI thread, as in the program.
    private static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();

    static Ui()
    {
        var thread = new Thread(() =>
        {
            foreach (Action action in uiWork.GetConsumingEnumerable()) action();
        });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    public static Ui Run(params Func<Ui, bool>[] steps)
    {
        var ui = new Ui();
        Exception error = null;
        var done = new ManualResetEventSlim();
        uiWork.Add(() =>
        {
            try
            {
                ui.Form = new Login();
                ui.Result = ShowDialog(ui, steps);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            done.Set();
        });
        if (!done.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException("the UI thread is stuck");
        if (error != null) throw error;
        return ui;
    }

    private static DialogResult ShowDialog(Ui ui, Func<Ui, bool>[] steps)
    {
        int step = 0;
        DateTime end = DateTime.Now.AddSeconds(30);
        using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    ui.Captions.Add(box.Text);
                    box.Close();
                }
                if (step < steps.Length && steps[step](ui)) step++;
                if (DateTime.Now > end)
                {
                    timer.Stop();
                    foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToList()) open.Close();
                }
            };
            timer.Start();
            return ui.Form.ShowDialog();
        }
    }

    public void AssertLoggedIn(string id)
    {
        Assert.Equal(DialogResult.OK, Result);
        Assert.Equal(id, Form.LoggedInUserID);
    }

    public static T Get<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    // A click as the user makes it, posted so that the step returns before a dialog opens.
    public static bool Click(Form form, string name)
    {
        Control control = Get<Control>(form, name);
        MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
        form.BeginInvoke(new Action(() => onClick.Invoke(control, new object[] { EventArgs.Empty })));
        return true;
    }

    public static Form Open(string caption)
    {
        return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == caption);
    }

    // Types into the InputBox with this caption and presses OK, once it is open.
    public static bool Answer(string caption, string text)
    {
        Form box = Open(caption);
        if (box == null) return false;
        box.Controls.OfType<TextBox>().Single().Text = text;
        box.BeginInvoke(new Action(box.AcceptButton.PerformClick));
        return true;
    }

    // Nothing remembered, as at a first start.
    public static void ResetSettings()
    {
        Settings.Default.SavedUserID = "";
        Settings.Default.SavedUserPassword = "";
        Settings.Default.AutoLogin = false;
        Settings.Default.Save();
    }
}
