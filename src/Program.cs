using System;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        // The dialog shows the device line only for a controller detected before it opens.
        LicenseManager.DetectController();
        Application.Run(new ActivationForm());
    }
}
