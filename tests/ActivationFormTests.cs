/*
 * Drives ActivationForm through its named controls against a controller process. Connect starts
 * ./controller on a serial port path and waits for its first output line. Disconnect kills the
 * process and returns its request and reply log for the assertions. Modal message boxes are
 * answered by a timer inside Click. Tests run one at a time because LicenseManager keeps its state
 * in static fields and several tests reuse the same port path. Dispose kills controllers still
 * running and disposes every open form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The dialog and LicenseManager as Program joins them, against the controller stand-in.
public class ActivationFormTests : IDisposable
{
    /// <summary>
    /// NewLicense differs from License only in its last digit, so the update test passes only if
    /// the form compares all 18 digits.
    /// </summary>
    private const string License = "123456789012345678";
    private const string NewLicense = "123456789012345679";
    private readonly List<Process> controllers = new List<Process>();

    private Process Connect(string port, string label, string license, bool locked)
    {
        // The label is quoted so that "Bench rig" reaches the process as one argument. The last
        // argument is 1 for a locked controller and 0 otherwise.
        Process controller = Process.Start(new ProcessStartInfo("./controller", port + " \"" + label + "\" " + license + (locked ? " 1" : " 0"))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        // Blocks until the process prints its first line. That line is consumed here, so it is not
        // part of what Disconnect returns.
        controller.StandardOutput.ReadLine();
        controllers.Add(controller);
        return controller;
    }

    // Disconnects the controller and returns what it printed: each request and its reply.
    private static string Disconnect(Process controller)
    {
        // kill with no signal option sends SIGTERM. The log is read only afterwards, because
        // ReadToEnd returns only once the process has closed its output.
        Process.Start("kill", controller.Id.ToString()).WaitForExit();
        string output = controller.StandardOutput.ReadToEnd();
        controller.WaitForExit();
        return output;
    }

    public void Dispose()
    {
        // HasExited filters out controllers a test already disconnected. ToList copies the form
        // list first, because disposing a form removes it from Application.OpenForms while that
        // list is being walked.
        foreach (Process controller in controllers.Where(c => !c.HasExited)) Disconnect(controller);
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
    }

    private static ActivationForm Open()
    {
        // Follows Program.Main's order. Show and DoEvents let the form load and lay out, so
        // Visible and Text are settled before the asserts.
        LicenseManager.DetectController();
        ActivationForm form = new ActivationForm();
        form.Show();
        Application.DoEvents();
        return form;
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
        // Searches nested containers as well. Single throws when a name is missing or used twice.
        return (T)form.Controls.Find(name, true).Single();
    }

    private static TextBox[] KeyBoxes(Form form)
    {
        // The six boxes in the order the key is typed, which is not the numeric order of their
        // names.
        return new[] { "textBox19", "textBox23", "textBox21", "textBox22", "textBox20", "textBox24" }.Select(name => Find<TextBox>(form, name)).ToArray();
    }

    private static void TypeKey(Form form, string key)
    {
        TextBox[] boxes = KeyBoxes(form);
        for (int i = 0; i < boxes.Length; i++)
        {
            // Each box is focused and the message queue pumped before it gets its three digits, as
            // when typing by hand. For example, box 2 takes key characters 3 to 5.
            boxes[i].Focus();
            Application.DoEvents();
            boxes[i].Text = key.Substring(i * 3, 3);
        }
        Application.DoEvents();
    }

    // Clicks the button and answers each modal window it opens with the next of the answers;
    // returns the texts those windows showed.
    private static List<string> Click(Form form, string button, params DialogResult[] answers)
    {
        List<string> shown = new List<string>();
        using (Timer timer = new Timer { Interval = 50 })
        {
            // The tick runs on the UI thread while the modal window's own message loop is running,
            // so it can find that window and end it by setting DialogResult.
            timer.Tick += (sender, e) =>
            {
                // Only windows whose result is still None are taken, so a window already answered
                // is not counted twice.
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
                if (modal == null) return;
                // When the window has a private msgbox_text field, that gives the message;
                // otherwise the window's title is recorded.
                FieldInfo text = modal.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                shown.Add(text != null ? (string)text.GetValue(modal) : modal.Text);
                // The n-th window shown gets the n-th answer. A window with no answer left would
                // throw IndexOutOfRangeException inside the tick.
                modal.DialogResult = answers[shown.Count - 1];
            };
            timer.Start();
            // PerformClick returns only after the button's handler has finished, modal windows
            // included, so the timer stops only then.
            Find<Button>(form, button).PerformClick();
        }
        Application.DoEvents();
        return shown;
    }

    [Fact]
    public void StartShowsTheTitleAndTheControllersLine()
    {
        Connect("/dev/ttyUSBtest0", "Bench rig", License, false);
        ActivationForm form = Open();

        Assert.Equal("RDP Controller Portable Version 1.0.0", Find<Label>(form, "label5").Text);
        // The two parts are joined with no separator. A dot follows every third digit that has
        // another digit after it, so 123456789012345678 becomes 123.456.789.012.345.678.
        Assert.Equal("Controller: Bench rigLicense: 123.456.789.012.345.678", Find<Label>(form, "label26").Text);
        Assert.True(Find<Button>(form, "button3").Visible && Find<Button>(form, "button2").Visible);
    }

    [Fact]
    public void LockedControllerHidesCloneAndDownload()
    {
        Connect("/dev/ttyUSBtest0", "Bench rig", License, true);
        ActivationForm form = Open();

        Assert.False(Find<Panel>(form, "panel4").Visible);
    }

    [Fact]
    public void KeyEntryTakesDigitsMovesOnAndChecksTheKey()
    {
        Connect("/dev/ttyUSBtest0", "Bench rig", License, false);
        ActivationForm form = Open();
        TextBox[] boxes = KeyBoxes(form);
        Label error = Find<Label>(form, "label1");
        Button update = Find<Button>(form, "button6");

        // KeyBox_KeyDown is private, so it is invoked by reflection with a built KeyEventArgs, and
        // SuppressKeyPress tells whether the key was refused.
        MethodInfo keyDown = typeof(ActivationForm).GetMethod("KeyBox_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
        Func<Keys, bool> swallowed = key =>
        {
            KeyEventArgs args = new KeyEventArgs(key);
            keyDown.Invoke(form, new object[] { boxes[0], args });
            return args.SuppressKeyPress;
        };
        Assert.True(swallowed(Keys.A));
        Assert.False(swallowed(Keys.D7) || swallowed(Keys.NumPad7) || swallowed(Keys.Back));

        boxes[0].Focus();
        Application.DoEvents();
        // Three digits fill a box and move the focus on to the next one.
        boxes[0].Text = "123";
        Application.DoEvents();
        Assert.True(boxes[1].Focused);

        TypeKey(form, License);
        Assert.Equal("New license has to be different than the current one", error.Text);
        Assert.True(error.Visible && !update.Visible);

        // The last character is not a digit, so the key fails the 18-digit check.
        TypeKey(form, "12345678901234567!");
        Assert.Equal("New license is not valid license key", error.Text);
        Assert.True(error.Visible && !update.Visible);

        TypeKey(form, NewLicense);
        Assert.True(update.Visible && !error.Visible);
        Assert.Equal("Update", update.Text);
    }

    [Fact]
    public void UpdateEndsWithTheControllersRefusalAndKeepsTheDialogOpen()
    {
        Process controller = Connect("/dev/ttyUSBtest0", "Bench rig", License, false);
        ActivationForm form = Open();
        TypeKey(form, NewLicense);

        // The controller answers CHECK with REFUSED. ApplyLicense then shows its message and sets
        // LicenseKey back to the controller's licence, and the dialog stays open.
        List<string> shown = Click(form, "button6", DialogResult.OK);

        Assert.Equal(new[] { "The controller refused the new license" }, shown);
        Assert.True(form.Visible);
        Assert.Equal(License, LicenseManager.LicenseKey);
        // The log writes each request after "> " and its reply after "< ", one per line.
        Assert.Contains("> CHECK " + NewLicense + "\n< REFUSED", Disconnect(controller));
    }

    [Fact]
    public void UpdateWithNoControllerTellsTheUser()
    {
        // No controller is connected, so detection finds no port and OpenPort shows its error.
        ActivationForm form = Open();
        TypeKey(form, NewLicense);

        List<string> shown = Click(form, "button6", DialogResult.OK);

        Assert.Equal(new[] { "No controller answers - please connect the controller" }, shown);
        Assert.True(form.Visible);
    }

    [Fact]
    public void CloneProgramsTheNextControllerWithTheFirstOnesLabelAndLicense()
    {
        Process first = Connect("/dev/ttyUSBtest0", "Bench rig", License, false);
        ActivationForm form = Open();
        // The first controller is gone before the clone. CloneDevice must therefore keep the label
        // read at Open and detect the second controller on ttyUSBtest1.
        Disconnect(first);
        Process second = Connect("/dev/ttyUSBtest1", "Spare", "999888777666555444", false);

        // Answering No to the confirmation leaves the dialog open.
        Click(form, "button3", DialogResult.No);
        Assert.True(form.Visible);

        List<string> shown = Click(form, "button3", DialogResult.Yes, DialogResult.OK);

        // The doubled space is part of the message text and must match exactly.
        Assert.Equal(new[] { "Are you sure you want  to clone controller label and license?", "Controller programmed" }, shown);
        Assert.True(form.IsDisposed);
        Assert.Contains("> PROGRAM " + License + " Bench rig\n< OK", Disconnect(second));
    }

    [Fact]
    public void DownloadProgramsTheCurrentLicenseAndKeepsTheLabel()
    {
        Process controller = Connect("/dev/ttyUSBtest0", "Bench rig", License, false);
        ActivationForm form = Open();

        List<string> shown = Click(form, "button2", DialogResult.OK);

        Assert.Equal(new[] { "Controller programmed" }, shown);
        Assert.True(form.Visible);
        Assert.Contains("> PROGRAM " + License + " Bench rig\n< OK", Disconnect(controller));
    }

    [Fact]
    public void CancelClosesTheDialog()
    {
        ActivationForm form = Open();

        // The cancel button opens no window, so no answers are passed.
        Click(form, "button1");

        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void ValidLicenseIsSixGroupsOfThreeDigits()
    {
        // Leading zeros count as digits.
        Assert.True(LicenseManager.IsValidLicense("000999123456789012"));
        Assert.False(LicenseManager.IsValidLicense("12345678901234567"));
        Assert.False(LicenseManager.IsValidLicense("1234567890123456789"));
        Assert.False(LicenseManager.IsValidLicense("123.456.789.012.345.678"));
        Assert.False(LicenseManager.IsValidLicense("12345678901234567a"));
        // \z also rejects a trailing newline, which $ would let through.
        Assert.False(LicenseManager.IsValidLicense("123456789012345678\n"));
    }

    [Fact]
    public void ProgramDeviceWritesTheKeyAndAnEmptyLabelKeepsTheControllers()
    {
        Connect("/dev/ttyUSBtest0", "Bench rig", License, false);
        // ProgramDevice needs a detected port. Detecting again after each call reads the licence
        // and label back from the controller itself, not from the values ProgramDevice stored.
        LicenseManager.DetectController();

        LicenseManager.ProgramDevice(NewLicense, false, string.Empty);
        LicenseManager.DetectController();
        Assert.Equal(NewLicense, LicenseManager.LicenseKey);
        Assert.Equal("Bench rig", LicenseManager.DeviceLabel);

        LicenseManager.ProgramDevice(NewLicense, false, "Line 2");
        LicenseManager.DetectController();
        Assert.Equal("Line 2", LicenseManager.DeviceLabel);
    }
}
