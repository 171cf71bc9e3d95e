/*
 * Extension helpers that carry engine FlowControl settings over to Android views. SetLayouts picks
 * layout parameters from a control's sizing properties through GetLinearLayout, which wraps the
 * margin parameters built by GetMarginLayout. SetDrawablesAndPadding first applies padding and
 * then chooses between a plain ColorDrawable and a GradientDrawable. Other helpers detach views,
 * look views up by id and throw instead of returning null, tie visibility to text or image
 * content, size a ListView to its rows, convert dips to pixels through a shared static cache,
 * adjust colour alpha and brightness, and convert between DateTime and Java Calendar.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Controls;
using TorreRix.AndroidMobile.Forms;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.Controls;
using System;
using System.Collections.Generic;

namespace TorreRix.AndroidMobile.Tools
{
	internal static class AndroidExtensionMethods
	{
		/// <summary>
		/// Holds the pixel value for each dip size. DipsToPixels fills it lazily and nothing clears
		/// it, so each entry keeps the density that was read on its first conversion.
		/// </summary>
		private static readonly Dictionary<int, int> DipsToPixelsCache = new Dictionary<int, int>();

		public static void RemoveSeparatorBetweenItems(this ListView instance)
		{
			instance.Divider = null;
			instance.DividerHeight = 0;
		}

		/// <summary>
		/// A null view or a parent that is not a ViewGroup makes this a no-op. Any exception is
		/// logged instead of thrown, and a failure while logging is swallowed too.
		/// </summary>
		public static void RemoveFromParentView(this View instance)
		{
			try
			{
				if (instance != null)
				{
					ViewGroup viewGroup = instance.Parent as ViewGroup;
					if (viewGroup != null)
					{
						viewGroup.RemoveView(instance);
					}
				}
			}
			catch (Exception exception)
			{
				try
				{
					AndroidFileLogger.Instance.Logger.Error($"{nameof(AndroidExtensionMethods)}::{nameof(RemoveFromParentView)}", exception);
				}
				catch (Java.Lang.RuntimeException ignored)
				{
					ignored.IgnoreThisException();
				}
				catch (Exception ignored2)
				{
					ignored2.IgnoreThisException();
				}
			}
		}

		/// <summary>
		/// Chooses sizing in priority order: magic container, then FixedHeight, then HeightPercent,
		/// then AutoHeight, and otherwise fill with weight 1. For example, a window height of 800
		/// and a HeightPercent of 25 gives (800 / 100) * 25 = 200 as ControlHeight.
		/// </summary>
		public static void SetLayouts<T>(this T instance, FlowControl parentControl) where T : FlowControl, ISizableControl
		{
			View view = instance.RootControl as View;
			if (view == null)
			{
				return;
			}
			// This is set first so that the magic-container, fixed-height and percent branches
			// still leave the view with weight-1 parameters. Those branches return without
			// touching LayoutParameters.
			view.LayoutParameters = instance.GetLinearLayout(null, 1f);
			if (instance.IsInsideMagicalContainer)
			{
				AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, instance);
				return;
			}
			if (!string.IsNullOrEmpty(instance.FixedHeight))
			{
				instance.ControlHeight = ParsingTools.ParseInt32(instance.FixedHeight, true);
				return;
			}
			if (!string.IsNullOrEmpty(instance.HeightPercent))
			{
				instance.ControlHeight = (int)((FlowNumeric)(FlowForm.WindowHeight / 100.0) * (FlowNumeric)instance.HeightPercent);
				return;
			}
			if (instance.AutoHeight)
			{
				// -2 is wrap-content, and weight 0 means the view takes only its content height
				// instead of sharing the leftover space.
				view.LayoutParameters = instance.GetLinearLayout(-2, 0f);
				return;
			}
			view.LayoutParameters = instance.GetLinearLayout(null, 1f);
		}

		/// <summary>
		/// Width is always match-parent (-1). When no height is passed, inline controls get
		/// wrap-content (-2) and all others get match-parent. Each margin is converted to screen
		/// units and truncated to an int.
		/// </summary>
		private static ViewGroup.MarginLayoutParams GetMarginLayout(this FlowControl control, int? height = null)
		{
			return new ViewGroup.MarginLayoutParams(-1, height ?? ((control is IInlineControl) ? -2 : -1))
			{
				TopMargin = (int)control.MarginTop.ToSystemScreenUnit(),
				RightMargin = (int)control.MarginRight.ToSystemScreenUnit(),
				BottomMargin = (int)control.MarginBottom.ToSystemScreenUnit(),
				LeftMargin = (int)control.MarginLeft.ToSystemScreenUnit()
			};
		}

		public static LinearLayout.LayoutParams GetLinearLayout(this FlowControl control, int? height = null, float weight = 0f)
		{
			// Building from the margin parameters carries the four margins into the LinearLayout
			// parameters before the weight is added.
			return new LinearLayout.LayoutParams(control.GetMarginLayout(height))
			{
				Weight = weight
			};
		}

		/// <summary>
		/// Each side gets the control's padding plus the border width, and the border width counts
		/// only when a border colour is set. For example, 8 px of left padding with a 2 px border
		/// gives 10. When neither applies, it returns early and the view's existing padding is left
		/// as it was.
		/// </summary>
		private static void SetPadding(this FlowControl control, View view)
		{
			int num = 0;
			IBorderControl borderControl = control as IBorderControl;
			if (borderControl != null && borderControl.ComputedBorderColor.HasValue)
			{
				num = (int)borderControl.ComputedBorderWidth.ToSystemScreenUnit();
			}
			IPaddingControl p = control as IPaddingControl;
			if (num == 0 && p == null)
			{
				return;
			}
			view.SetPadding((int)((p != null) ? p.PaddingLeft.ToSystemScreenUnit() : 0f) + num, (int)((p != null) ? p.PaddingTop.ToSystemScreenUnit() : 0f) + num, (int)((p != null) ? p.PaddingRight.ToSystemScreenUnit() : 0f) + num, (int)((p != null) ? p.PaddingBottom.ToSystemScreenUnit() : 0f) + num);
		}

		internal static void SetBackgroundColor(this View view, Color color)
		{
			// An existing ColorDrawable is reused and only its colour changes; otherwise a new one
			// is created.
			ColorDrawable colorDrawable = (view.Background as ColorDrawable) ?? new ColorDrawable();
			colorDrawable.Color = color;
			view.Background = colorDrawable;
		}

		internal static void SetBackgroundColor(this View view, int argb)
		{
			ColorDrawable colorDrawable = (view.Background as ColorDrawable) ?? new ColorDrawable();
			// The int is treated as ARGB and converted through ImageTools.GetColor before it is
			// applied.
			colorDrawable.Color = ImageTools.GetColor(argb);
			view.Background = colorDrawable;
		}

		/// <summary>
		/// Padding is always applied first. Then: if nothing applies, the background is left
		/// untouched; if only a background colour applies, a ColorDrawable is used; if any border
		/// or corner radius applies, a GradientDrawable is used, reused when present, carrying
		/// stroke, fill and radius. A border needs both a width above zero and a colour.
		/// </summary>
		internal static void SetDrawablesAndPadding(this FlowControl control, View view)
		{
			control.SetPadding(view);
			IBorderControl borderControl = control as IBorderControl;
			IBackgroundColorControl backgroundColorControl = control as IBackgroundColorControl;
			IRoundedControl roundedControl = control as IRoundedControl;
			bool addBorders = borderControl != null && borderControl.ComputedBorderWidth > 0 && borderControl.ComputedBorderColor.HasValue;
			bool setBackgroundColor = backgroundColorControl != null && backgroundColorControl.ComputedBackgroundColor.HasValue;
			bool setCornerRadius = roundedControl != null && roundedControl.ComputedBorderRadius > 0;
			if (!addBorders && !setBackgroundColor && !setCornerRadius)
			{
				return;
			}
			if (setBackgroundColor && !addBorders && !setCornerRadius)
			{
				ColorDrawable colorDrawable = (view.Background as ColorDrawable) ?? new ColorDrawable();
				colorDrawable.Color = ImageTools.GetColor(backgroundColorControl.ComputedBackgroundColor.Value);
				view.Background = colorDrawable;
				return;
			}
			GradientDrawable gradientDrawable = (view.Background as GradientDrawable) ?? new GradientDrawable();
			if (addBorders)
			{
				gradientDrawable.SetStroke((int)borderControl.ComputedBorderWidth.ToSystemScreenUnit(), ImageTools.GetColor(borderControl.ComputedBorderColor.Value));
			}
			if (setBackgroundColor)
			{
				gradientDrawable.SetColor(backgroundColorControl.ComputedBackgroundColor.Value);
			}
			if (setCornerRadius)
			{
				gradientDrawable.SetCornerRadius(roundedControl.ComputedBorderRadius.ToSystemScreenUnit());
			}
			view.Background = gradientDrawable;
		}

		/// <summary>
		/// Throws instead of returning null. A null root gives ArgumentNullException, and a missing
		/// child gives Resources.NotFoundException naming the id.
		/// </summary>
		public static T GetViewById<T>(this View instance, int id) where T : View
		{
			if (instance == null)
			{
				throw new ArgumentNullException("instance");
			}
			T val = instance.FindViewById<T>(id);
			if (val == null)
			{
				throw new Resources.NotFoundException($"View with id {id} not found");
			}
			return val;
		}

		public static View GetViewById(this View instance, int id)
		{
			if (instance == null)
			{
				throw new ArgumentNullException("instance");
			}
			View view = instance.FindViewById(id);
			if (view == null)
			{
				throw new Resources.NotFoundException($"View with id {id} not found");
			}
			return view;
		}

		/// <summary>
		/// Null or empty text hides the view with Gone, so it takes no layout space.
		/// </summary>
		public static void SetTextAndVisibility(this TextView inst, string text)
		{
			inst.Text = text;
			inst.Visibility = (string.IsNullOrEmpty(text) ? ViewStates.Gone : ViewStates.Visible);
		}

		/// <summary>
		/// A null bitmap clears the image and hides the view. With reserveSpace the view becomes
		/// Invisible and keeps its layout space; otherwise it becomes Gone.
		/// </summary>
		public static void SetImageAndVisibility(this ImageView inst, Bitmap bitmap, bool reserveSpace = false)
		{
			if (bitmap == null)
			{
				inst.SetImageDrawable(null);
				inst.Visibility = (reserveSpace ? ViewStates.Invisible : ViewStates.Gone);
			}
			else
			{
				inst.SetImageBitmap(bitmap);
				inst.Visibility = ViewStates.Visible;
			}
		}

		/// <summary>
		/// Here a null bitmap always gives Gone. The visibility argument applies only when a bitmap
		/// is shown.
		/// </summary>
		public static void SetImageAndVisibility(this ImageView inst, Bitmap bitmap, ViewStates visibility)
		{
			if (bitmap == null)
			{
				inst.SetImageDrawable(null);
				inst.Visibility = ViewStates.Gone;
			}
			else
			{
				inst.SetImageBitmap(bitmap);
				inst.Visibility = visibility;
			}
		}

		/// <summary>
		/// Asks the adapter for a fresh view per row (no convertView). Each row is measured with
		/// width at most the main activity's decor view width and height unspecified. The heights
		/// are summed, and a divider is added between each pair of rows. For example, 3 rows of 50
		/// px with a 2 px divider give 150 + 2 * 2 = 154. The list must already have
		/// LayoutParameters.
		/// </summary>
		public static void SetHeightBasedOnChildren(this ListView listView)
		{
			IListAdapter adapter = listView.Adapter;
			if (adapter == null)
			{
				return;
			}
			int num = 0;
			for (int i = 0; i < adapter.Count; i++)
			{
				View view = adapter.GetView(i, null, listView);
				view.Measure(View.MeasureSpec.MakeMeasureSpec(((Android.App.Activity)AndroidContext.Instance.MainActivity).Window.DecorView.Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
				num += view.MeasuredHeightAndState;
			}
			ViewGroup.LayoutParams layoutParameters = listView.LayoutParameters;
			layoutParameters.Height = num + listView.DividerHeight * Math.Max(adapter.Count - 1, 0);
			listView.LayoutParameters = layoutParameters;
			listView.RequestLayout();
		}

		public static int DipsToPixels(this int sizeInDips)
		{
			if (!DipsToPixelsCache.ContainsKey(sizeInDips))
			{
				// Adding 0.5 before truncating rounds to the nearest pixel for positive sizes. For
				// example, 3 dips at density 1.5 gives 4.5 + 0.5 = 5.
				DipsToPixelsCache.Add(sizeInDips, (int)((float)sizeInDips * AndroidContext.Instance.GetDisplayLogicalDensity() + 0.5f));
			}
			return DipsToPixelsCache[sizeInDips];
		}

		public static float PixelsToDip(this float sizeInPixels)
		{
			// The inverse conversion is neither rounded nor cached.
			return sizeInPixels / AndroidContext.Instance.GetDisplayLogicalDensity();
		}

		public static Color SetAlpha(this Color color, int alpha)
		{
			// An out-of-range alpha returns the colour unchanged rather than clamping it.
			if (alpha < 0 || alpha > 255)
			{
				return color;
			}
			color.A = (byte)alpha;
			return color;
		}

		public static Color SetAlpha(this Color color, float alpha)
		{
			if (alpha < 0f || alpha > 1f)
			{
				return color;
			}
			// Scales 0..1 to 0..255 and truncates, so 0.5 becomes 127.
			color.A = (byte)(alpha * 255f);
			return color;
		}

		/// <summary>
		/// Works in hue/saturation/lightness. Lightness is scaled by (1 - percent/100), so 20
		/// percent turns 0.5 into 0.4. The result is converted back to RGB, and the original alpha
		/// is kept.
		/// </summary>
		public static Color Darker(this Color color, int percent)
		{
			float hue = color.GetHue();
			float saturation = color.GetSaturation();
			float brightness = color.GetBrightness() * (1f - (float)percent / 100f);
			int red;
			int green;
			int blue;
			// Zero saturation means a grey, so all three channels get the same value straight from
			// lightness.
			if (Math.Abs(saturation) < float.Epsilon)
			{
				int grey = (int)Math.Round((double)(brightness * 255f));
				blue = (green = (red = grey));
			}
			else
			{
				// m2 is the upper channel bound and m1 = 2L - m2 the lower one. They feed each
				// channel's hue ramp.
				float m2;
				if (brightness <= 0.5f)
				{
					m2 = brightness + brightness * saturation;
				}
				else
				{
					m2 = brightness + saturation - brightness * saturation;
				}
				float m1 = brightness * 2f - m2;
				// Red and blue read the hue wheel shifted a third of a turn either way from green.
				red = HueToChannel(m1, m2, hue + 120f);
				green = HueToChannel(m1, m2, hue);
				blue = HueToChannel(m1, m2, hue - 120f);
			}
			return new Color(red, green, blue, (int)color.A);
		}

		/// <summary>
		/// Wraps the hue once into 0..360. Below 60 it ramps up from m1, up to 180 it stays at m2,
		/// up to 240 it ramps back down, and beyond that it stays at m1. For example, m1 0.2, m2
		/// 0.6 and hue 30 give 0.4, which becomes 102.
		/// </summary>
		private static int HueToChannel(float m1, float m2, float hue)
		{
			float value = m1;
			if (hue > 360f)
			{
				hue -= 360f;
			}
			if (hue < 0f)
			{
				hue += 360f;
			}
			if (hue < 60f)
			{
				value = m1 + (m2 - m1) * hue / 60f;
			}
			else if (hue < 180f)
			{
				value = m2;
			}
			else if (hue < 240f)
			{
				value = m1 + (m2 - m1) * (240f - hue) / 60f;
			}
			return (int)Math.Round((double)(value * 255f));
		}

		public static Java.Util.Calendar ConvertToCalendar(this DateTime date)
		{
			if (date.Kind == DateTimeKind.Unspecified)
			{
				date = DateTime.SpecifyKind(date, DateTimeKind.Local);
			}
			// Calendar.Instance starts at the current time in the default zone. Set replaces only
			// the listed fields, so milliseconds keep their current value, and Java months are
			// zero-based, hence Month - 1.
			Java.Util.Calendar instance = Java.Util.Calendar.Instance;
			instance.Set(date.Year, date.Month - 1, date.Day, date.Hour, date.Minute, date.Second);
			return instance;
		}

		public static DateTime ConvertToDateTime(this Java.Util.Calendar calendar)
		{
			// Adds 1 to the zero-based Java month and uses the 24-hour HourOfDay field.
			// Milliseconds are dropped, and the result has Unspecified kind.
			return new DateTime(calendar.Get(Java.Util.CalendarField.Year), calendar.Get(Java.Util.CalendarField.Month) + 1, calendar.Get(Java.Util.CalendarField.Date), calendar.Get(Java.Util.CalendarField.HourOfDay), calendar.Get(Java.Util.CalendarField.Minute), calendar.Get(Java.Util.CalendarField.Second));
		}
	}
}
