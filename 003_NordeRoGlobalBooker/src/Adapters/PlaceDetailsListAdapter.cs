/*
 * Lists a place's data fields, showing boolean fields as a checkbox row and all others as a title
 * with a detail value. The view type is the position, so OnCreateViewHolder reads the field at
 * that index to choose the layout and holder. A tap on any row hands the field itself to the
 * callback.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
	public class PlaceDetailsListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
	{
		private Action<DataField> _callbackAction;
		private IList<DataField> _dataFields;

		public PlaceDetailsListAdapter(IList<DataField> dataFields, Action<DataField> callbackAction)
		{
			_dataFields = dataFields;
			_callbackAction = callbackAction;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (!(holder is PlaceDetailsViewHolder viewHolder))
			{
				return;
			}

			DataField dataField = _dataFields[position];

			if (dataField.DataType == PlaceTagDataType.Boolean)
			{
				viewHolder.LblTitle.Text = dataField.Description;
				// Checked for any content except "No" in any letter case: "NO" clears the box,
				// while "Yes" or null content ticks it.
				viewHolder.ChkValue.Checked = string.Compare(dataField.FieldContent, "No", StringComparison.OrdinalIgnoreCase) != 0;
				return;
			}

			// Mandatory fields show the required text as a hint while the detail is blank.
			viewHolder.LblDetails.Hint = dataField.IsMandatory ? Application.Context.Resources.GetString(Resource.String.required) : "";
			viewHolder.LblTitle.Text = dataField.Description;
			viewHolder.LblDetails.Text = dataField.FieldContent;
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			DataField dataField = _dataFields[viewType];

			View itemView = LayoutInflater.From(parent.Context).Inflate(dataField.DataType == PlaceTagDataType.Boolean ? Resource.Layout.DataTypeCheckboxItemLayout : Resource.Layout.DataTypeValueItemLayout, parent, false);
			var holder = new PlaceDetailsViewHolder(itemView, dataField.DataType, OnClick);
			return holder;
		}

		public override int ItemCount
		{
			get
			{
				// Covers both a null list and an empty one, returning 0 for each.
				if (!(_dataFields?.Count > 0))
				{
					return 0;
				}

				return _dataFields.Count;
			}
		}

		public override int GetItemViewType(int position)
		{
			return position;
		}

		private void OnClick(int position)
		{
			DataField dataField = _dataFields[position];
			_callbackAction?.Invoke(dataField);
		}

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
	}
}
