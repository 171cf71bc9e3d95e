// Stand-in of the Android host (Mono.Android): the screen as text and the user's input (tap, type, back, keys), for the
// host program (stubs/Android/Host) and tests. Everything runs on the UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public static partial class AndroidHost
	{
		// The views on top: the last shown dialog, else the current activity's window; then any shown popup menu.
		static View TopView()
		{
			Dialog dialog;
			lock (ShownDialogs)
				dialog = ShownDialogs.LastOrDefault();
			return dialog != null ? dialog.ContentView : CurrentActivity?.Window.DecorView;
		}

		static bool Shown(View view) => view.Visibility == ViewStates.Visible;

		static IEnumerable<(View View, int Depth)> ShownViews(View view, int depth)
		{
			if (!Shown(view))
				yield break;
			yield return (view, depth);
			if (view is ViewGroup group)
				foreach (View child in group.Children.ToList())
					foreach (var shown in ShownViews(child, depth + 1))
						yield return shown;
		}

		public static string IdName(View view) => view.Id == 0 ? null : Resources.IdName(view.Id) ?? view.Id.ToString();

		static string Text(View view) => view switch
		{
			CompoundButton c => (c.Checked ? "[x] " : "[ ] ") + c.Text,
			EditText e => string.IsNullOrEmpty(e.Text) && e.Hint != null ? "(" + e.Hint + ")" : e.Text,
			TextView t => t.Text,
			Spinner s => s.Count > 0 && s.SelectedItemPosition >= 0 ? s.ItemText(s.SelectedItemPosition) : null,
			ProgressBar p => p.Progress + "/" + p.Max,
			_ => null,
		};

		// One line a shown view: its type, #id name, "text", and "disabled" when it is.
		public static string DescribeScreen()
		{
			var text = new StringBuilder();
			RunOnUiThread(() =>
			{
				Activity activity = CurrentActivity;
				text.AppendLine("== " + (activity == null ? "(no activity)" : activity.GetType().Name) + (ShownDialogs.Count > 0 ? " / dialog" : ""));
				View top = TopView();
				if (top != null)
				{
					foreach (var (view, depth) in ShownViews(top, 0))
					{
						string id = IdName(view), label = Text(view);
						if (view is ViewGroup && id == null && label == null)
							continue;
						text.Append(new string(' ', depth)).Append(view.GetType().Name);
						if (id != null)
							text.Append(" #").Append(id);
						if (label != null)
							text.Append(" \"").Append(label.Replace("\n", "\\n")).Append('"');
						if (!view.Enabled)
							text.Append(" disabled");
						text.AppendLine();
					}
				}
				lock (ShownPopupMenus)
				{
					foreach (PopupMenu menu in ShownPopupMenus)
						foreach (PopupMenu.MenuItem item in menu.Items)
							text.AppendLine(" menu item \"" + item.Title + "\"" + (item.Enabled ? "" : " disabled"));
				}
			});
			return text.ToString();
		}

		// A shown view by its id name, else by its text, else the first of that type (an input box's EditText has no id).
		static View Find(string idOrText)
		{
			View top = TopView();
			if (top == null)
				return null;
			var views = ShownViews(top, 0).Select(v => v.View).ToList();
			return views.FirstOrDefault(v => IdName(v) == idOrText)
				?? views.FirstOrDefault(v => string.Equals(IdName(v), idOrText, StringComparison.OrdinalIgnoreCase))
				?? views.FirstOrDefault(v => Text(v) == idOrText)
				?? views.FirstOrDefault(v => string.Equals(Text(v)?.Trim(), idOrText.Trim(), StringComparison.OrdinalIgnoreCase))
				?? views.FirstOrDefault(v => v.GetType().Name == idOrText);
		}

		// A tap: a popup menu item, a list's item, or the view (or the first clickable view above it). Returns what happened.
		public static string Tap(string idOrText)
		{
			string result = null;
			RunOnUiThread(() =>
			{
				lock (ShownPopupMenus)
				{
					foreach (PopupMenu menu in ShownPopupMenus.ToList())
					{
						PopupMenu.MenuItem item = menu.Items.FirstOrDefault(i => i.Title == idOrText);
						if (item != null)
						{
							menu.Click(item);
							result = "tapped menu item";
							return;
						}
					}
				}
				View view = Find(idOrText);
				if (view == null)
				{
					result = "no shown view " + idOrText;
					return;
				}
				for (View v = view; v != null; v = v.Parent as View)
				{
					if (v.Parent is AdapterView list && !(list is Spinner))
					{
						int position = ((ViewGroup)list).IndexOfChild(v);
						if (!list.Enabled)
						{
							result = "disabled";
							return;
						}
						list.PerformItemClick(v, position, list.RawAdapter?.GetItemId(position) ?? position);
						result = "tapped item " + position;
						return;
					}
					if (!v.Enabled)
					{
						result = "disabled";
						return;
					}
					if (v is EditText)
						v.RequestFocus();
					if (v.PerformClick() || v is EditText)
					{
						result = "tapped " + v.GetType().Name;
						return;
					}
				}
				result = "nothing handles a tap on " + idOrText;
			});
			return result;
		}

		// A long press on the shown view of that id name (or text): it lands on the innermost view at the view's first corner
		// (its first child's first child ...), and the first of them up to the view that handles it takes it.
		public static string Hold(string idOrText)
		{
			string result = null;
			RunOnUiThread(() =>
			{
				View view = Find(idOrText), under = view;
				while (under is ViewGroup group && group.Children.FirstOrDefault(Shown) is View child)
					under = child;
				for (View v = under; view != null && view.Enabled; v = v.Parent as View)
				{
					if (v.PerformLongClick())
					{
						result = "held " + v.GetType().Name;
						return;
					}
					if (v == view)
						break;
				}
				result = view == null ? "no shown view " + idOrText : !view.Enabled ? "disabled" : "nothing handles a long press on " + idOrText;
			});
			return result;
		}

		// A touch (down, then up) at x, y of a shown view: what a finger does where a tap's place matters.
		public static string Touch(string idOrText, float x, float y)
		{
			string result = null;
			RunOnUiThread(() =>
			{
				View view = Find(idOrText);
				result = view == null ? "no shown view " + idOrText : view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, x, y))
					& view.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up, x, y)) ? "touched " + view.GetType().Name : "nothing handles a touch on " + idOrText;
			});
			return result;
		}

		// Typing replaces the text of an edit box; on a spinner it selects the item of that text (or number).
		public static string Type(string idOrText, string value)
		{
			string result = null;
			RunOnUiThread(() =>
			{
				View view = Find(idOrText);
				switch (view)
				{
					case null:
						result = "no shown view " + idOrText;
						break;
					case Spinner spinner:
						int position = Enumerable.Range(0, spinner.Count).FirstOrDefault(i => spinner.ItemText(i) == value, -1);
						if (position < 0 && !int.TryParse(value, out position))
						{
							result = "no item " + value;
							break;
						}
						spinner.SetSelection(position);
						result = "selected " + position;
						break;
					case TextView text when view.Enabled:
						text.RequestFocus();
						text.Text = value;
						result = "typed";
						break;
					default:
						result = view.Enabled ? "cannot type into " + view.GetType().Name : "disabled";
						break;
				}
			});
			return result;
		}

		// Keys of a keyboard-wedge scanner: each character, then Enter.
		public static void Keys(string text)
		{
			foreach (char c in text)
			{
				if (!KeyEvent.TryGetKey(c, out Keycode code, out MetaKeyStates meta))
					continue;
				DispatchKey(new KeyEvent(0, 0, KeyEventActions.Down, code, 0, meta));
				DispatchKey(new KeyEvent(0, 0, KeyEventActions.Up, code, 0, meta));
			}
			DispatchKey(new KeyEvent(KeyEventActions.Down, Keycode.Enter));
			DispatchKey(new KeyEvent(KeyEventActions.Up, Keycode.Enter));
		}
	}
}
