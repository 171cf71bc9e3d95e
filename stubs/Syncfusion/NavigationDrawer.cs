// Stand-in of Syncfusion SfNavigationDrawer for Xamarin.Android: a frame holding the main content view,
// over which the drawer's content view is shown while the drawer is open.
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Com.Syncfusion.Navigationdrawer
{
    public enum Position
    {
        Left,
        Right,
        Top,
        Bottom
    }

    public enum Transition
    {
        SlideOnTop,
        Push,
        Reveal
    }

    public class SfNavigationDrawer : FrameLayout
    {
        private View contentView;
        private View drawerContentView;
        private bool isOpen;

        public SfNavigationDrawer(Context context)
            : base(context)
        {
        }

        public Position Position { get; set; }

        public Transition Transition { get; set; }

        public float DrawerWidth { get; set; }

        public int TouchThreshold { get; set; }

        public View ContentView
        {
            get => contentView;
            set
            {
                if (contentView != null)
                {
                    RemoveView(contentView);
                }
                contentView = value;
                if (value != null)
                {
                    value.RemoveFromParent();
                    AddView(value, 0);
                }
            }
        }

        public View DrawerContentView
        {
            get => drawerContentView;
            set
            {
                if (isOpen && drawerContentView != null)
                {
                    RemoveView(drawerContentView);
                }
                drawerContentView = value;
                if (isOpen && value != null)
                {
                    value.RemoveFromParent();
                    AddView(value);
                }
            }
        }

        /// <summary>
        /// Opens the drawer when it is closed, closes it when it is open.
        /// </summary>
        public void ToggleDrawer()
        {
            isOpen = !isOpen;
            if (drawerContentView == null)
            {
                return;
            }
            if (isOpen)
            {
                drawerContentView.RemoveFromParent();
                AddView(drawerContentView);
            }
            else
            {
                RemoveView(drawerContentView);
            }
        }
    }

    internal static class ViewExtensions
    {
        internal static void RemoveFromParent(this View view)
        {
            (view.Parent as ViewGroup)?.RemoveView(view);
        }
    }
}
