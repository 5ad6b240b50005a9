/*
 * Shows a place's data fields as an editable list and returns the result through one callback. The
 * constructor fills a private list with a clone of each incoming field. OnCreateView wires the
 * toolbar, the RecyclerView and the Save button. Tapping a row either toggles a boolean in place
 * or opens an editor dialog chosen by the field's data type. Each edit refreshes the list and
 * calls EnableButtons, which keeps Save disabled while any mandatory field is blank. Save sends
 * the edited list to the callback, and back navigation sends null instead.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Utils;

using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    public class PlaceDetailFragment : Fragment, IBackButton
    {
        /// <summary>
        /// The fragment passes itself plus either the edited list (Save) or null (back or Up), so
        /// the caller can tell a cancel from a save.
        /// </summary>
        private readonly Action<PlaceDetailFragment, IList<DataField>> _onDoneAction;
        /// <summary>
        /// Holds one entry per incoming field, in the same order. The adapter, the row handler and
        /// EnableButtons all read and change this same list.
        /// </summary>
        private readonly IList<DataField> _dataFields = new List<DataField>();
        private RecyclerView _rvDataFields;
        private System.TimeZoneInfo _timeZone;
        private Button _btnSave;
        private PlaceDetailsListAdapter _placeDetailsListAdapter;

        public PlaceDetailFragment(GEOLocation pickupLocation, IList<DataField> dataFields, Action<PlaceDetailFragment, IList<DataField>> onDoneAction)
        {
            this._onDoneAction = onDoneAction;
            foreach (var field in dataFields)
            {
                // The "No" default is written onto the caller's field before cloning, so the
                // incoming object changes too. A null field reaches the list as a null entry.
                if (field?.DataType == PlaceTagDataType.Boolean && string.IsNullOrWhiteSpace(field.FieldContent))
                {
                    field.FieldContent = "No";
                }
                this._dataFields.Add(field?.Clone() as DataField);
            }
            // Kept for the date-time picker, which receives it when a DateTime row is tapped.
            this._timeZone = Utils.Utils.Instance.GetTimeZone(pickupLocation);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.PlaceDetailsFragment, null);
            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                toolbar.SetBackgroundColor(new Color(ContextCompat.GetColor(this.Activity, Resource.Color.toolbarColor)));
            }
            ((AppCompatActivity)this.Activity).SetSupportActionBar(toolbar);
            ActionBar actionBar = ((AppCompatActivity)this.Activity).SupportActionBar;
            actionBar.SetDisplayHomeAsUpEnabled(true);
            // The Up arrow takes the same path as the hardware back button, so it reports a
            // cancel.
            toolbar.NavigationClick += (_, __) => OnBackButtonClick();

            _rvDataFields = view.FindViewById<RecyclerView>(Resource.Id.rvDataFields);
            _placeDetailsListAdapter = new PlaceDetailsListAdapter(this._dataFields, field =>
            {
                switch (field.DataType)
                {
                    case PlaceTagDataType.Boolean:
                        // Only content that is exactly "No" (ordinal, case-sensitive) becomes
                        // "Yes". Anything else, such as "Yes", "yes" or "", becomes "No".
                        field.FieldContent = string.CompareOrdinal(field.FieldContent, "No") == 0 ? "Yes" : "No";
                        this._placeDetailsListAdapter?.NotifyDataSetChanged();
                        this.EnableButtons();
                        break;
                    case PlaceTagDataType.Integer:
                    case PlaceTagDataType.Decimal:
                        // Integer and Decimal rows use the same dialog as String rows. The
                        // dialog's completion callback redraws the whole list and rechecks Save.
                        new DataFieldDialogFragment(field, () =>
                        {
                            this._placeDetailsListAdapter?.NotifyDataSetChanged();
                            this.EnableButtons();
                        }).Show(this.ParentFragmentManager, "Place Data field Dialog");
                        break;
                    case PlaceTagDataType.DateTime:
                        new DataFieldTimePickerBottomSheetDialogFragment(this._timeZone, field, () =>
                        {
                            this._placeDetailsListAdapter?.NotifyDataSetChanged();
                            this.EnableButtons();
                        }).Show(this.ParentFragmentManager, "Time Selection Dialog");
                        break;
                    case PlaceTagDataType.String:
                        new DataFieldDialogFragment(field, () =>
                        {
                            this._placeDetailsListAdapter?.NotifyDataSetChanged();
                            this.EnableButtons();
                        }).Show(this.ParentFragmentManager, "Place Data field Dialog");
                        break;
                }
            });
            var layoutManager = new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false);
            this._rvDataFields.SetLayoutManager(layoutManager);
            this._rvDataFields.SetAdapter(this._placeDetailsListAdapter);
            this._rvDataFields.SetItemAnimator(new DefaultItemAnimator());

            var dividerItemDecoration = new DividerItemDecoration(_rvDataFields.Context, layoutManager.Orientation);
            this._rvDataFields.AddItemDecoration(dividerItemDecoration);

            this._btnSave = view.FindViewById<Button>(Resource.Id.btnSave);
            // Hands over the same list instance the adapter displays, with all edits made so far.
            this._btnSave.Click += (__, _) => _onDoneAction?.Invoke(this, this._dataFields);

            // Sets the initial Save state. It must run after _btnSave is assigned, because
            // EnableButtons writes to it.
            this.EnableButtons();
            return view;
        }

        /// <summary>
        /// Stops at the first mandatory field whose content is null or whitespace. For example, a
        /// mandatory field holding "  " disables Save. Null entries and an empty list leave Save
        /// enabled.
        /// </summary>
        private void EnableButtons()
        {
            var isEnabled = true;
            foreach (var drv in this._dataFields)
            {
                if (drv?.IsMandatory == true)
                {
                    if (string.IsNullOrWhiteSpace(drv?.FieldContent))
                    {
                        isEnabled = false;
                        break;
                    }
                }
            }
            _btnSave.Enabled = isEnabled;
        }

        public void OnBackButtonClick()
        {
            // A null list tells the caller the edits were abandoned.
            _onDoneAction?.Invoke(this, null);
        }
    }
}
#pragma warning restore 1591
