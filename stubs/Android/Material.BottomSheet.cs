// Stand-in for com.google.android.material.bottomsheet: a dialog fragment whose dialog is a bottom sheet.
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;

namespace Google.Android.Material.BottomSheet
{
	public class BottomSheetDialog : Dialog
	{
		public BottomSheetDialog(Context context)
			: base(context)
		{
		}

		internal override string Kind => "bottom sheet";
	}

	public class BottomSheetDialogFragment : DialogFragment
	{
		public override Dialog OnCreateDialog(Bundle savedInstanceState) => new BottomSheetDialog(Activity);
	}
}
