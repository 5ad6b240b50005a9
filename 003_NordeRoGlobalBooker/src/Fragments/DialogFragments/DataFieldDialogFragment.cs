/*
 * Edits the content of a single DataField in a non-cancelable dialog whose title is the field's
 * description and whose keyboard follows the field's data type. The OK button stays enabled while
 * the field is optional or holds non-blank text. Pressing OK writes the raw text back into the
 * DataField object itself, hides the keyboard and then runs the callback. Because the callback
 * takes no argument, it must read the updated DataField. Cancel hides the keyboard and dismisses
 * without changing the field.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views.InputMethods;
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;
using NordeRo.GlobalBooker.Models;
using Android.Text.Method;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class DataFieldDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        readonly Action _callbackAction;
        readonly DataField _dataField;

        public DataFieldDialogFragment(DataField dataField, Action callbackAction)
        {
            _dataField = dataField;
            _callbackAction = callbackAction;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var imm = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);

            View rootView = inflater.Inflate(Resource.Layout.DataFieldDialog, container, false);

            if (Dialog?.Window != null)
            {
                Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
                Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            }

            var tvTitle = rootView.FindViewById<TextView>(Resource.Id.lblTitle);
            tvTitle.Text = _dataField?.Description;

            var etValue = rootView.FindViewById<EditText>(Resource.Id.txtValue);
            etValue.RequestFocus();
            imm.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);

            // Integer fields get a numeric keyboard and a key listener that accepts only the
            // digits 0 to 9. Decimal fields get a numeric keyboard with a decimal point. Every
            // other type falls back to plain text.
            if (_dataField.DataType == PlaceTagDataType.Integer)
            {
                etValue.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagSigned | Android.Text.InputTypes.TextFlagNoSuggestions;
                etValue.KeyListener = DigitsKeyListener.GetInstance("0123456789");
            }
            else if (_dataField.DataType == PlaceTagDataType.Decimal)
            {
                etValue.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal | Android.Text.InputTypes.TextFlagNoSuggestions;
            }
            else
            {
                etValue.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagNoSuggestions;
            }


            if (!string.IsNullOrWhiteSpace(_dataField?.FieldContent))
            {
                etValue.Append(_dataField?.FieldContent);
            }

            var tvCancel = rootView.FindViewById<TextView>(Resource.Id.btnCancel);
            var btnOk = rootView.FindViewById<TextView>(Resource.Id.btnOk);
            // Comparing with false works with the null-conditional access. An optional field
            // always starts enabled, while a mandatory field whose content is "" starts disabled.
            // The TextChanged handler below applies the same rule to the live text.
            btnOk.Enabled = _dataField?.IsMandatory == false || !string.IsNullOrWhiteSpace(_dataField?.FieldContent);

            etValue.EditorAction += (sender, args) =>
            {
                if (args.ActionId == ImeAction.Go)
                {
                    // The Go key runs the OK click handler through CallOnClick.
                    btnOk.CallOnClick();
                }
            };
            etValue.TextChanged += (sender, args) =>
            {
                btnOk.Enabled = _dataField?.IsMandatory == false || !string.IsNullOrWhiteSpace(args.Text?.ToString().Trim());
            };
            btnOk.Click += (sender, args) =>
            {
                // The untrimmed text is stored, so " 42 " is saved with its spaces. The caller's
                // DataField instance is updated before the callback runs.
                _dataField.FieldContent = etValue.Text;
                imm.HideSoftInputFromWindow(etValue.WindowToken, HideSoftInputFlags.None);
                _callbackAction?.Invoke();
                Dismiss();
            };
            tvCancel.Click += (sender, args) =>
            {
                imm.HideSoftInputFromWindow(etValue.WindowToken, HideSoftInputFlags.None);
                Dismiss();
            };


            return rootView;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
