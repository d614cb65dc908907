public sealed partial class UsbRelay
{
	public sealed partial class RelayDevice
	{
		// 0 until SetChannelCount sets a count; then it replaces the one the device type gives.
		private int channelCount;

		public string GetSerialNumber()
		{
			return this.info.serial_number;
		}

		public int GetChannelCount()
		{
			return this.channelCount != 0 ? this.channelCount : (int)this.info.DeviceType;
		}

		public void SetChannelCount(int count)
		{
			this.channelCount = count;
		}

		/// <summary>
		/// Channels are numbered from 1; the state is kept only when the driver reports success.
		/// </summary>
		public void OpenChannel(int channel)
		{
			if (UsbRelay.OpenOneChannel(this.OpenStatus, channel) == 0)
			{
				this._channels[channel - 1] = true;
			}
		}

		public void CloseChannel(int channel)
		{
			if (UsbRelay.CloseOneChannel(this.OpenStatus, channel) == 0)
			{
				this._channels[channel - 1] = false;
			}
		}

		/// <summary>
		/// Switches every channel off and gives up the handle, which Exit then invalidates.
		/// </summary>
		public void Close()
		{
			UsbRelay.CloseAllChannels(this.OpenStatus);
			this._channels = new bool[16];
			this.OpenStatus = 0;
		}
	}
}
