/*
 * Lists cost centres in sections and tracks which one is chosen. When the first entry has a blank
 * Identifier, it is a free-form centre whose Name the user types. The rows are then a header at 0,
 * the editor at 1, a second header at 2, and standard entries from 3 on, mapped to list index
 * position - 2. Otherwise the free-form section is absent, the only header sits at 0, and entries
 * map to position - 1. Typing selects the free-form entry, while tapping a standard row selects it
 * and raises CurrentCostCentreChanged.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
    public class CostCentresListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        readonly List<NameIdentifierPair> _costCentres;

        public event EventHandler<NameIdentifierPair> CurrentCostCentreChanged;
        public NameIdentifierPair SelectedCostCentre;
        public CostCentresViewHolder FreeFomCostCentreViewHolder;

        /// <summary>
        /// -1 marks an absent section; no position or view type is -1, so comparisons against it
        /// never match.
        /// </summary>
        readonly int _freeformCostCentreHeaderIndex;
        readonly int _freeformCostCentreIndex;
        readonly int _standardCostCentresHeaderIndex;

        public CostCentresListAdapter(List<NameIdentifierPair> costCentres, NameIdentifierPair selectedCostCentre)
        {
            _costCentres = costCentres;
            SelectedCostCentre = selectedCostCentre;

            if (string.IsNullOrWhiteSpace(costCentres?.FirstOrDefault()?.Identifier))
            {
                _freeformCostCentreHeaderIndex = 0;
                _freeformCostCentreIndex = 1;
            }
            else
            {
                _freeformCostCentreHeaderIndex = -1;
                _freeformCostCentreIndex = -1;
            }

            // Gives 2 with the free-form section and 0 without it.
            _standardCostCentresHeaderIndex = _freeformCostCentreIndex + 1;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is not CostCentresViewHolder vh)
            {
                return;
            }

            if (position == _freeformCostCentreHeaderIndex)
            {
                vh.LblHeader.Text = Application.Context.Resources.GetString(Resource.String.free_form_cost_centre);
                return;
            }

            if (position == _freeformCostCentreIndex)
            {
                FreeFomCostCentreViewHolder = vh;

                vh.LblFreeFormCostCentre.TextChanged -= OnFreeFormTextChanged;

                if (!string.IsNullOrWhiteSpace(_costCentres?.FirstOrDefault()?.Name))
                {
                    vh.LblFreeFormCostCentre.Text = _costCentres?.FirstOrDefault()?.Name;
                    // The tick shows only when the chosen centre is the free-form one (blank
                    // Identifier) and a name has been typed into it.
                    vh.ChkCostCentre.Checked = SelectedCostCentre != null && string.IsNullOrWhiteSpace(SelectedCostCentre.Identifier);
                }
                else
                {
                    vh.LblFreeFormCostCentre.Text = string.Empty;
                    vh.ChkCostCentre.Checked = false;
                }

                // One handler is kept on this row; it is removed above before the text is set.
                vh.LblFreeFormCostCentre.TextChanged += OnFreeFormTextChanged;
                // The box serves as a selection mark: it is hidden unless checked.
                vh.ChkCostCentre.Visibility = vh.ChkCostCentre.Checked ? ViewStates.Visible : ViewStates.Gone;

                return;
            }

            if (position == _standardCostCentresHeaderIndex)
            {
                vh.LblHeader.Text = Application.Context.Resources.GetString(Resource.String.standard_cost_centre);
                return;
            }

            if (position > _standardCostCentresHeaderIndex)
            {
                // Example with a free-form entry and three standard ones: position 3 reads index 1
                // and position 5 reads index 3.
                var item = !string.IsNullOrWhiteSpace(_costCentres?.FirstOrDefault()?.Identifier)
                               ? _costCentres?.ElementAt(position - 1)
                               : _costCentres?.ElementAt(position - 2);
                               
                vh.LblCostCentre.Text = item?.Name;
                // An ordinal match on Identifier decides the tick. With no selection the compared
                // Identifier is null, so a standard entry, which has a non-blank Identifier, stays
                // unticked.
                vh.ChkCostCentre.Checked = string.CompareOrdinal(item?.Identifier, SelectedCostCentre?.Identifier) == 0;
                vh.ChkCostCentre.Visibility = vh.ChkCostCentre.Checked ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;

            if (viewType == _freeformCostCentreHeaderIndex)
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HeaderItemLayout, parent, false);

                // Header holders get no item, so the holder looks up only the header label.
                return new CostCentresViewHolder(itemView, null, null);
            }

            if (viewType == _freeformCostCentreIndex)
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.FreeFormCostCentreItemLayout, parent, false);

                // Passing the blank-Identifier entry makes the holder wire up the editor and box
                // instead of a row click.
                return new CostCentresViewHolder(itemView, _costCentres?.FirstOrDefault(), OnClick);
            }

            if (viewType == _standardCostCentresHeaderIndex)
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HeaderItemLayout, parent, false);

                return new CostCentresViewHolder(itemView, null, null);
            }
            else
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CostCentreItemLayout, parent, false);
                var item = !string.IsNullOrWhiteSpace(_costCentres?.FirstOrDefault()?.Identifier)
                               ? _costCentres?.ElementAt(viewType - 1)
                               : _costCentres?.ElementAt(viewType - 2);
                               
                return new CostCentresViewHolder(itemView, item, OnClick);
            }
        }

        /// <summary>
        /// This is the entries plus one row per header. The free-form entry is already among the
        /// counted entries, so four entries with it give 4 + 1 + 1 = 6 rows, and three entries
        /// without it give 3 + 0 + 1 = 4 rows.
        /// </summary>
        public override int ItemCount => (_costCentres?.Count ?? 0) + (_freeformCostCentreHeaderIndex != -1 ? 1 : 0) + 1;
        public override int GetItemViewType(int position) => position;

        /// <summary>
        /// Non-blank text makes the free-form entry the selection and stores the text as its Name.
        /// Blank text only clears that Name and leaves the selection unchanged. Neither path raises
        /// CurrentCostCentreChanged or rebinds rows.
        /// </summary>
        void OnFreeFormTextChanged(object sender, TextChangedEventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(args?.Text?.ToString()))
            {
                SelectedCostCentre = _costCentres.FirstOrDefault();
                SelectedCostCentre.Name = args.Text.ToString();
            }
            else if (_costCentres?.FirstOrDefault() is NameIdentifierPair freeForm)
            {
                freeForm.Name = string.Empty;
            }
        }

        void OnClick(int position)
        {
            // Selecting the free-form entry rebinds every row, so all ticks are refreshed.
            if (position == _freeformCostCentreIndex)
            {
                SelectedCostCentre = _costCentres.ElementAt(0);
                NotifyDataSetChanged();
            }
            else if (position > _standardCostCentresHeaderIndex)
            {
                // This uses the same index mapping as binding. The first entry is read without a
                // null check, so the list must not be empty here.
                var item = string.IsNullOrWhiteSpace(_costCentres.ElementAt(0).Identifier)
                               ? _costCentres.ElementAt(position - 2)
                               : _costCentres.ElementAt(position - 1);

                SelectedCostCentre = item;

                // Standard selections are reported to subscribers, and the rows are not rebound
                // here.
                CurrentCostCentreChanged?.Invoke(this, SelectedCostCentre);
            }
        }

        /// <summary>
        /// These only rebind the row at that position; the list itself is not changed.
        /// </summary>
        public void OnItemDismiss(int position) => NotifyItemChanged(position);
        public void OnItemUndo(int position) => NotifyItemChanged(position);
        public void UndoItems() => NotifyDataSetChanged();

        /// <summary>
        /// Returns a header title string for header rows and the entry for the others, so callers
        /// must check or cast the result.
        /// </summary>
        public object GetItem(int position)
        {
            if (position == _freeformCostCentreHeaderIndex)
            {
                return Application.Context.Resources.GetString(Resource.String.free_form_notes_header_title);
            }

            if (position == _freeformCostCentreIndex)
            {
                return _costCentres.ElementAt(0);
            }

            if (position == _standardCostCentresHeaderIndex)
            {
                return Application.Context.Resources.GetString(Resource.String.standard_notes_header_title);
            }

            return !string.IsNullOrWhiteSpace(_costCentres.ElementAt(0).Identifier)
                       ? _costCentres.ElementAt(position - 1)
                       : _costCentres.ElementAt(position - 2);
        }
    }
}
