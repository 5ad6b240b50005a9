using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Share-the-app details from AppSession/GetShareAppDetails, kept in the app-data realm with
    /// the stamp they came with.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ShareAppSettings : RealmObject
    {
        public string DataStamp { get; set; }
    }
}
