using System;
using System.IO;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// Talks to the controller on its serial port, one request line and one reply line each:
///   ID                         -> CONTROLLER locked(0|1) license label
///   CHECK license              -> ACCEPTED | REFUSED
///   PROGRAM license label      -> OK | ERROR
/// The controller is the licence authority: only it decides whether a new licence is accepted.
/// </summary>
public static class LicenseManager
{
    public static string LicenseKey = string.Empty;
    public static string DeviceLabel = string.Empty;

    private static string portName;
    private static string deviceLicense = string.Empty;
    private static bool deviceLocked;
    private static SerialPort port;

    /// <summary>
    /// Asks every serial port to identify itself and keeps the first controller that answers.
    /// </summary>
    public static void DetectController()
    {
        if (port != null) port.Close();
        port = null;
        portName = null;
        LicenseKey = deviceLicense = DeviceLabel = string.Empty;
        deviceLocked = false;

        foreach (string name in SerialPort.GetPortNames())
        {
            string[] fields;
            using (SerialPort probe = CreatePort(name)) fields = Exchange(probe, "ID").Split(new[] { ' ' }, 4);
            if (fields.Length == 4 && fields[0] == "CONTROLLER")
            {
                portName = name;
                deviceLocked = fields[1] == "1";
                LicenseKey = deviceLicense = fields[2];
                DeviceLabel = fields[3];
                return;
            }
        }
    }

    public static bool OpenPort(bool showError)
    {
        if (port != null && port.IsOpen) return true;
        if (portName == null) DetectController();
        if (portName != null)
        {
            port = CreatePort(portName);
            if (Exchange(port, "ID").StartsWith("CONTROLLER ")) return true;
            port.Close();
        }
        if (showError) AppSettings.ShowMessage("No controller answers - please connect the controller", MessageBoxButtons.OK);
        return false;
    }

    public static string GetControllerInfo()
    {
        return "Controller: " + DeviceLabel;
    }

    public static string GetLicenseInfo()
    {
        return "License: " + Regex.Replace(LicenseKey, "([0-9]{3})(?=[0-9])", "$1.");
    }

    public static bool IsDeviceLocked()
    {
        return deviceLocked;
    }

    /// <summary>
    /// Six groups of three digits, 18 digits in all.
    /// </summary>
    public static bool IsValidLicense(string key)
    {
        return Regex.IsMatch(key, "^[0-9]{18}\\z");
    }

    /// <summary>
    /// Asks the controller to accept LicenseKey. True when it refuses: LicenseKey then goes back
    /// to the controller's licence.
    /// </summary>
    public static bool ApplyLicense()
    {
        if (OpenPort(false) && Exchange(port, "CHECK " + LicenseKey) == "ACCEPTED") return false;

        AppSettings.ShowMessage("The controller refused the new license", MessageBoxButtons.OK);
        LicenseKey = deviceLicense;
        return true;
    }

    /// <summary>
    /// Writes the key and the label to the controller; an empty label keeps the controller's own.
    /// </summary>
    public static void ProgramDevice(string key, bool showMessage, string label)
    {
        if (!OpenPort(showMessage)) return;
        if (label == string.Empty) label = DeviceLabel;

        bool programmed = Exchange(port, "PROGRAM " + key + " " + label) == "OK";
        if (programmed)
        {
            LicenseKey = deviceLicense = key;
            DeviceLabel = label;
        }
        if (showMessage) AppSettings.ShowMessage(programmed ? "Controller programmed" : "Programming the controller failed", MessageBoxButtons.OK);
    }

    /// <summary>
    /// Programs the controller connected now with the label read from the first one and key.
    /// </summary>
    public static void CloneDevice(string key, bool showMessage)
    {
        string label = DeviceLabel;
        DetectController();
        ProgramDevice(key, showMessage, label);
    }

    private static SerialPort CreatePort(string name)
    {
        return new SerialPort(name) { ReadTimeout = 500, WriteTimeout = 500 };
    }

    /// <summary>
    /// Sends one request line and returns the reply line, or an empty string when none comes.
    /// </summary>
    private static string Exchange(SerialPort serialPort, string request)
    {
        try
        {
            if (!serialPort.IsOpen) serialPort.Open();
            serialPort.DiscardInBuffer();
            serialPort.WriteLine(request);
            return serialPort.ReadLine().TrimEnd('\r');
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is TimeoutException || e is InvalidOperationException)
        {
            return string.Empty;
        }
    }
}
