using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The app version sent with every login; the values are read from the model on each use.
    /// </summary>
    public class AppInfo
    {
        private static readonly Lazy<AppInfo> Lazy = new Lazy<AppInfo>(() => new AppInfo());

        public static AppInfo Instance => Lazy.Value;

        public string AppVersion => GlobalBookerModel.Instance.AppVersion;

        public string AppTag => GlobalBookerModel.Instance.AppTag;
    }
}
