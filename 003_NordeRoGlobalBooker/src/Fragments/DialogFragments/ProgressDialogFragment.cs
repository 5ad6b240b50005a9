/*
 * Shows a progress layout in a borderless dialog that the user cannot dismiss. OnCreateView
 * inflates the layout, makes the window background transparent and removes the title.
 * OnCreateDialog turns off back-press and outside-touch cancelling, so the dialog stays until the
 * code that showed it calls Dismiss.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using AndroidX.Fragment.App;
using Exception = System.Exception;
using Android.Views.Animations;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class ProgressDialogFragment : DialogFragment
    {
        public ProgressDialogFragment() { }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            var view = inflater.Inflate(Resource.Layout.ProgressDialogFragment, container, false);

            if (Dialog?.Window != null)
            {
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            }

            return view;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            // Both flags are set, so neither the back button nor a touch outside closes the
            // progress view.
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
