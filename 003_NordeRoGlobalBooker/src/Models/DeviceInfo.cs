using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The device sent with every login; the values are read from the model on each use.
    /// </summary>
    public class DeviceInfo
    {
        private static readonly Lazy<DeviceInfo> Lazy = new Lazy<DeviceInfo>(() => new DeviceInfo());

        public static DeviceInfo Instance => Lazy.Value;

        public string DeviceID => GlobalBookerModel.Instance.DeviceID;

        public string DeviceType => "Android";
    }
}
