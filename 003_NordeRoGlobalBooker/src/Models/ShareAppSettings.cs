using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Share-the-app details from AppSession/GetShareAppDetails (the subject, the text and the
    /// link that a share carries), kept in the app-data realm with the stamp they came with.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ShareAppSettings : RealmObject
    {
        public string DataStamp { get; set; }

        public string ShareSubject { get; set; }

        public string ShareText { get; set; }

        public string ShareUrl { get; set; }
    }
}
