using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Device-only login settings, kept as the single LocalSettings row of the app-data realm.
    /// The password is kept so an expired session can log in again without asking.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class LocalSettings : RealmObject
    {
        public bool EnableAutoLogin { get; set; }

        public bool OpenAuthLogin { get; set; }

        public string Password { get; set; }
    }
}
