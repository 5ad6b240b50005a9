/*
 * Builds one flat RecyclerView list from three lists of tracker contacts: contacts already added,
 * new contacts and manually typed numbers, with optional header rows between sections.
 * UpdateAllIndex turns the list sizes into cached section start positions and counts. ItemCount,
 * binding, view creation, item lookup and the swipe check all read those cached values, so
 * UpdateAllIndex must run again whenever a list changes size. Each position is its own view type,
 * so a holder knows its position from its view type, and manual entry rows use that to write typed
 * text back into the manual list. A swipe helper lets added contacts be swiped off, asks for
 * confirmation in a snackbar, then either animates the row out or redraws the list, based on the
 * fragment's removal result.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Helpers;
using NordeRo.GlobalBooker.Fragments;
using Android.App;
using System.Linq;
using Google.Android.Material.Snackbar;

namespace NordeRo.GlobalBooker.Adapters
{
    /// <summary>
    /// Keeps the caller's list references rather than copies, so changes the caller makes to the
    /// lists show up only after UpdateAllIndex and a notify call.
    /// </summary>
    public class ParentTrackerListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        public ParentTrackerListAdapter(List<TrackMyTaxiData> addTrackerContacts, List<TrackMyTaxiData> newTrackerContacts, List<TrackMyTaxiData> manualTrackerContact, bool showHeaders, bool canRemoveTracker)
        {
            _addTrackerContacts = addTrackerContacts;
            _newTrackerContacts = newTrackerContacts;
            _manualTrackerContacts = manualTrackerContact;
            _showHeaders = showHeaders;
            _canRemoveTrackerContact = canRemoveTracker;

            // Section positions are computed once here, and every later position lookup depends on
            // them.
            UpdateAllIndex();
        }

        /// <summary>
        /// Only rows of the added section can be swiped away, and only when removal is allowed and
        /// that section has a header. With the header at 0 and 2 added contacts, positions 1 and 2
        /// qualify. Without headers the added header index stays -1, so no row is deletable.
        /// </summary>
        public bool CanDelete(int position) =>
            _canRemoveTrackerContact && (_addedTrackerContactsHeaderIndex >= 0 && position > 0 && position <= _addedTrackerContactsCount);

        /// <summary>
        /// With headers the order is: added header, added rows, new header, new rows, then manual
        /// rows, which have no header. Example with 2 added, 3 new and 1 manual: added header 0,
        /// added rows 1-2, new header 3, new rows 4-6, manual row 7, and ItemCount gives 8.
        /// </summary>
        public void UpdateAllIndex()
        {
            if (_showHeaders)
            {
                _addedTrackerContactsHeaderIndex = _addTrackerContacts?.Count > 0 ? 0 : -1; // Header Position to 0
                _addedTrackerContactsCount = _addTrackerContacts?.Count > 0 ? _addTrackerContacts.Count : 0;
                // With no added contacts the added header is dropped (-1) and the new header moves
                // to position 0. The new header is kept even when the new list is empty.
                _newTrackerContactsHeaderIndex = _addTrackerContacts?.Count > 0 ? _addedTrackerContactsCount + 1 : 0;
                _newTrackerContactsCount = _newTrackerContacts?.Count > 0 ? _newTrackerContacts.Count : 0;

                _manualTrackerContactsCount = _manualTrackerContacts?.Count > 0 ? _manualTrackerContacts.Count : 0;
                // Manual rows start right after the last new row. The value -1 means there are
                // none, which the later "> 0" checks rely on.
                _manualTrackerContactsIndex = _manualTrackerContactsCount > 0 ? _newTrackerContactsHeaderIndex + _newTrackerContactsCount + 1 : -1;
            }
            else
            {
                // Without headers only the added list is shown, one row per contact at its own
                // index, and all header and manual indexes keep their initial -1.
                _addedTrackerContactsCount = _addTrackerContacts?.Count > 0 ? _addTrackerContacts.Count : 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                if (!(holder is ParentTrackerViewHolder realHolder))
                {
                    return;
                }

                // Header positions are tested first so they win over content. The manual range is
                // tested before the generic branch because manual holders are not headers either.
                if (position == _addedTrackerContactsHeaderIndex)
                {
                    realHolder.LblHeader.Text = Android.App.Application.Context.Resources.GetString(Resource.String.added_mobile_numbers);
                }
                else if (position == _newTrackerContactsHeaderIndex)
                {
                    realHolder.LblHeader.Text = Android.App.Application.Context.Resources.GetString(Resource.String.new_mobile_numbers);
                }
                else if (_manualTrackerContactsIndex > 0 && position >= _manualTrackerContactsIndex)
                {
                    // Offset from the manual section start: a manual start of 7 and position 7
                    // give manual item 0.
                    var trackerContact = _manualTrackerContacts[position - _manualTrackerContactsIndex];

                    // Setting Text on the EditText fires its TextChanged handler, which writes the
                    // same value back into this contact.
                    realHolder.LblManualContact.Text = trackerContact?.Mobile;
                    realHolder.LblManualContact.Invalidate();
                }
                else if (!realHolder.IsHeader)
                {
                    if (_showHeaders)
                    {
                        // The added header is always at 0 in this mode, so position - 1 is the
                        // index into the added list.
                        if (_addedTrackerContactsHeaderIndex >= 0 && position > _addedTrackerContactsHeaderIndex && position <= _addedTrackerContactsHeaderIndex + _addedTrackerContactsCount)
                        {
                            var trackerContact = _addTrackerContacts[position - 1];
                            UpdateUI(trackerContact, realHolder);
                        }
                        else if (_newTrackerContactsHeaderIndex >= 0)
                        {
                            // Any other content row in header mode belongs to the new section.
                            // With the new header at 3, position 4 maps to new item 0.
                            var trackerContact = _newTrackerContacts[position - (_newTrackerContactsHeaderIndex + 1)];
                            UpdateUI(trackerContact, realHolder);
                        }
                    }
                    else
                    {
                        // Without headers, positions map one to one onto the added list.
                        var trackerContact = _addTrackerContacts[position];
                        UpdateUI(trackerContact, realHolder);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while binding is written to the console and the row keeps whatever
                // it showed before.
                System.Console.WriteLine(ex);
            }
        }

        private void UpdateUI(TrackMyTaxiData trackerContact, ParentTrackerViewHolder viewHolder)
        {
            if (trackerContact == null)
            {
                return;
            }

            // Shows the user name when it has text, otherwise the mobile number, and falls back to
            // the unknown-status string when the number is blank or whitespace.
            viewHolder.LblContact.Text = !string.IsNullOrEmpty(trackerContact.UserName) ? trackerContact.UserName?.Clone() as string : string.IsNullOrWhiteSpace(trackerContact?.Mobile) ? Android.App.Application.Context.Resources.GetString(Resource.String.status_unknown) : trackerContact.Mobile;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view;

            // viewType equals the position (see GetItemViewType), so the layout is chosen by the
            // section that position falls in.
            if (viewType == _addedTrackerContactsHeaderIndex || viewType == _newTrackerContactsHeaderIndex)
            {
                view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HeaderItemLayout, parent, false);
            }
            else if (_manualTrackerContactsIndex > 0 && viewType >= _manualTrackerContactsIndex)
            {
                view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ManualTrackerContactItemLayout, parent, false);
            }
            else
            {
                view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ParentTrackerItemLayout, parent, false);
            }

            // The listener gets the holder's view type, which is its position, and subtracts the
            // manual start to find the manual contact whose number it should set.
            var viewHolder = new ParentTrackerViewHolder(view, viewType, _addedTrackerContactsHeaderIndex, _newTrackerContactsHeaderIndex, _manualTrackerContactsIndex, (manualTrackerContactIndex, mobile) =>
            {
                var manualContactRow = _manualTrackerContacts.ElementAt(manualTrackerContactIndex - _manualTrackerContactsIndex);

                manualContactRow.Mobile = mobile?.Clone() as string;
            });

            return viewHolder;
        }

        public override int ItemCount
        {
            get
            {
                if (!_showHeaders)
                {
                    return _addedTrackerContactsCount;
                }

                // Each header adds a row only when its index is set. In header mode the new header
                // is always counted, even with no new contacts.
                return _addedTrackerContactsCount + _newTrackerContactsCount + _manualTrackerContactsCount +
                    (_addedTrackerContactsHeaderIndex >= 0 ? 1 : 0) + (_newTrackerContactsHeaderIndex >= 0 ? 1 : 0);
            }
        }

        /// <summary>
        /// Each position gets its own view type, so holders are only reused for the same position
        /// and the view type can be used as the position.
        /// </summary>
        public override int GetItemViewType(int position) => position;

        public void OnItemDismiss(int position)
        {
            // Only tells the RecyclerView that a row went away; the lists and cached indexes are
            // not changed here.
            NotifyItemRemoved(position);
        }

        public void OnItemUndo(int position)
        {
            // Redraws every row, which brings back a row left swiped out.
            NotifyDataSetChanged();
        }

        public void UndoItems()
        {
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Uses the same position mapping as OnBindViewHolder, but returns the header text or the
        /// contact object instead of binding it, with null as the last fallback.
        /// </summary>
        public object GetItem(int position)
        {
            if (position == _addedTrackerContactsHeaderIndex)
            {
                return Android.App.Application.Context.Resources.GetString(Resource.String.added_mobile_numbers);
            }
            else if (position == _newTrackerContactsHeaderIndex)
            {
                return Android.App.Application.Context.Resources.GetString(Resource.String.new_mobile_numbers);
            }
            else if (_manualTrackerContactsIndex > 0 && position >= _manualTrackerContactsIndex)
            {
                return _manualTrackerContacts[position - _manualTrackerContactsIndex];
            }
            else if (_showHeaders)
            {
                if (_addedTrackerContactsHeaderIndex >= 0 && position > _addedTrackerContactsHeaderIndex && position <= _addedTrackerContactsHeaderIndex + _addedTrackerContactsCount)
                {
                    return _addTrackerContacts[position - 1];
                }
                else if (_newTrackerContactsHeaderIndex >= 0)
                {
                    return _newTrackerContacts[position - (_newTrackerContactsHeaderIndex + 1)];
                }
            }
            else
            {
                return _addTrackerContacts[position];
            }

            return null;
        }

        //Fields
        private readonly List<TrackMyTaxiData> _addTrackerContacts;
        private readonly List<TrackMyTaxiData> _newTrackerContacts;
        private readonly List<TrackMyTaxiData> _manualTrackerContacts;
        private readonly bool _showHeaders;
        private int _addedTrackerContactsHeaderIndex = -1;
        private int _newTrackerContactsHeaderIndex = -1;
        private int _manualTrackerContactsIndex = -1;
        private int _addedTrackerContactsCount = 0;
        private int _newTrackerContactsCount = 0;
        private int _manualTrackerContactsCount = 0;
        private readonly bool _canRemoveTrackerContact;
    }

    /// <summary>
    /// One holder class serves all three row kinds. Only the views of its own kind are looked up,
    /// so the other properties stay null.
    /// </summary>
    public class ParentTrackerViewHolder : RecyclerView.ViewHolder
    {
        //Properties
        public TextView LblContact { get; }
        public EditText LblManualContact { get; }
        public TextView LblHeader { get; }
        public bool IsHeader { get; set; }
        public LinearLayout HeaderView { get; set; }

        //Methods

        public ParentTrackerViewHolder(View itemView, int viewType, int addedTrackersHeaderIndex, int newTrackersContactHeaderIndex, int manualTrackerContactsIndex, Action<int, string> listener) : base(itemView)
        {
            // Applies the same section tests as the adapter, using viewType as the position.
            if (viewType == addedTrackersHeaderIndex || viewType == newTrackersContactHeaderIndex)
            {
                HeaderView = itemView.FindViewById<LinearLayout>(Resource.Id.llHeader);
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);

                IsHeader = true;
            }
            else if (manualTrackerContactsIndex > 0 && viewType >= manualTrackerContactsIndex)
            {
                IsHeader = false;
                LblManualContact = itemView.FindViewById<EditText>(Resource.Id.txtManualTrackingContact);
                // Every text change reports the row's view type and the new text to the adapter's
                // listener, so the manual contact is updated as the user types.
                LblManualContact.TextChanged += (sender, args) =>
                {
                    listener?.Invoke(viewType, args.Text?.ToString());

                };
            }
            else
            {
                IsHeader = false;

                LblContact = itemView.FindViewById<TextView>(Resource.Id.txtContact);
            }
        }
    }

    /// <summary>
    /// Adds swipe support to the tracker list: no drag directions, with left swipe as the base
    /// setting, narrowed per row by GetMovementFlags.
    /// </summary>
    public class ParentTrackerItemTouchHelperCallback : ItemTouchHelper.SimpleCallback
    {
        public ParentTrackerItemTouchHelperCallback(ParentTrackerListAdapter adapter, View view, TrackingDetailsFragment trackingDetailsFragment) : base(0, ItemTouchHelper.Left)
        {
            _adapter = adapter;
            _view = view;
            _trackingDetailsFragment = trackingDetailsFragment;
        }

        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            var position = viewHolder.AdapterPosition;
            var canDelete = _adapter.CanDelete(position);

            // Rows the adapter will not delete (headers, new and manual rows) get no movement at
            // all.
            if (!canDelete)
            {
                return 0;
            }

            // Start is the left edge in left-to-right layouts.
            var swipeFlags = ItemTouchHelper.Start;
            return MakeMovementFlags(0, swipeFlags);
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            // Drag flags are always 0, so no drag ever reaches this handler.
            return true;
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            var position = viewHolder.AdapterPosition;

            // The cast holds because only added-contact rows can be swiped, and GetItem returns a
            // TrackMyTaxiData for those positions.
            var trackMyTaxiContact = (TrackMyTaxiData)_adapter.GetItem(position);

            // The snackbar stays for 5000 ms, and removal happens only if the user taps OK. The
            // swiped position is captured here and used by the result callback.
            var snackBar = Snackbar.Make(_view, Resource.String.remove, 5000)
                .SetAction(Resource.String.ok, (delegate
                {
                    // The fragment reports the result. On success the row is animated out; on
                    // failure the whole list is redrawn so the swiped row comes back.
                    _trackingDetailsFragment.RemoveTrackingContact(trackMyTaxiContact, isSuccess =>
                    {
                        if (isSuccess)
                        {
                            _adapter.OnItemDismiss(position);
                        }
                        else
                        {
                            _adapter.UndoItems();
                        }

                    });
                }))
                .AddCallback(new SnackBarCallback(_adapter, viewHolder.AdapterPosition));

            snackBar.Show();
        }

        //Fields
        private readonly ParentTrackerListAdapter _adapter;
        private readonly View _view;
        private readonly TrackingDetailsFragment _trackingDetailsFragment;
    }
}
