using Android.App;
using Android.OS;

namespace NordeRo.GlobalBooker.Activities
{
    /// <summary>
    /// The launcher: the first screen Android starts, and the one a tapped notification opens.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true)]
    public class SplashScreenActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
