// Stand-in of the Android host (Mono.Android): Android.Views.View and ViewGroup — views keep their properties and children, events are raised.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
	public interface IViewParent : IJavaObject
	{
		void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
	}

	public class View : Java.Lang.Object
	{
		int left, top, right, bottom;
		ViewStates visibility = ViewStates.Visible;
		bool attached;

		public View(Context context)
		{
			Context = context;
		}

		public View(Context context, IAttributeSet attrs)
			: this(context)
		{
		}

		public View(Context context, IAttributeSet attrs, int defStyleAttr)
			: this(context, attrs)
		{
		}

		protected View(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public Context Context { get; }
		public int Id { get; set; }
		public Java.Lang.Object Tag { get; set; }
		public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
		public Drawable Background { get; set; }
		public virtual bool Enabled { get; set; } = true;
		public bool Clickable { get; set; }
		public bool LongClickable { get; set; }
		public bool Focusable { get; set; }
		public bool FocusableInTouchMode { get; set; }
		public bool SoundEffectsEnabled { get; set; } = true;
		public bool KeepScreenOn { get; set; }
		public float ScaleY { get; set; } = 1;
		public ImportantForAutofill ImportantForAutofill { get; set; }
		public int MinimumWidth { get; private set; }
		public int MinimumHeight { get; private set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }
		public int MeasuredHeightAndState => MeasuredHeight;
		public int ScrollY { get; protected set; }
		public bool IsFocused { get; private set; }
		public Android.Views.Animations.Animation Animation { get; private set; }
		internal bool WillNotDraw { get; private set; }

		public IViewParent Parent { get; internal set; }

		public View RootView
		{
			get
			{
				View view = this;
				while (view.Parent is View parent)
					view = parent;
				return view;
			}
		}

		public IBinder WindowToken => attached ? new Binder() : null;

		public virtual ViewStates Visibility
		{
			get => visibility;
			set => visibility = value;
		}

		public int Left
		{
			get => left;
			set => left = value;
		}

		public int Top
		{
			get => top;
			set => top = value;
		}

		public int Right
		{
			get => right;
			set => right = value;
		}

		public int Bottom
		{
			get => bottom;
			set => bottom = value;
		}

		// Before a layout pass, a view is as wide as its layout asks (or its parent), as the host's screen is.
		public int Width => right - left != 0 ? right - left : DefaultSize(LayoutParameters?.Width ?? ViewGroup.LayoutParams.MatchParent, true);
		public int Height => bottom - top != 0 ? bottom - top : DefaultSize(LayoutParameters?.Height ?? ViewGroup.LayoutParams.WrapContent, false);

		int DefaultSize(int requested, bool width)
		{
			if (requested >= 0)
				return requested;
			if (requested == ViewGroup.LayoutParams.MatchParent)
				return Parent is View parent ? (width ? parent.Width : parent.Height) : (width ? ScreenWidth : ScreenHeight);
			return 0;
		}

		internal const int ScreenWidth = 1080;
		internal const int ScreenHeight = 1920;

		public event EventHandler Click;
		public event EventHandler<LongClickEventArgs> LongClick;
		public event EventHandler<FocusChangeEventArgs> FocusChange;
		public event EventHandler<ViewAttachedToWindowEventArgs> ViewAttachedToWindow;
		public event EventHandler<ViewDetachedFromWindowEventArgs> ViewDetachedFromWindow;
		public event EventHandler<LayoutChangeEventArgs> LayoutChange;
		public event EventHandler<ScrollChangeEventArgs> ScrollChange;

		IOnClickListener clickListener;

		public void SetOnClickListener(IOnClickListener listener)
		{
			clickListener = listener;
			Clickable = true;
		}

		// A tap: what the view does when clicked, then the handlers.
		public virtual bool PerformClick()
		{
			bool handled = false;
			if (clickListener != null)
			{
				clickListener.OnClick(this);
				handled = true;
			}
			if (Click != null)
			{
				Click(this, EventArgs.Empty);
				handled = true;
			}
			return handled;
		}

		internal bool HasClickHandlers => clickListener != null || Click != null;

		// A long press: the long-click handlers.
		public virtual bool PerformLongClick()
		{
			if (LongClick == null)
				return false;
			LongClick(this, new LongClickEventArgs(true));
			return true;
		}

		public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

		public void SetBackgroundResource(int resid) => Background = new ResourceDrawable(resid);

		public void SetPadding(int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}

		public void SetMinimumWidth(int minWidth) => MinimumWidth = minWidth;

		public void SetMinimumHeight(int minHeight) => MinimumHeight = minHeight;

		public void SetWillNotDraw(bool willNotDraw) => WillNotDraw = willNotDraw;

		public void Invalidate()
		{
		}

		public virtual void RequestLayout()
		{
		}

		public bool RequestFocus() => RequestFocus(FocusSearchDirection.Down);

		// As Android: a view that cannot take focus itself hands it to its first child that can
		// (the last one first when the direction is not forward).
		public bool RequestFocus(FocusSearchDirection direction)
		{
			if (Visibility != ViewStates.Visible)
				return false;
			if (!Focusable && !FocusableInTouchMode && !(this is Android.Widget.EditText))
			{
				if (!(this is ViewGroup group))
					return false;
				bool forward = ((int)direction & 2) != 0;
				for (int i = 0; i < group.ChildCount; i++)
					if (group.GetChildAt(forward ? i : group.ChildCount - 1 - i).RequestFocus(direction))
						return true;
				return false;
			}
			View root = RootView;
			View previous = root.FindFocus();
			if (previous == this)
				return true;
			if (previous != null)
			{
				previous.IsFocused = false;
				previous.FocusChange?.Invoke(previous, new FocusChangeEventArgs(false));
			}
			IsFocused = true;
			FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
			return true;
		}

		public virtual void ClearFocus()
		{
			if (!IsFocused)
				return;
			IsFocused = false;
			FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
		}

		public virtual View FindFocus() => IsFocused ? this : null;

		public void StartAnimation(Android.Views.Animations.Animation animation) => Animation = animation;

		public void ClearAnimation() => Animation = null;

		public View FindViewById(int id) => FindViewTraversal(v => v.Id == id);

		public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

		public View FindViewWithTag(Java.Lang.Object tag) => FindViewTraversal(v => v.Tag != null && Equals(v.Tag, tag));

		internal virtual View FindViewTraversal(Func<View, bool> match) => match(this) ? this : null;

		public static View Inflate(Context context, int resource, ViewGroup root) => new LayoutInflater(context).Inflate(resource, root);

		public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

		protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec) =>
			SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetMode(heightMeasureSpec) == MeasureSpecMode.Unspecified ? Height : MeasureSpec.GetSize(heightMeasureSpec));

		protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
		{
			MeasuredWidth = measuredWidth;
			MeasuredHeight = measuredHeight;
		}

		public void Layout(int l, int t, int r, int b)
		{
			int oldLeft = left, oldTop = top, oldRight = right, oldBottom = bottom;
			left = l;
			top = t;
			right = r;
			bottom = b;
			if (r - l != oldRight - oldLeft || b - t != oldBottom - oldTop)
				OnSizeChanged(r - l, b - t, oldRight - oldLeft, oldBottom - oldTop);
			OnLayout(true, l, t, r, b);
			LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, oldLeft, oldTop, oldRight, oldBottom));
		}

		protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
		}

		protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
		}

		public void GetLocationInWindow(int[] location)
		{
			int x = 0, y = 0;
			for (View view = this; view != null; view = view.Parent as View)
			{
				x += view.left;
				y += view.top;
			}
			location[0] = x;
			location[1] = y;
		}

		public virtual void Draw(Canvas canvas) => OnDraw(canvas);

		protected virtual void OnDraw(Canvas canvas)
		{
		}

		public virtual bool DispatchTouchEvent(MotionEvent e) => OnTouchEvent(e);

		public virtual bool OnTouchEvent(MotionEvent e)
		{
			if (!Enabled || !(Clickable || HasClickHandlers))
				return false;
			if (e.ActionMasked == MotionEventActions.Up)
				PerformClick();
			return true;
		}

		public virtual bool DispatchKeyEvent(KeyEvent e) => false;

		protected internal void OnScrollChanged(int scrollX, int scrollY, int oldScrollX, int oldScrollY) =>
			ScrollChange?.Invoke(this, new ScrollChangeEventArgs(this, scrollX, scrollY, oldScrollX, oldScrollY));

		internal bool IsAttachedToWindow => attached;

		internal virtual void DispatchAttached(bool value)
		{
			if (attached == value)
				return;
			attached = value;
			// The one layout pass here: a view gets the size its layout asks for when it reaches the window.
			if (value && right == left && bottom == top && Width > 0 && Height > 0)
				Layout(0, 0, Width, Height);
			if (value)
				ViewAttachedToWindow?.Invoke(this, new ViewAttachedToWindowEventArgs(this));
			else
				ViewDetachedFromWindow?.Invoke(this, new ViewDetachedFromWindowEventArgs(this));
		}

		// The layout XML's attributes that a plain view keeps.
		internal virtual void ApplyAttributes(XmlAttributeSet a)
		{
			if (a.Has("id"))
				Id = a.Id;
			switch (a.Get("visibility"))
			{
				case "gone":
					Visibility = ViewStates.Gone;
					break;
				case "invisible":
					Visibility = ViewStates.Invisible;
					break;
			}
			Enabled = a.Bool("enabled") ?? Enabled;
			Clickable = a.Bool("clickable") ?? Clickable;
			LongClickable = a.Bool("longClickable") ?? LongClickable;
			Focusable = a.Bool("focusable") ?? Focusable;
			FocusableInTouchMode = a.Bool("focusableInTouchMode") ?? FocusableInTouchMode;
			if (a.Get("background") is string background)
				Background = Android.App.AndroidHost.Resources.ParseDrawable(background);
			if (a.Get("tag") is string tag)
				Tag = new Java.Lang.String(tag);
			if (a.Size("padding") is int padding)
				SetPadding(padding, padding, padding, padding);
			if (a.Size("minWidth") is int minWidth)
				MinimumWidth = minWidth;
			if (a.Size("minHeight") is int minHeight)
				MinimumHeight = minHeight;
		}

		public interface IOnClickListener : IJavaObject
		{
			void OnClick(View v);
		}

		public static class MeasureSpec
		{
			const int ModeShift = 30;
			const int ModeMask = 0x3 << ModeShift;

			public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | ((int)mode & ModeMask);

			public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;

			public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);
		}

		public class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs(bool handled)
			{
				Handled = handled;
			}

			public bool Handled { get; set; }
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs(bool hasFocus)
			{
				HasFocus = hasFocus;
			}

			public bool HasFocus { get; }
		}

		public class ViewAttachedToWindowEventArgs : EventArgs
		{
			public ViewAttachedToWindowEventArgs(View attachedView)
			{
				AttachedView = attachedView;
			}

			public View AttachedView { get; }
		}

		public class ViewDetachedFromWindowEventArgs : EventArgs
		{
			public ViewDetachedFromWindowEventArgs(View detachedView)
			{
				DetachedView = detachedView;
			}

			public View DetachedView { get; }
		}

		public class LayoutChangeEventArgs : EventArgs
		{
			public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
			{
				Left = left;
				Top = top;
				Right = right;
				Bottom = bottom;
				OldLeft = oldLeft;
				OldTop = oldTop;
				OldRight = oldRight;
				OldBottom = oldBottom;
			}

			public int Left { get; }
			public int Top { get; }
			public int Right { get; }
			public int Bottom { get; }
			public int OldLeft { get; }
			public int OldTop { get; }
			public int OldRight { get; }
			public int OldBottom { get; }
		}

		public class ScrollChangeEventArgs : EventArgs
		{
			public ScrollChangeEventArgs(View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
			{
				V = v;
				ScrollX = scrollX;
				ScrollY = scrollY;
				OldScrollX = oldScrollX;
				OldScrollY = oldScrollY;
			}

			public View V { get; }
			public int ScrollX { get; }
			public int ScrollY { get; }
			public int OldScrollX { get; }
			public int OldScrollY { get; }
		}
	}

	public class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View>();

		public ViewGroup(Context context)
			: base(context)
		{
		}

		public ViewGroup(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
		}

		protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public int ChildCount => children.Count;

		public Android.Animation.LayoutTransition LayoutTransition { get; set; }

		public LayoutAnimationController LayoutAnimation { get; set; }

		internal bool DisallowIntercept { get; private set; }

		public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

		public int IndexOfChild(View child) => children.IndexOf(child);

		public virtual void AddView(View child) => AddView(child, -1, child.LayoutParameters);

		public virtual void AddView(View child, int index) => AddView(child, index, child.LayoutParameters);

		public virtual void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

		public virtual void AddView(View child, int width, int height) => AddView(child, -1, new LayoutParams(width, height));

		public virtual void AddView(View child, int index, LayoutParams @params)
		{
			if (child.Parent != null)
				throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.LayoutParameters = @params ?? child.LayoutParameters ?? GenerateDefaultLayoutParams();
			if (index < 0 || index > children.Count)
				children.Add(child);
			else
				children.Insert(index, child);
			child.Parent = this;
			if (IsAttachedToWindow)
				child.DispatchAttached(true);
		}

		// The layout params a child inflated into this group gets from its layout_* attributes.
		internal virtual LayoutParams GenerateLayoutParams(XmlAttributeSet a) => Margins(new MarginLayoutParams(a.Size("layout_width") ?? LayoutParams.WrapContent, a.Size("layout_height") ?? LayoutParams.WrapContent), a);

		internal static T Margins<T>(T p, XmlAttributeSet a) where T : MarginLayoutParams
		{
			int all = a.Size("layout_margin") ?? 0;
			p.SetMargins(a.Size("layout_marginLeft") ?? a.Size("layout_marginStart") ?? all, a.Size("layout_marginTop") ?? all, a.Size("layout_marginRight") ?? a.Size("layout_marginEnd") ?? all, a.Size("layout_marginBottom") ?? all);
			return p;
		}

		protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

		public virtual void RemoveView(View view)
		{
			if (!children.Remove(view))
				return;
			view.Parent = null;
			view.DispatchAttached(false);
		}

		public virtual void RemoveViewAt(int index) => RemoveView(GetChildAt(index));

		public virtual void RemoveAllViews()
		{
			foreach (View child in children.ToList())
				RemoveView(child);
		}

		public void RequestDisallowInterceptTouchEvent(bool disallowIntercept) => DisallowIntercept = disallowIntercept;

		public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

		public override bool DispatchTouchEvent(MotionEvent e)
		{
			if (!DisallowIntercept && OnInterceptTouchEvent(e))
				return OnTouchEvent(e);
			return base.DispatchTouchEvent(e);
		}

		public override View FindFocus() => IsFocused ? this : children.Select(c => c.FindFocus()).FirstOrDefault(v => v != null);

		internal override View FindViewTraversal(Func<View, bool> match)
		{
			if (match(this))
				return this;
			foreach (View child in children.ToList())
			{
				View found = child.FindViewTraversal(match);
				if (found != null)
					return found;
			}
			return null;
		}

		internal IReadOnlyList<View> Children => children;

		internal override void DispatchAttached(bool value)
		{
			base.DispatchAttached(value);
			foreach (View child in children.ToList())
				child.DispatchAttached(value);
		}

		public override void Draw(Canvas canvas)
		{
			if (!WillNotDraw)
				OnDraw(canvas);
			DispatchDraw(canvas);
		}

		protected virtual void DispatchDraw(Canvas canvas)
		{
			foreach (View child in children.ToList())
				child.Draw(canvas);
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int FillParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public LayoutParams(LayoutParams source)
				: this(source.Width, source.Height)
			{
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height)
				: base(width, height)
			{
			}

			public MarginLayoutParams(LayoutParams source)
				: base(source)
			{
				if (source is MarginLayoutParams margins)
					SetMargins(margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
			}

			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }

			public void SetMargins(int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}
}
