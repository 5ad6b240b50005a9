/*
 * Shows the disclaimer text from the app configuration in a standard alert. Pressing OK saves that
 * text, together with its data stamp, in storage under the disclaimer key and then dismisses.
 * Tapping outside closes the alert without saving anything.
 */
using Android.App;
using Android.Content;
using Android.OS;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class DisclaimerDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        public DisclaimerDialogFragment() { }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            AlertDialog alertDialog = builder.SetMessage(GlobalBookerModel.Instance?.AppConfiguration?.Disclaimer)
                            .SetTitle(Resource.String.disclaimer)
                            .SetPositiveButton(Android.Resource.String.Ok,
                            (sender, args) =>
                            {
                                // Text and stamp are read again from the shared model when OK is
                                // tapped, so the saved record matches the configuration current at
                                // that moment.
                                LORRIRIAStorageManager.Instance.Set<Disclaimer>(StorageKeys.Disclaimer, new Disclaimer
                                {
                                    Data = GlobalBookerModel.Instance?.AppConfiguration?.Disclaimer,
                                    DataStamp = GlobalBookerModel.Instance?.AppConfiguration?.DisclaimerDataStamp
                                });
                                Dismiss();
                            })
                            .Create();
            alertDialog.SetCanceledOnTouchOutside(true);
            return alertDialog;
        }
    }
}
