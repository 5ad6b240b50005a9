/*
 * Asks the user to confirm a booking cancellation. The confirm button runs the caller's callback
 * and then dismisses, while the no button only dismisses. The dialog is made non-cancelable, so
 * back presses and outside touches do not close it; only these two buttons do.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;

namespace NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments
{
	public class CancelBookingBottomSheetDialogFragment : BottomSheetDialogFragment
	{
		private readonly Action _callbackAction;

		public CancelBookingBottomSheetDialogFragment(Action callbackAction)
		{
			_callbackAction = callbackAction;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View v = inflater.Inflate(Resource.Layout.CancelBookingBottomSheetFragment, container, false);

			TextView btnCancelBooking = v.FindViewById<TextView>(Resource.Id.btnCancelBooking);
			btnCancelBooking.Click += delegate (object sender, EventArgs args)
			{
				_callbackAction.Invoke();
				this.Dismiss();
			};

			TextView btnNo = v.FindViewById<TextView>(Resource.Id.btnNo);
			btnNo.Click += delegate (object sender, EventArgs args)
			{
				this.Dismiss();
			};
			return v;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			Dialog dialog = base.OnCreateDialog(savedInstanceState);
			dialog.SetCancelable(false);
			// Cancelable is set on the fragment itself as well as on the dialog it built.
			Cancelable = false;
			dialog.SetCanceledOnTouchOutside(false);
			return dialog;
		}
	}
}
