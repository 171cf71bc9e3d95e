using System;
using Android.Views;

namespace TorreRix.AndroidMobile.Tools
{
	/// <summary>
	/// Single click listener of a view; setting it replaces any previous one, so a recycled row
	/// runs only the action of the item it shows.
	/// </summary>
	internal class ClickListener : Java.Lang.Object, View.IOnClickListener
	{
		private readonly Action onClick;

		public ClickListener(Action onClick)
		{
			this.onClick = onClick;
		}

		public void OnClick(View v)
		{
			onClick();
		}
	}
}
