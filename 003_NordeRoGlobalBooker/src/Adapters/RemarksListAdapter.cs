/*
 * Shows a list of booking remarks in a RecyclerView, with an optional free-form remark section
 * above a list of standard remarks, and tracks which remark is selected. The constructor works out
 * the row position of each section from the first list entry, and binding, view creation, click
 * handling and GetItem all use those positions to map a row back to a list index. Selecting a
 * standard row updates SelectedRemark and raises CurrentRemarkChanged. Typing in the free-form
 * field writes the text into the first entry's Name. The touch-helper callbacks only redraw rows.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;

namespace NordeRo.GlobalBooker.Adapters
{
    public class RemarksListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        /// <summary>
        /// Source list; when the first entry has a blank Identifier it is the free-form remark and
        /// the remaining entries are standard remarks.
        /// </summary>
        private readonly List<NameIdentifierPair> _remarks;
        public event EventHandler<NameIdentifierPair> CurrentRemarkChanged;

        /// <summary>
        /// Current choice; it is replaced by row clicks and by typing in the free-form field, and
        /// it becomes null after the clear-remark row is clicked.
        /// </summary>
        public NameIdentifierPair SelectedRemark;

        /// <summary>
        /// Row positions of each section; -1 marks an absent section, so no row position ever
        /// matches it.
        /// </summary>
        private int _freeformRemarkHeaderIndex;
        private int _freeformRemarkIndex;
        private int _standardRemarksHeaderIndex;
        private int _standardRemarksStartIndex;

        public RemarksViewHolder FreeFomRemarksViewHolder;
        
        public RemarksListAdapter(List<NameIdentifierPair> remarks, NameIdentifierPair selectedRemark)
        {
            _remarks = remarks;
            SelectedRemark = selectedRemark;

            // A null or empty list also counts as blank here, because FirstOrDefault then yields
            // null.
            if (string.IsNullOrWhiteSpace(remarks?.FirstOrDefault()?.Identifier))
            {
                _freeformRemarkHeaderIndex = 0;
                _freeformRemarkIndex = 1;
            }
            else
            {
                _freeformRemarkHeaderIndex = -1;
                _freeformRemarkIndex = -1;
            }

            // With a free-form section the rows are: header 0, free-form 1, standard header 2,
            // standard remarks from 3. Without it: standard header 0, remarks from 1.
            _standardRemarksHeaderIndex = _freeformRemarkIndex + 1;
            _standardRemarksStartIndex = _standardRemarksHeaderIndex + 1;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is RemarksViewHolder viewHolder))
                return;

            if (position == _freeformRemarkHeaderIndex)
                viewHolder.LblHeader.Text = Application.Context.Resources.GetString(Resource.String.free_form_notes_header_title);
            else if (position == _freeformRemarkIndex)
            {
                // Keeps the bound free-form holder so code outside the adapter can reach its
                // views.
                FreeFomRemarksViewHolder = viewHolder;
                if (!string.IsNullOrWhiteSpace(_remarks?.FirstOrDefault()?.Name))
                {
                    viewHolder.LblFreeFormRemark.Text = _remarks?.FirstOrDefault()?.Name;
                    viewHolder.ChkRemark.Checked = true;
                }
                else
                {
                    viewHolder.LblFreeFormRemark.Text = string.Empty;
                    viewHolder.ChkRemark.Checked = false;
                }

                // Any non-blank text makes the first entry the selection and stores the typed text
                // as its Name.
                viewHolder.LblFreeFormRemark.TextChanged += (sender, args) =>
                {
                    if (!string.IsNullOrWhiteSpace(args?.Text?.ToString()))
                    {
                        SelectedRemark = _remarks.FirstOrDefault();
                        SelectedRemark.Name = args.Text.ToString();
                    }
                };

                // The checkbox is hidden unless checked, so it acts as a tick mark on the chosen
                // row.
                viewHolder.ChkRemark.Visibility = viewHolder.ChkRemark.Checked ? ViewStates.Visible : ViewStates.Gone;

            }
            else if (position == _standardRemarksHeaderIndex)
                viewHolder.LblHeader.Text = Application.Context.Resources.GetString(Resource.String.standard_notes_header_title);
            else if (position > _standardRemarksHeaderIndex)
            {
                // Maps a row to a list index. With the free-form section, position 3 maps to index
                // 1, because index 0 is the free-form entry. Without it, position 1 maps to index
                // 0.
                var remark = string.IsNullOrWhiteSpace(_remarks?.FirstOrDefault()?.Identifier)
                    ? _remarks?.ElementAt(position - 2)
                    : _remarks?.ElementAt(position - 1);

                viewHolder.LblRemark.Text = remark?.Name;
                // True when SelectedRemark is null or has a blank Identifier and Name, or when its
                // Identifier is "-1". In those cases the MTICLEARREMARK row is shown as checked.
                bool IsAnyStateTrue = !string.IsNullOrWhiteSpace(SelectedRemark?.Identifier) || !string.IsNullOrWhiteSpace(SelectedRemark?.Name) 
                    ? string.CompareOrdinal(SelectedRemark?.Identifier, "-1") == 0 ? true : false : true;
                
                viewHolder.ChkRemark.Checked = remark?.Identifier == SelectedRemark?.Identifier || (IsAnyStateTrue && remark.Identifier == "MTICLEARREMARK");
                viewHolder.ChkRemark.Visibility = viewHolder.ChkRemark.Checked ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view;

            // viewType equals the row position, so the same section checks pick the layout. Header
            // holders get a null item, so only the header label is looked up.
            if (viewType == _freeformRemarkHeaderIndex)
            {
                view = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.HeaderItemLayout, parent, false);
                return new RemarksViewHolder(view, null, null);
            }

            if (viewType == _freeformRemarkIndex)
            {
                view = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.FreeFormRemarksItemLayout, parent, false);
                return new RemarksViewHolder(view, _remarks?.FirstOrDefault(), OnClick);
            }

            if (viewType == _standardRemarksHeaderIndex)
            {
                view = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.HeaderItemLayout, parent, false);
                return new RemarksViewHolder(view, null, null);
            }
            var currentRemark = string.IsNullOrWhiteSpace(_remarks?.FirstOrDefault()?.Identifier)
                ? _remarks?.ElementAt(viewType - 2)
                : _remarks?.ElementAt(viewType - 1);
            view = LayoutInflater.From(parent.Context)?.Inflate(Resource.Layout.RemarksItemLayout, parent, false);
            return new RemarksViewHolder(view, currentRemark, OnClick);
        }

        /// <summary>
        /// For example, 5 remarks with a free-form entry give 5 + 1 + 1 = 7 rows: two headers, the
        /// free-form row and four standard rows. Without a free-form entry: 5 + 0 + 1 = 6.
        /// </summary>
        public override int ItemCount => (_remarks?.Count).Value + (_freeformRemarkHeaderIndex == -1 ? 0 : 1) + 1;

        /// <summary>
        /// Each position is its own view type, so holders are not shared between rows and
        /// OnCreateViewHolder can find the row's remark from viewType.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        private void OnClick(int position)
        {
            if (position == _freeformRemarkIndex)
            {
                // Rebinds the whole list to move the tick; no event is raised for this row.
                SelectedRemark = _remarks.ElementAt(0);
                NotifyDataSetChanged();
            }
            else if (position > _standardRemarksHeaderIndex)
            {
                var remark = string.IsNullOrWhiteSpace(_remarks.ElementAt(0).Identifier)
                    ? _remarks.ElementAt(position - 2)
                    : _remarks.ElementAt(position - 1);
                    
                // The clear-remark row resets the selection, so listeners receive null in that
                // case.
                SelectedRemark = string.CompareOrdinal(remark.Identifier, "MTICLEARREMARK") == 0 ? null : remark;
                CurrentRemarkChanged?.Invoke(this, SelectedRemark);
            }
        }

        /// <summary>
        /// Dismiss and undo only redraw the row; the list itself is not changed.
        /// </summary>
        public void OnItemDismiss(int position)
        {
            NotifyItemChanged(position);
        }

        public void OnItemUndo(int position)
        {
            NotifyItemChanged(position);
        }

        public void UndoItems()
        {
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Returns a header string, the free-form entry or a standard remark, using the same index
        /// offsets as binding.
        /// </summary>
        public object GetItem(int position)
        {
            if (position == _freeformRemarkHeaderIndex)
                return Application.Context.Resources.GetString(Resource.String.free_form_notes_header_title);
            if (position == _freeformRemarkIndex)
                return _remarks.ElementAt(0);
            if (position == _standardRemarksHeaderIndex)
                return Application.Context.Resources.GetString(Resource.String.standard_notes_header_title);
                return string.IsNullOrWhiteSpace(_remarks.ElementAt(0).Identifier)
                    ? _remarks.ElementAt(position - 2)
                    : _remarks.ElementAt(position - 1);
        }
    }
}
