/*
 * Exposes the shared model's device ID and a device type always reported as Android.
 */
namespace NordeRo.GlobalBooker.Models {
    public class DeviceIdentifier {
        public string DeviceID { get { return GlobalBookerModel.Instance.DeviceID; } }
        public string DeviceType { get { return "Android"; } }
    }
}
