/*
 * Keeps program-wide settings and two dialog helpers. The folder name doubles as the caption of
 * ShowMessage's boxes. The version comes from the running assembly's metadata. The relay command
 * path is read from appSettings. ShowSettingsDialog builds a modal one-line input form in code and
 * hands the text back through its ref parameter.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

public static class AppSettings
{
    public const string AppFolderName = "RDP Controller Portable";

    public static Version AppVersion
    {
        get { return Assembly.GetExecutingAssembly().GetName().Version; }
    }

    /// <summary>
    /// The command-line program that UsbRelay runs, from appSettings in the program's config file.
    /// </summary>
    public static string RelayCommandFile
    {
        // Gives null when the key is missing from the config file.
        get { return ConfigurationManager.AppSettings["RelayCommandFile"]; }
    }

    public static DialogResult ShowMessage(string text, MessageBoxButtons buttons)
    {
        return MessageBox.Show(text, AppFolderName, buttons);
    }

    /// <summary>
    /// Asks for one line of text; on OK the text comes back in value.
    /// </summary>
    public static DialogResult ShowSettingsDialog(string title, string prompt, int maxLength, ref string value, bool showCancel, bool hideText)
    {
        // Disposing the form at the end of the using block also disposes the controls added to its
        // Controls collection.
        using (Form form = new Form())
        {
            Label promptLabel = new Label { Text = prompt, Location = new Point(9, 12), AutoSize = true };
            // hideText masks the typed characters with the system password character, and
            // maxLength caps how many characters can be typed.
            TextBox textBox = new TextBox { Text = value, MaxLength = maxLength, UseSystemPasswordChar = hideText, Location = new Point(12, 32), Width = 280 };
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(136, 64) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(217, 64), Visible = showCancel };

            form.Text = title;
            form.ClientSize = new Size(304, 100);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = okButton;
            form.CancelButton = cancelButton;
            form.Controls.AddRange(new Control[] { promptLabel, textBox, okButton, cancelButton });

            // Closing the window from its title bar also gives Cancel, so value stays unchanged
            // then too.
            DialogResult result = form.ShowDialog();
            // value is written only on OK, and any other result leaves the caller's text as it
            // was.
            if (result == DialogResult.OK) value = textBox.Text;
            return result;
        }
    }
}
