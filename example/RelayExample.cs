using System;

// The host's part of UsbRelay: detects the board, shows the first one, switches the channel
// given on the command line on and off, reconnects and releases everything.
internal static class RelayExample
{
    private static void Main(string[] args)
    {
        int channel = args.Length > 0 ? int.Parse(args[0]) : 1;

        Console.WriteLine("Board present: " + UsbRelay.IsDevicePresent() + (UsbRelay.FallbackDetected ? " (found by the command fallback)" : string.Empty));
        Console.WriteLine("First board: serial " + UsbRelay.GetFirstDeviceSerial() + ", " + UsbRelay.GetFirstDeviceChannelCount() + " channel(s)");
        UsbRelay.OpenFirstDeviceChannel(channel);
        Console.WriteLine("Channel " + channel + " opened: status " + Status());
        UsbRelay.CloseFirstDeviceChannel(channel);
        Console.WriteLine("Channel " + channel + " closed: status " + Status());
        UsbRelay.Reconnect();
        Console.WriteLine("Reconnected: " + UsbRelay.Devices.Count + " board(s)");
        UsbRelay.ReleaseAllDevices();
        Console.WriteLine("Released: " + UsbRelay.Devices.Count + " board(s)");
    }

    // The open channels of the first board as a bit mask, channel 1 lowest.
    private static string Status()
    {
        int status = 0;
        return UsbRelay.GetStatus(UsbRelay.Devices[0].OpenStatus, ref status) == 0 ? Convert.ToString(status, 2) : "not available";
    }
}
