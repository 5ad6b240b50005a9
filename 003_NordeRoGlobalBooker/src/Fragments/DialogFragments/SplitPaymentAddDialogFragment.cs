/*
 * Offers a non-cancelable menu of three text buttons for adding a split-payment participant: from
 * contacts, manually, or cancel. The first two run the matching action passed to the constructor,
 * if it is not null, and then dismiss; cancel only dismisses, so neither action runs.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class SplitPaymentAddDialogFragment : DialogFragment
    {
        private readonly Action _addFromContactsAction;

        private readonly Action _addManuallyAction;

        public SplitPaymentAddDialogFragment(Action addFromContactsAction, Action addManuallyAction)
        {
            _addFromContactsAction = addFromContactsAction;
            _addManuallyAction = addManuallyAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Clears the dialog title so only the inflated layout shows.
            Dialog.SetTitle("");

            var dialogView = inflater.Inflate(Resource.Layout.SplitPaymentAddDialogFragment, container, false);

            var btnAddFromContacts = dialogView.FindViewById<TextView>(Resource.Id.btnAddFromContacts);
            var btnAddManually = dialogView.FindViewById<TextView>(Resource.Id.btnAddManually);
            var btnCancel = dialogView.FindViewById<TextView>(Resource.Id.btnCancel);

            // The action runs before Dismiss, while the fragment is still attached.
            btnAddFromContacts.Click += (sender, args) => {
                _addFromContactsAction?.Invoke();

                Dismiss();
			};
            
            btnAddManually.Click += (sender, args) => { 
                _addManuallyAction?.Invoke();

                Dismiss();
            };
            btnCancel.Click += (sender, args) => { Dismiss(); };

            return dialogView;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);

            // Back and outside taps can't close it, so one of the three buttons must be pressed.
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            
            return dialog;
        }
    }
}
