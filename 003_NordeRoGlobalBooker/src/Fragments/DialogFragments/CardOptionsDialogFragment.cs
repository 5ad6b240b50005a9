/*
 * Offers card actions in a non-cancelable dialog: set as default, delete, or cancel. A null
 * default-card action hides the set-as-default button entirely, while delete and cancel are always
 * shown. The action buttons run their callback and then dismiss; cancel only dismisses.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class CardOptionsDialogFragment : DialogFragment
    {
        readonly Action _defaultCardCallbackAction;
        readonly Action _deleteCardCallbackAction;

        public CardOptionsDialogFragment(Action defaultCardCallbackAction, Action deleteCardCallbackAction)
        {
            _defaultCardCallbackAction = defaultCardCallbackAction;
            _deleteCardCallbackAction = deleteCardCallbackAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.SetTitle("");

            View rootView = inflater.Inflate(Resource.Layout.CardOptionsDialogFragment, container, false);

            var btnSetAsDefault = rootView.FindViewById<Button>(Resource.Id.btnSetAsDefault);
            // The button is still wired below, but it cannot be tapped while its visibility is
            // Gone.
            if (_defaultCardCallbackAction == null)
            {
                btnSetAsDefault.Visibility = ViewStates.Gone;
            }

            var btnDeleteCard = rootView.FindViewById<Button>(Resource.Id.btnDeleteCard);
            var btnCancel = rootView.FindViewById<Button>(Resource.Id.btnCancel);

            btnSetAsDefault.Click += (sender, args) =>
            {
                _defaultCardCallbackAction?.Invoke();
                Dismiss();
            };
            btnDeleteCard.Click += (sender, args) =>
            {
                _deleteCardCallbackAction?.Invoke();
                Dismiss();
            };
            btnCancel.Click += BtnCancel_Click;
            return rootView;
        }

        /// <summary>
        /// Named handler for the cancel button. It closes the dialog without calling either action.
        /// </summary>
        void BtnCancel_Click(object sender, EventArgs e)
        {
            Dismiss();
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
