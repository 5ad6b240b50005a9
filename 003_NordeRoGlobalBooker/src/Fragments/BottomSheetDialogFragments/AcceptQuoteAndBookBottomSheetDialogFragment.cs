/*
 * Shows a bottom sheet that cannot be cancelled, with a title and buttons to accept, accept with a
 * tip, or cancel. The choice goes to the caller's callback as false for a plain accept or true for
 * an accept with a tip, and cancel reports nothing. On construction it subscribes to
 * FragmentsManager's OnAddressActivityFragment event, whose handler dismisses the sheet. It also
 * schedules a one-off call, 100 ms later, that passes the given activity and the
 * AddressSelectionFragment type to FragmentsManager.ForceCloseFragment. OnDestroy removes the
 * event subscription.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Google.Android.Material.BottomSheet;
using NordeRo.GlobalBooker.Managers;

namespace NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments
{
    public class AcceptQuoteAndBookBottomSheetDialogFragment : BottomSheetDialogFragment
	{
		private string _title;
		private readonly Action<bool> _callbackAction;
		private AndroidX.AppCompat.App.AppCompatActivity _activity;
		private Handler _addressSelectionCheckHandler;
		private readonly Java.Lang.Runnable _addressSelectionCheckRunnable;
		private readonly string _tipString;

		public AcceptQuoteAndBookBottomSheetDialogFragment(string title, Action<bool> callbackAction, AppCompatActivity activity, string tipString)
		{
			_title = title;
			_callbackAction = callbackAction;
			_activity = activity;
			// Created without a looper argument, this Handler posts to the looper of the thread
			// running the constructor, so the delayed check runs on that thread.
			_addressSelectionCheckHandler = new Handler();
			_addressSelectionCheckRunnable = new Java.Lang.Runnable(CheckActiveFragment);
			// FragmentsManager.Instance outlives this sheet, so this handler must be removed in
			// OnDestroy; otherwise a destroyed sheet would still get Dismiss calls.
			FragmentsManager.Instance.OnAddressActivityFragment += OnAddressActivityFragmentRaised;
			_addressSelectionCheckHandler.PostDelayed(_addressSelectionCheckRunnable, 100);
			_tipString = tipString;
		}

        private void CheckActiveFragment() {
            FragmentsManager.Instance.ForceCloseFragment(_activity, typeof(AddressSelectionFragment));
        }

        private void OnAddressActivityFragmentRaised(object sender, EventArgs args)
        {
            this.Dismiss();
        }

        public override void OnDestroy()
        {
            FragmentsManager.Instance.OnAddressActivityFragment -= OnAddressActivityFragmentRaised;
            base.OnDestroy();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View v = inflater.Inflate(Resource.Layout.AcceptQuoteAndBookBottomSheetFragmentLayout, container, false);

			TextView lblTitle = v.FindViewById<TextView>(Resource.Id.lblTitle);
			lblTitle.Text = _title;

			TextView btnAcceptAndBook = v.FindViewById<TextView>(Resource.Id.btnAcceptAndBook);
			TextView btnAcceptAndBookWithTip = v.FindViewById<TextView>(Resource.Id.btnAcceptAndBookWithTip);

			btnAcceptAndBook.Click += delegate (object sender, EventArgs args)
			{
				_callbackAction.Invoke(false);
				this.Dismiss();
			};

			// A null or blank tip string adds no click handler and leaves the tip button with its
			// layout-defined visibility. Otherwise the button's text is the
			// accept_and_book_with_tip format filled in with the tip string.
			if (!string.IsNullOrWhiteSpace(_tipString))
			{
				btnAcceptAndBookWithTip.Visibility = ViewStates.Visible;
				btnAcceptAndBookWithTip.Text = string.Format(Resources.GetString(Resource.String.accept_and_book_with_tip), _tipString);
				btnAcceptAndBookWithTip.Click += delegate (object sender, EventArgs args)
				{
					_callbackAction.Invoke(true);
					this.Dismiss();
				};
			}

			TextView btnCancel = v.FindViewById<TextView>(Resource.Id.btnCancel);
			btnCancel.Click += delegate (object sender, EventArgs args)
			{
				this.Dismiss();
			};
			return v;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			Dialog dialog = base.OnCreateDialog(savedInstanceState);
			dialog.SetCancelable(false);
			Cancelable = false;
			dialog.SetCanceledOnTouchOutside(false);
			return dialog;
		}
	}
}
