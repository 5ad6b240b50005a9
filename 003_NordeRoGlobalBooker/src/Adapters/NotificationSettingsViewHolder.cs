/*
 * Finds the views for one notification settings row by setting value. The two header values get
 * only the header label and no click handler, so their LblTitle and ChkSettings stay null. Other
 * rows get the title and checkbox and report taps as their adapter position.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
	public class NotificationSettingsViewHolder : RecyclerView.ViewHolder
	{
		public TextView LblHeader { get; }
		public TextView LblTitle { get; }
		public CheckBox ChkSettings { get; }

		public NotificationSettingsViewHolder(View itemView, NotificationSettingsType settingType, Action<int> listener) : base(itemView)
		{
			if (settingType == NotificationSettingsType.OnApproachHeader || settingType == NotificationSettingsType.SoundNotificationHeader)
			{
				LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);
				return;
			}

			LblTitle = itemView.FindViewById<TextView>(Resource.Id.lblTitle);
			ChkSettings = itemView.FindViewById<CheckBox>(Resource.Id.chkSettings);
			itemView.Click += (s, e) => listener(AdapterPosition);
		}
	}
}
