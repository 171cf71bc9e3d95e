// Stand-in of the Android host (Mono.Android): Android.Widget — text, buttons, layouts; views keep their properties and raise their events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	// A toast is recorded: the host has no screen to show it on.
	public class Toast : Java.Lang.Object
	{
		readonly string text;

		Toast(string text)
		{
			this.text = text;
		}

		public static Toast MakeText(Android.Content.Context context, string text, ToastLength duration) => new Toast(text);

		public void Show() => Android.App.AndroidHost.Record("toast", text);
	}

	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1,
	}

	public class TextView : View
	{
		string text = "";
		IInputFilter[] filters = new IInputFilter[0];
		IOnEditorActionListener editorActionListener;

		public TextView(Context context)
			: base(context)
		{
		}

		public TextView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public TextView(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
		}

		protected TextView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		// Setting the text runs the input filters, then raises TextChanged.
		public virtual string Text
		{
			get => text;
			set
			{
				string before = text;
				string filtered = value ?? "";
				foreach (IInputFilter filter in filters)
					filtered = filter.FilterFormatted(new Java.Lang.String(filtered), 0, filtered.Length, new SpannedString(""), 0, 0)?.ToString() ?? filtered;
				text = filtered;
				TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, before.Length, text.Length));
			}
		}

		public string Hint { get; set; }
		public float TextSize { get; set; } = 14;
		public GravityFlags Gravity { get; set; }
		public PaintFlags PaintFlags { get; set; }
		public IMovementMethod MovementMethod { get; set; }
		public InputTypes InputType { get; set; }
		public ImeAction ImeOptions { get; set; }
		public Color TextColor { get; private set; } = Color.Black;
		public Color HintTextColor { get; private set; } = Color.Gray;
		public Typeface Typeface { get; private set; } = Typeface.Default;
		public TypefaceStyle TypefaceStyle { get; private set; }
		public int MinWidth { get; private set; }

		public event EventHandler<TextChangedEventArgs> TextChanged;

		internal override void ApplyAttributes(XmlAttributeSet a)
		{
			base.ApplyAttributes(a);
			if (a.Text("text") is string t)
				Text = t;
			Hint = a.Text("hint") ?? Hint;
			if (a.Float("textSize") is float size)
				TextSize = size;
		}

		public void SetTextColor(Color color) => TextColor = color;

		public void SetHintTextColor(Color color) => HintTextColor = color;

		public void SetTypeface(Typeface tf, TypefaceStyle style)
		{
			Typeface = tf;
			TypefaceStyle = style;
		}

		public void SetTypeface(Typeface tf) => Typeface = tf;

		public void SetMinWidth(int minPixels) => MinWidth = minPixels;

		// The drawables shown left, above, right and below the text (at their bounds).
		internal Drawable[] CompoundDrawables { get; private set; } = new Drawable[4];

		public void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom) => CompoundDrawables = new[] { left, top, right, bottom };

		public void SetFilters(IInputFilter[] filters) => this.filters = filters ?? new IInputFilter[0];

		public void SetSelectAllOnFocus(bool selectAllOnFocus)
		{
		}

		public void SetRawInputType(InputTypes type) => InputType = type;

		public void SetOnEditorActionListener(IOnEditorActionListener l) => editorActionListener = l;

		// The keyboard's action key (Done, Go ...) on this view.
		internal bool OnEditorAction(ImeAction actionCode) => editorActionListener?.OnEditorAction(this, actionCode, null) ?? false;

		public interface IOnEditorActionListener : IJavaObject
		{
			bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
		}

	}

	public class EditText : TextView
	{
		public EditText(Context context)
			: base(context)
		{
			Focusable = true;
			FocusableInTouchMode = true;
		}

		public EditText(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			Focusable = true;
			FocusableInTouchMode = true;
		}

		protected EditText(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

	}

	public class Button : TextView
	{
		public Button(Context context)
			: base(context)
		{
			Clickable = true;
		}

		public Button(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			Clickable = true;
		}

		protected Button(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}
	}

	public abstract class CompoundButton : Button
	{
		bool isChecked;

		protected CompoundButton(Context context)
			: base(context)
		{
		}

		protected CompoundButton(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public virtual bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		public Drawable ButtonDrawable { get; private set; }

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		internal override void ApplyAttributes(XmlAttributeSet a)
		{
			base.ApplyAttributes(a);
			Checked = a.Bool("checked") ?? Checked;
		}

		public void SetButtonDrawable(int resId) => ButtonDrawable = Android.App.AndroidHost.Resources.GetDrawable(resId);

		public void SetButtonDrawable(Drawable drawable) => ButtonDrawable = drawable;

		public virtual void Toggle() => Checked = !Checked;

		public override bool PerformClick()
		{
			Toggle();
			base.PerformClick();
			return true;
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked)
			{
				IsChecked = isChecked;
			}

			public bool IsChecked { get; }
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context)
			: base(context)
		{
		}

		public CheckBox(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}
	}

	public class RadioButton : CompoundButton
	{
		public RadioButton(Context context)
			: base(context)
		{
		}

		public RadioButton(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		// A radio button is only checked by a tap, never unchecked.
		public override void Toggle()
		{
			if (!Checked)
				Checked = true;
		}
	}

	public class ImageView : View
	{
		public ImageView(Context context)
			: base(context)
		{
		}

		public ImageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected ImageView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public Drawable Drawable { get; private set; }
		public ScaleType ImageScaleType { get; private set; } = ScaleType.FitCenter;
		public bool AdjustViewBounds { get; private set; }
		public bool CropToPadding { get; set; }

		internal override void ApplyAttributes(XmlAttributeSet a)
		{
			base.ApplyAttributes(a);
			if (a.Get("src") is string src)
				Drawable = Android.App.AndroidHost.Resources.ParseDrawable(src);
		}

		public void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(bm);

		public void SetImageDrawable(Drawable drawable) => Drawable = drawable;

		public void SetScaleType(ScaleType scaleType) => ImageScaleType = scaleType;

		public void SetAdjustViewBounds(bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;

		public sealed class ScaleType : Java.Lang.Object
		{
			readonly string name;

			ScaleType(string name)
			{
				this.name = name;
			}

			public static ScaleType Center { get; } = new ScaleType("CENTER");
			public static ScaleType CenterCrop { get; } = new ScaleType("CENTER_CROP");
			public static ScaleType CenterInside { get; } = new ScaleType("CENTER_INSIDE");
			public static ScaleType FitCenter { get; } = new ScaleType("FIT_CENTER");
			public static ScaleType FitEnd { get; } = new ScaleType("FIT_END");
			public static ScaleType FitStart { get; } = new ScaleType("FIT_START");
			public static ScaleType FitXy { get; } = new ScaleType("FIT_XY");

			public override string ToString() => name;
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context)
			: base(context)
		{
			Clickable = true;
		}

		public ImageButton(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			Clickable = true;
		}
	}

	public class ProgressBar : View
	{
		public ProgressBar(Context context)
			: base(context)
		{
		}

		public ProgressBar(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
		}

		public int Progress { get; set; }
		public int Max { get; set; } = 100;

		public void SetProgress(int progress, bool animate) => Progress = progress;
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context)
			: base(context)
		{
		}

		public FrameLayout(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
		}

		protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		internal override ViewGroup.LayoutParams GenerateLayoutParams(XmlAttributeSet a) =>
			Margins(new LayoutParams(a.Size("layout_width") ?? LayoutParams.WrapContent, a.Size("layout_height") ?? LayoutParams.WrapContent), a);

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height)
				: base(width, height)
			{
			}

			public LayoutParams(int width, int height, GravityFlags gravity)
				: base(width, height)
			{
				Gravity = gravity;
			}

			public LayoutParams(ViewGroup.LayoutParams source)
				: base(source)
			{
			}

			public GravityFlags Gravity { get; set; }
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context)
			: base(context)
		{
		}

		public LinearLayout(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
		}

		protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public Orientation Orientation { get; set; }
		public float WeightSum { get; set; } = -1;
		public GravityFlags Gravity { get; private set; }

		public void SetGravity(GravityFlags gravity) => Gravity = gravity;

		internal override void ApplyAttributes(XmlAttributeSet a)
		{
			base.ApplyAttributes(a);
			if (a.Get("orientation") == "vertical")
				Orientation = Orientation.Vertical;
			if (a.Float("weightSum") is float weightSum)
				WeightSum = weightSum;
		}

		internal override ViewGroup.LayoutParams GenerateLayoutParams(XmlAttributeSet a) =>
			Margins(new LayoutParams(a.Size("layout_width") ?? LayoutParams.WrapContent, a.Size("layout_height") ?? LayoutParams.WrapContent, a.Float("layout_weight") ?? 0), a);

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
			Orientation == Orientation.Horizontal ? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent) : new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

		// As Android's addView: a child's params of another layout become this layout's own (checkLayoutParams / generateLayoutParams).
		public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
		{
			var p = @params ?? child.LayoutParameters;
			base.AddView(child, index, p == null || p is LayoutParams ? p : new LayoutParams(p));
		}

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height)
				: base(width, height)
			{
			}

			public LayoutParams(int width, int height, float weight)
				: base(width, height)
			{
				Weight = weight;
			}

			public LayoutParams(ViewGroup.LayoutParams source)
				: base(source)
			{
			}

			public float Weight { get; set; }
			public GravityFlags Gravity { get; set; }
		}
	}

	public class TableRow : LinearLayout
	{
		public TableRow(Context context)
			: base(context)
		{
		}

		public TableRow(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}
	}

	public enum LayoutRules
	{
		LeftOf = 0,
		RightOf = 1,
		Above = 2,
		Below = 3,
		AlignParentLeft = 9,
		AlignParentTop = 10,
		AlignParentRight = 11,
		AlignParentBottom = 12,
		CenterInParent = 13,
		CenterHorizontal = 14,
		CenterVertical = 15,
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context)
			: base(context)
		{
		}

		public RelativeLayout(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
		}

		protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		internal override ViewGroup.LayoutParams GenerateLayoutParams(XmlAttributeSet a) =>
			Margins(new LayoutParams(a.Size("layout_width") ?? LayoutParams.WrapContent, a.Size("layout_height") ?? LayoutParams.WrapContent), a);

		public new class LayoutParams : MarginLayoutParams
		{
			readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();

			public LayoutParams(int width, int height)
				: base(width, height)
			{
			}

			public LayoutParams(ViewGroup.LayoutParams source)
				: base(source)
			{
			}

			public void AddRule(LayoutRules verb) => rules[verb] = -1;

			public void AddRule(LayoutRules verb, int subject) => rules[verb] = subject;
		}
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context)
			: base(context)
		{
		}

		public ScrollView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected ScrollView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public bool FillViewport { get; set; }


	}

	public class ViewSwitcher : FrameLayout
	{
		int displayed;

		public ViewSwitcher(Context context)
			: base(context)
		{
		}

		public ViewSwitcher(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
		{
			base.AddView(child, index, @params);
			Show();
		}

		void Show()
		{
			for (int i = 0; i < ChildCount; i++)
				GetChildAt(i).Visibility = i == displayed ? ViewStates.Visible : ViewStates.Gone;
		}

		public void ShowNext()
		{
			displayed = ChildCount == 0 ? 0 : (displayed + 1) % ChildCount;
			Show();
		}

		public void ShowPrevious()
		{
			displayed = ChildCount == 0 ? 0 : (displayed + ChildCount - 1) % ChildCount;
			Show();
		}
	}

	public class PopupMenu : Java.Lang.Object
	{
		public PopupMenu(Context context, View anchor)
		{
			Anchor = anchor;
		}

		internal View Anchor { get; }

		public IMenu Menu { get; } = new PopupMenuItems();

		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

		public void Show()
		{
			lock (Android.App.AndroidHost.ShownPopupMenus)
				Android.App.AndroidHost.ShownPopupMenus.Add(this);
		}

		public void Dismiss()
		{
			lock (Android.App.AndroidHost.ShownPopupMenus)
				Android.App.AndroidHost.ShownPopupMenus.Remove(this);
		}

		// A tap on one of the menu's items.
		internal void Click(IMenuItem item)
		{
			Dismiss();
			MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, item));
		}

		internal IEnumerable<MenuItem> Items => ((PopupMenuItems)Menu).Items;

		sealed class PopupMenuItems : Java.Lang.Object, IMenu
		{
			internal readonly List<MenuItem> Items = new List<MenuItem>();

			public IMenuItem Add(int groupId, int itemId, int order, string title)
			{
				var item = new MenuItem(groupId, itemId, title);
				Items.Add(item);
				return item;
			}
		}

		internal sealed class MenuItem : Java.Lang.Object, IMenuItem
		{
			internal MenuItem(int groupId, int itemId, string title)
			{
				GroupId = groupId;
				ItemId = itemId;
				Title = title;
			}

			public int GroupId { get; }
			public int ItemId { get; }
			public string Title { get; }
			public bool Enabled { get; private set; } = true;

			public IMenuItem SetEnabled(bool enabled)
			{
				Enabled = enabled;
				return this;
			}
		}

		public class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs(bool handled, IMenuItem item)
			{
				Handled = handled;
				Item = item;
			}

			public bool Handled { get; set; }
			public IMenuItem Item { get; }
		}
	}
}
