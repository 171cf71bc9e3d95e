// Stand-in of Syncfusion SfRadialMenu for Xamarin.Android: a round menu whose items are shown while it is open;
// tapping an item raises its ItemTapped, closing the menu raises Closed.
using System;
using System.Collections.ObjectModel;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Syncfusion.SfRadialMenu.Android
{
    public class SfRadialMenu : FrameLayout
    {
        private bool isOpen;

        public SfRadialMenu(Context context)
            : base(context)
        {
            Items.CollectionChanged += (sender, e) => ShowItems();
        }

        public ObservableCollection<SfRadialMenuItem> Items { get; } = new ObservableCollection<SfRadialMenuItem>();

        public bool EnableRotation { get; set; }

        public bool IsDragEnabled { get; set; }

        public Color SeparatorColor { get; set; }

        public double SeparatorThickness { get; set; }

        public Color CenterButtonBackground { get; set; }

        public Color CenterButtonBorderColor { get; set; }

        public double CenterButtonBorderThickness { get; set; }

        public Color OuterRimColor { get; set; }

        public View CenterButtonView { get; set; }

        public Color RimColor { get; set; }

        public double RimRadius { get; set; }

        public double CenterButtonRadius { get; set; }

        public double OuterRimThickness { get; set; }

        public event EventHandler<ClosedEventArgs> Closed;

        public bool IsOpen
        {
            get => isOpen;
            set
            {
                if (isOpen == value)
                {
                    return;
                }
                isOpen = value;
                ShowItems();
                if (!value)
                {
                    Closed?.Invoke(this, new ClosedEventArgs());
                }
            }
        }

        private void ShowItems()
        {
            RemoveAllViews();
            if (CenterButtonView != null)
            {
                AddView(CenterButtonView);
            }
            if (!isOpen)
            {
                return;
            }
            foreach (var item in Items)
            {
                AddView(item);
            }
        }
    }

    public class SfRadialMenuItem : FrameLayout
    {
        public SfRadialMenuItem(Context context)
            : base(context)
        {
            Clickable = true;
            Click += (sender, e) => ItemTapped?.Invoke(this, new ItemTappedEventArgs());
        }

        public Color BackgroundColor { get; set; }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;
    }

    public class ClosedEventArgs : EventArgs
    {
    }

    public class ItemTappedEventArgs : EventArgs
    {
    }
}
