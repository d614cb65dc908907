/*
 * Collects a replacement license key as six three-character groups and revalidates it through
 * LicenseManager on every edit. Update appears only when all groups are full and the key is valid.
 * Focus moves to the next group when one fills, and a group is cleared whenever it is entered.
 * Update stores the key in LicenseManager.LicenseKey, then prompts for a label and programs the
 * device, unless ApplyLicense returns true. The device panel offers Download and Clone and is
 * hidden for a locked device.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;

#region ................................ ActivationForm ........................
public sealed partial class ActivationForm : Form
{
    public bool IsLicensed = false;
    public bool IsBlocked = false;
    /// <summary>
    /// The key box that last received focus; the auto-advance step in KeyBox_TextChanged reads it
    /// to pick the next box.
    /// </summary>
    private TextBox activeTextBox;

    public ActivationForm()
    {
        InitializeComponent();

        //
        // Form Name
        //
        titleLabel.Text = AppSettings.AppFolderName + " " +
                          "Version" + " " +
                          AppSettings.AppVersion.Major.ToString() + "." +
                          AppSettings.AppVersion.Minor.ToString() + "." +
                          AppSettings.AppVersion.Build.ToString();

        //
        // Display controller label
        //
        if (LicenseManager.LicenseKey != string.Empty)
        {
            // Controller and license details are shown only when a key is already stored.
            deviceInfoLabel.Text = LicenseManager.GetControllerInfo() + StringLookup.Get(-573520934) + LicenseManager.GetLicenseInfo();
        }

        LicenseManager.DetectController();

        // A locked device hides Download and Clone, leaving only key entry.
        if (LicenseManager.IsDeviceLocked()) devicePanel.Hide();
    }

    private string GetKey()
    {
        // Joins the groups in order with no separators, so six full groups give an 18-character
        // key.
        return keyBox1.Text + keyBox2.Text + keyBox3.Text + keyBox4.Text + keyBox5.Text + keyBox6.Text;
    }

    private void ShowError(string message)
    {
        errorLabel.Text = message;
        errorLabel.Show();
        // Hiding Update here keeps any error state from allowing an update until a later edit
        // clears it.
        updateButton.Hide();
    }

    private void KeyBox_KeyDown(object sender, KeyEventArgs e)
    {
        // 48–57 are the top-row keys D0–D9 and 96–105 are NumPad0–NumPad9; digits pass through
        // untouched.
        if (e.KeyValue >= 48 && e.KeyValue <= 57) return;
        if (e.KeyValue >= 96 && e.KeyValue <= 105) return;
        // Every other key is swallowed except Enter, Backspace and the left and right arrows, so
        // editing and cursor movement still work.
        e.SuppressKeyPress = e.KeyCode != Keys.Enter && e.KeyCode != Keys.Back && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right;
    }

    private void KeyBox_Enter(object sender, EventArgs e)
    {
        activeTextBox = sender as TextBox;
        // Clearing on entry means a revisited group is retyped from scratch; the clear itself
        // raises TextChanged.
        activeTextBox.Text = string.Empty;
    }

    private void KeyBox_TextChanged(object sender, EventArgs e)
    {
        string key = GetKey();
        // Tested before validity, so a key equal to the stored one always shows this message.
        if (key == LicenseManager.LicenseKey)
        {
            ShowError("New license has to be different than the current one");
            return;
        }

        // The Enabled flag also serves as the validity result read in the completeness check
        // below.
        updateButton.Enabled = LicenseManager.IsValidLicense(key);

        // Groups 123,456,789,012,345,67 fail this test, so both the error and Update are hidden
        // until the last digit arrives.
        if (keyBox1.Text.Length == 3 &&
            keyBox2.Text.Length == 3 &&
            keyBox3.Text.Length == 3 &&
            keyBox4.Text.Length == 3 &&
            keyBox5.Text.Length == 3 &&
            keyBox6.Text.Length == 3)
        {
            if (string.Empty.Contains(key) || !updateButton.Enabled) ShowError("New license is not valid license key");
            else
            {
                errorLabel.Hide();
                updateButton.Text = "Update";
                updateButton.Show();
            }
        }
        else
        {
            errorLabel.Hide();
            updateButton.Hide();
        }

        //
        // Field behavior
        //
        if (activeTextBox.Text.Length == 3)
        {
            // keyBox6 has no successor, so focus stays there once it fills.
            if (activeTextBox == keyBox1) { keyBox2.Focus(); return; }
            if (activeTextBox == keyBox2) { keyBox3.Focus(); return; }
            if (activeTextBox == keyBox3) { keyBox4.Focus(); return; }
            if (activeTextBox == keyBox4) { keyBox5.Focus(); return; }
            if (activeTextBox == keyBox5) { keyBox6.Focus(); return; }
        }
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void ActivationForm_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    private void CloneButton_Click(object sender, EventArgs e)
    {
        if (AppSettings.ShowMessage("Are you sure you want  to clone controller label and license?",
                                    MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
        {
            Cursor = Cursors.WaitCursor;
            // Clones with the stored key, not the one typed into the boxes.
            LicenseManager.CloneDevice(LicenseManager.LicenseKey, true);
            Close();
        }
    }

    private void DownloadButton_Click(object sender, EventArgs e)
    {
        Cursor = Cursors.WaitCursor;
        // Programs with the stored key and an empty label.
        LicenseManager.ProgramDevice(LicenseManager.LicenseKey, true, string.Empty);
        Cursor = Cursors.Default;
    }

    private void UpdateButton_Click(object sender, EventArgs e)
    {
        //
        // Connect to port
        //

        if (!LicenseManager.OpenPort(true)) return;

        Cursor = Cursors.WaitCursor;

        //
        // Get key
        //
        LicenseManager.LicenseKey = GetKey();

        // A true result ends the handler without the label prompt and leaves the form open.
        if (LicenseManager.ApplyLicense()) return;

        string label = LicenseManager.DeviceLabel;
        // Repeats until the dialog returns OK with a non-blank label; cancelling returns after
        // LicenseKey has already been replaced.
        while (true)
        {
            if (AppSettings.ShowSettingsDialog("Enter new label", "Label", 40, ref label, true, false) != DialogResult.OK)
            {
                return;
            }

            label = label.Trim();
            if (label != string.Empty) break;

            AppSettings.ShowMessage("Label is a required field - please enter label", MessageBoxButtons.OK);
        }

        Cursor = Cursors.WaitCursor;
        // Programs the device with the new key and the chosen label.
        LicenseManager.ProgramDevice(LicenseManager.LicenseKey, true, label);

        Close();
    }

    private void ActivationForm_Shown(object sender, EventArgs e)
    {
        // Starts entry at the first group, whose Enter handler clears it.
        keyBox1.Focus();
    }
}
#endregion
