using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Registers or removes a push target. Context is what the push service addresses: the
    /// Firebase token, or the Base64 of the device ID.
    /// </summary>
    public class ConfigurePushNotificationsRequestData
    {
        public PushNotificationInstruction Instruction { get; set; }

        public string Context { get; set; }

        public PushTarget PushTarget { get; set; }

        public PushEnvironment PushEnvironment { get; set; }
    }
}
