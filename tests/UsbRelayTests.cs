/*
 * Runs UsbRelay's static API against a driver double. The double is configured through
 * USB_RELAY_BOARDS, which lists boards as serial:channel count. UsbRelay keeps its boards and the
 * DevicePresent and FallbackDetected flags in statics shared across tests, so Dispose releases the
 * boards and clears both flags. Status reads a board's open-channel bit mask.
 */
using System;
using System.Linq;
using Xunit;

// UsbRelay against the driver stand-in, whose boards USB_RELAY_BOARDS names, and the command
// stand-in that the tests' config names as AppSettings.RelayCommandFile.
public class UsbRelayTests : IDisposable
{
    public UsbRelayTests()
    {
        // Board QAAMZ with 2 channels comes first, then HURTM with 8, and UsbRelay lists them in
        // that order.
        Environment.SetEnvironmentVariable("USB_RELAY_BOARDS", "QAAMZ:2,HURTM:8");
    }

    public void Dispose()
    {
        UsbRelay.ReleaseAllDevices();
        UsbRelay.DevicePresent = false;
        UsbRelay.FallbackDetected = false;
    }

    private static int Status(UsbRelay.RelayDevice device)
    {
        // -1 marks a failed read, which sets it apart from a mask of 0 with every channel off.
        int status = -1;
        return UsbRelay.GetStatus(device.OpenStatus, ref status) == 0 ? status : -1;
    }

    [Fact]
    public void DetectionListsAndOpensEveryBoard()
    {
        Assert.True(UsbRelay.IsDevicePresent());

        Assert.Equal(new[] { "QAAMZ", "HURTM" }, UsbRelay.Devices.Select(d => d.GetSerialNumber()));
        Assert.All(UsbRelay.Devices, d => Assert.True(d.OpenStatus > 0));
        Assert.False(UsbRelay.FallbackDetected);
    }

    [Fact]
    public void FirstBoardGivesItsSerialAndChannelCount()
    {
        // No IsDevicePresent call comes first here, so the first-board getters detect the boards
        // themselves.
        Assert.Equal("QAAMZ", UsbRelay.GetFirstDeviceSerial());
        Assert.Equal(2, UsbRelay.GetFirstDeviceChannelCount());

        // The set count replaces the reported 2 until it is changed again; setting 0 would bring
        // back the reported count.
        UsbRelay.SetFirstDeviceChannelCount(1);
        Assert.Equal(1, UsbRelay.GetFirstDeviceChannelCount());
    }

    [Fact]
    public void ChannelsOpenAndCloseAndOneOutOfRangeIsRefused()
    {
        UsbRelay.IsDevicePresent();
        UsbRelay.RelayDevice first = UsbRelay.Devices[0];

        UsbRelay.OpenFirstDeviceChannel(2);
        // Channel 2 is bit 1, giving a mask of 2. Channel 3 lies past the board's two channels, so
        // the driver refuses it and the mask stays 2.
        Assert.Equal(2, Status(first));
        UsbRelay.OpenFirstDeviceChannel(3);
        Assert.Equal(2, Status(first));
        UsbRelay.CloseFirstDeviceChannel(2);
        Assert.Equal(0, Status(first));
    }

    [Fact]
    public void ReconnectOpensTheBoardsAgainWithTheirChannelsOff()
    {
        UsbRelay.IsDevicePresent();
        UsbRelay.OpenFirstDeviceChannel(1);

        UsbRelay.Reconnect();

        Assert.Equal(2, UsbRelay.Devices.Count);
        // Channel 1 was on before Reconnect, yet the reopened first board reports a mask of 0.
        Assert.Equal(0, Status(UsbRelay.Devices[0]));
    }

    [Fact]
    public void ReleaseClosesEveryBoard()
    {
        UsbRelay.IsDevicePresent();
        UsbRelay.OpenFirstDeviceChannel(1);
        int handle = UsbRelay.Devices[0].OpenStatus;

        UsbRelay.ReleaseAllDevices();

        int status = 0;
        Assert.Empty(UsbRelay.Devices);
        // The released handle no longer answers, so GetStatus gives a non-zero result.
        Assert.NotEqual(0, UsbRelay.GetStatus(handle, ref status));
    }

    [Fact]
    public void WithoutBoardsTheCommandFallbackStandsInAndStays()
    {
        Assert.True(UsbRelay.IsDevicePresent());
        // With the variable removed the driver reports no board, so detection falls back to the
        // command named by AppSettings.RelayCommandFile.
        Environment.SetEnvironmentVariable("USB_RELAY_BOARDS", null);

        Assert.True(UsbRelay.IsDevicePresent());
        Assert.True(UsbRelay.FallbackDetected);
        // A board found through the command has no board object behind it: the serial is null and
        // the channel count is 0.
        Assert.Null(UsbRelay.GetFirstDeviceSerial());
        Assert.Equal(0, UsbRelay.GetFirstDeviceChannelCount());

        // Once the fallback has answered, boards that appear again are not picked up, and the
        // serial stays null.
        Environment.SetEnvironmentVariable("USB_RELAY_BOARDS", "QAAMZ:2");
        Assert.Null(UsbRelay.GetFirstDeviceSerial());
    }
}
