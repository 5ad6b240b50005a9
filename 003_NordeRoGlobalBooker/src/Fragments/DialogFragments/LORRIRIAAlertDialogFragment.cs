/*
 * Shows a non-cancelable message dialog with one button labelled from the ok string resource. A
 * blank title hides the title row, and a blank message hides the message row and its separator.
 * The button runs the optional okAction, which defaults to null, and then dismisses. When no
 * action is given, the dialog works as a plain notice.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class LORRIRIAAlertDialogFragment : DialogFragment
    {
        readonly string _title, _message;
        readonly Action _okAction;

        public LORRIRIAAlertDialogFragment(string title, string message, Action okAction = null)
        {
            _title = title;
            _message = message;
            _okAction = okAction;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.SetTitle("");

            View rootView = inflater.Inflate(Resource.Layout.SingleButtonDialog, container, false);

            var btnAction = rootView.FindViewById<Button>(Resource.Id.btnAction);
            var tvDescription = rootView.FindViewById<TextView>(Resource.Id.lblDescription);
            var tvTitle = rootView.FindViewById<TextView>(Resource.Id.lblTitle);
            var titleLayout = rootView.FindViewById<LinearLayout>(Resource.Id.llTitle);
            var llDesription = rootView.FindViewById<LinearLayout>(Resource.Id.llDescription);
            var viewSeparator = rootView.FindViewById<View>(Resource.Id.Separator);

            // Both checks use IsNullOrWhiteSpace, so a title of "  " is treated as absent.
            if (string.IsNullOrWhiteSpace(_title))
            {
                titleLayout.Visibility = ViewStates.Gone;
            }
            if (string.IsNullOrWhiteSpace(_message))
            {
                llDesription.Visibility = ViewStates.Gone;
                viewSeparator.Visibility = ViewStates.Gone;
            }
            btnAction.Click += (sender, args) =>
            {
                _okAction?.Invoke();
                Dismiss();
            };

            // The label comes from resources rather than from a constructor argument, so it
            // follows the current resource configuration.
            btnAction.Text = Resources.GetString(Resource.String.ok);
            tvTitle.Text = _title;
            tvDescription.Text = _message;

            return rootView;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
