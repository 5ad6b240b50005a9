/*
 * Android application subclass that, at startup, keeps the application context in a static field,
 * starts App Center analytics and crash reporting, and fills the shared GlobalBookerModel
 * singleton with the install id, version, build string and startup config. Subclasses supply the
 * config through SetStartupConfigConfig; it reaches the model only if set before the model fields
 * are assigned after the await.
 */
using System;

using Android.App;
using Android.Runtime;

using Xamarin.Essentials;
using Android.Content;

using NordeRo.GlobalBooker.Models;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace NordeRo.GlobalBooker
{
    public class GlobalBookerApplication : Application
    {
        private StartupConfig _startupConfig;
        private static Context _context;

        protected String DeviceId { get; private set; }

        /// <summary>
        /// Returns null until OnCreate has run.
        /// </summary>
        public static Context AppContext()
        {
            return _context;
        }

        public GlobalBookerApplication(IntPtr javaReference, JniHandleOwnership transfer)
        : base(javaReference, transfer)
        {

        }

        public async override void OnCreate()
        {
            base.OnCreate();            

            _context = ApplicationContext;

            AppCenter.Start(Resources.GetString(Resource.String.appcenter_token),
                typeof(Analytics), typeof(Crashes));

           // Code after this await runs later, so the model is filled after OnCreate has returned;
           // DeviceId is null if no install id comes back.
           DeviceId = (await AppCenter.GetInstallIdAsync())?.ToString();

            String version = Xamarin.Essentials.AppInfo.VersionString;
            String buildNumber = Xamarin.Essentials.AppInfo.BuildString;

            GlobalBookerModel model = GlobalBookerModel.Instance;

            model.DeviceID = DeviceId;
            model.AppVersion = version;
            model.AppTag = buildNumber.ToString();
            model.AppConfig = _startupConfig;

        }

        protected void SetStartupConfigConfig(AppStartupConfig config)
        {
            _startupConfig = new StartupConfig(config);
        }
    }
}
