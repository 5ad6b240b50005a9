/*
 * Lets the user pick a country from a wheel of every country name reported by the device's
 * locales, each prefixed by its flag emoji, and returns the pick through a callback. OnCreateView
 * wires the buttons and the wheel, then BindCountryPicker builds the list and preselects the
 * starting country. Done returns the current selection, cancel returns the starting country, and
 * OnDestroyView releases the wheel and the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Google.Android.Material.BottomSheet;
using Java.Util;

namespace NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments
{
    class CountryPickerBottomSheetFragment : BottomSheetDialogFragment
	{
		private string _selectedCountry;
		private string _currentSelection;
		private readonly Action<string> _callbackAction;
		private NumberPicker _countryPicker;
		private List<string> _countries = new List<string>();

		public CountryPickerBottomSheetFragment(string selectedCountry, Action<string> callbackAction)
		{
			_selectedCountry = selectedCountry;
			// Until the wheel moves, Done returns this copy of the starting name, which has no
			// flag.
			_currentSelection = _selectedCountry?.Clone() as string;
			_callbackAction = callbackAction;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View v = inflater.Inflate(Resource.Layout.CountryPickerBottomSheetFragment, container, false);

			Button btnCancel = v.FindViewById<Button>(Resource.Id.btnCancel);
			btnCancel.Click += delegate (object sender, EventArgs args)
			{
				_callbackAction?.Invoke(_selectedCountry);
				this.Dismiss();
			};

			Button btnDone = v.FindViewById<Button>(Resource.Id.btnDone);
			btnDone.Click += delegate (object sender, EventArgs args)
			{
				_callbackAction?.Invoke(_currentSelection);
				this.Dismiss();
			};

			_countryPicker = v.FindViewById<NumberPicker>(Resource.Id.countryPicker);
			_countryPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;
			_countryPicker.ValueChanged += delegate (object sender, NumberPicker.ValueChangeEventArgs args)
			{
				// Rows read as a flag, a space, then the name. Removing the first space-separated
				// token keeps the space, so a row of the French flag and "France" yields "
				// France".
				string[] flagSplit = _countries[args.NewVal].Split(' ');
				string p = _countries[args.NewVal];
				_currentSelection = p?.Replace(flagSplit[0], "");
			};

			BindCountryPicker();
			return v;
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			_countryPicker.SetDisplayedValues(null);
			_countryPicker.MinValue = 0;
			_countryPicker.MaxValue = 0;
			_countryPicker = null;

			_countries.Clear();
			_countries = null;
		}

		private void BindCountryPicker()
		{
			_countries = GetAvailableCountriesWithFlags();

			// With no starting country, the homeCountry string resource is used, and that value is
			// also what cancel returns.
			if(string.IsNullOrWhiteSpace(_selectedCountry))
			{
				_selectedCountry = Application.Context.Resources.GetString(Resource.String.homeCountry);
				_currentSelection = _selectedCountry?.Clone() as string;
			}

			BindNumberPicker(_countries.ToArray());

			if (!string.IsNullOrWhiteSpace(_selectedCountry))
			{
				// This is a case-insensitive substring match against whole rows. The first hit in
				// alphabetical order wins, and no hit falls back to row 0.
				int index = _countries.FindIndex(c => c.ToLower().Contains(_selectedCountry.ToLower()));
				_countryPicker.Value = index >= 0 ? index : 0;
			}
		}

		private void BindNumberPicker(string[] items)
		{
			// An empty array returns without touching the picker; otherwise row indexes 0 to
			// Length-1 map straight into the list.
			if (!items.Any())
			{
				return;
			}

			_countryPicker.SetDisplayedValues(items);
			_countryPicker.MinValue = 0;
			_countryPicker.MaxValue = items.Length - 1;
			_countryPicker.WrapSelectorWheel = false;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			Dialog dialog = base.OnCreateDialog(savedInstanceState);
			dialog.SetCancelable(true);
			dialog.SetCanceledOnTouchOutside(true);
			return dialog;
		}

		private List<string> GetAvailableCountriesWithFlags()
		{
			Locale[] locales = Locale.GetAvailableLocales();
			// Keyed by display name, so locales that share a country collapse into one row and
			// keep the flag of the first such locale. Locales with an empty country name are
			// skipped.
			Dictionary<string, string> countries = new Dictionary<string, string>();

			foreach (Locale locale in locales)
			{
				String country = locale.DisplayCountry;
				String flagImage = LocaleToFlagImage(locale);

				if (country.Length > 0 && !countries.ContainsKey(country))
				{
					countries.Add(country, flagImage);
				}
			}

			var sortedCountries = countries.OrderBy(pair => pair.Key);
			var sortedWithFlags = sortedCountries.Select(pair => pair.Value + " " + pair.Key);

			return sortedWithFlags.ToList();
		}

		private string LocaleToFlagImage(Locale locale)
		{
			String localeCountry = locale.Country;
			if (string.IsNullOrWhiteSpace(localeCountry))
			{
				return null;
			}

			// Each capital letter of the region code moves from its ASCII offset (0x41) to the
			// same offset from the regional indicator letter A (U+1F1E6). For "US", 'U' 0x55
			// becomes 0x55 - 0x41 + 0x1F1E6 = 0x1F1FA, and the two indicators render as a flag.
			int flagOffset = 0x1F1E6;
			int asciiOffset = 0x41;

			int firstChar = Java.Lang.Character.CodePointAt(localeCountry, 0) - asciiOffset + flagOffset;
			int secondChar = Java.Lang.Character.CodePointAt(localeCountry, 1) - asciiOffset + flagOffset;

			return char.ConvertFromUtf32(firstChar) + char.ConvertFromUtf32(secondChar);
		}
	}
}
