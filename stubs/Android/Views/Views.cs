// Stand-in of the Android host (Mono.Android): the rest of Android.Views — window, input events, menus, enums; input methods, animations.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public class Window : Java.Lang.Object
	{
		public Window()
		{
			DecorView = new FrameLayout(Android.App.Application.Context) { LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent) };
			DecorView.Layout(0, 0, View.ScreenWidth, View.ScreenHeight);
			DecorView.DispatchAttached(true);
		}

		public FrameLayout DecorView { get; }

		public SoftInput SoftInputMode { get; private set; }

		public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
	}

	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0,
		Top = 48,
		Bottom = 80,
		Left = 3,
		Right = 5,
		CenterVertical = 16,
		CenterHorizontal = 1,
		Center = 17,
		FillHorizontal = 7,
		Start = 8388611,
		End = 8388613,
	}

	[Flags]
	public enum SoftInput
	{
		StateUnspecified = 0,
		StateVisible = 4,
		AdjustResize = 16,
		AdjustPan = 32,
	}

	public enum FocusSearchDirection
	{
		Left = 17,
		Up = 33,
		Right = 66,
		Down = 130,
	}

	public enum ImportantForAutofill
	{
		Auto = 0,
		Yes = 1,
		No = 2,
		NoExcludeDescendants = 8,
	}

	public enum MeasureSpecMode
	{
		Unspecified = 0,
		Exactly = 1073741824,
		AtMost = -2147483648,
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
		Cancel = 3,
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		readonly float x, y;

		internal MotionEvent(MotionEventActions action, float x, float y)
		{
			Action = action;
			this.x = x;
			this.y = y;
		}

		public MotionEventActions Action { get; }

		public MotionEventActions ActionMasked => Action;

		public float GetX() => x;

		public float GetY() => y;
	}

	public enum KeyEventActions
	{
		Down = 0,
		Up = 1,
		Multiple = 2,
	}

	[Flags]
	public enum KeyEventFlags
	{
		None = 0,
		SoftKeyboard = 2,
	}

	[Flags]
	public enum MetaKeyStates
	{
		None = 0,
		ShiftOn = 1,
	}

	public enum Keycode
	{
		Unknown = 0,
		Back = 4,
		Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13, Num7 = 14, Num8 = 15, Num9 = 16,
		Star = 17,
		Pound = 18,
		A = 29, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Comma = 55,
		Period = 56,
		Tab = 61,
		Space = 62,
		Enter = 66,
		Del = 67,
		Grave = 68,
		Minus = 69,
		Equals = 70,
		LeftBracket = 71,
		RightBracket = 72,
		Backslash = 73,
		Semicolon = 74,
		Apostrophe = 75,
		Slash = 76,
		At = 77,
		Plus = 81,
	}

	public class KeyEvent : Java.Lang.Object
	{
		static readonly Dictionary<Keycode, (char Plain, char Shifted)> chars = Chars();

		public KeyEvent(KeyEventActions action, Keycode code)
			: this(0, 0, action, code, 0, MetaKeyStates.None)
		{
		}

		public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat, MetaKeyStates metaState)
		{
			Action = action;
			KeyCode = code;
			MetaState = metaState;
		}

		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
		MetaKeyStates MetaState { get; }
		public KeyEventFlags Flags { get; set; }

		// The character the key gives, as a US keyboard map does.
		public int UnicodeChar => chars.TryGetValue(KeyCode, out var c) ? (MetaState.HasFlag(MetaKeyStates.ShiftOn) ? c.Shifted : c.Plain) : 0;

		// The key (and shift) that types a character, for the host's keyboard-wedge input.
		public static bool TryGetKey(char character, out Keycode code, out MetaKeyStates meta)
		{
			foreach (KeyValuePair<Keycode, (char Plain, char Shifted)> entry in chars)
			{
				if (entry.Value.Plain == character || entry.Value.Shifted == character)
				{
					code = entry.Key;
					meta = entry.Value.Plain == character ? MetaKeyStates.None : MetaKeyStates.ShiftOn;
					return true;
				}
			}
			code = Keycode.Unknown;
			meta = MetaKeyStates.None;
			return false;
		}

		static Dictionary<Keycode, (char, char)> Chars()
		{
			var map = new Dictionary<Keycode, (char, char)>();
			const string digitsShifted = ")!@#$%^&*(";
			for (int i = 0; i < 10; i++)
				map[Keycode.Num0 + i] = ((char)('0' + i), digitsShifted[i]);
			for (int i = 0; i < 26; i++)
				map[Keycode.A + i] = ((char)('a' + i), (char)('A' + i));
			map[Keycode.Space] = (' ', ' ');
			map[Keycode.Comma] = (',', '<');
			map[Keycode.Period] = ('.', '>');
			map[Keycode.Minus] = ('-', '_');
			map[Keycode.Equals] = ('=', '+');
			map[Keycode.LeftBracket] = ('[', '{');
			map[Keycode.RightBracket] = (']', '}');
			map[Keycode.Backslash] = ('\\', '|');
			map[Keycode.Semicolon] = (';', ':');
			map[Keycode.Apostrophe] = ('\'', '"');
			map[Keycode.Slash] = ('/', '?');
			map[Keycode.Grave] = ('`', '~');
			map[Keycode.Tab] = ('\t', '\t');
			map[Keycode.Enter] = ('\n', '\n');
			map[Keycode.Del] = ('\b', '\b');
			return map;
		}
	}

	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		IMenuItem SetEnabled(bool enabled);
	}

	public interface IMenu : IJavaObject
	{
		IMenuItem Add(int groupId, int itemId, int order, string title);
	}

	public interface IContextMenu : IMenu
	{
	}

	public interface IContextMenuContextMenuInfo : IJavaObject
	{
	}

	public class TextureView : View
	{
		public TextureView(Context context)
			: base(context)
		{
		}

		public TextureView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public Android.Graphics.SurfaceTexture SurfaceTexture { get; } = new Android.Graphics.SurfaceTexture();
	}
}

namespace Android.Views.InputMethods
{
	public enum ImeAction
	{
		None = 1,
		Go = 2,
		Search = 3,
		Send = 4,
		Next = 5,
		Done = 6,
	}

	[Flags]
	public enum HideSoftInputFlags
	{
		None = 0,
	}

	public class InputMethodManager : Java.Lang.Object
	{
		public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags)
		{
			Android.App.AndroidHost.Record("keyboard", "hide");
			return true;
		}
	}
}

namespace Android.Views.Animations
{
	public class Animation : Java.Lang.Object
	{
		internal Animation(int resourceId)
		{
			ResourceId = resourceId;
		}

		internal int ResourceId { get; }
	}

	public static class AnimationUtils
	{
		public static Animation LoadAnimation(Context context, int id) => new Animation(id);
	}

	public class LayoutAnimationController : Java.Lang.Object
	{
	}
}

namespace Android.Animation
{
	public class LayoutTransition : Java.Lang.Object
	{
	}
}
