/*
 * Holds a colour and font theme that can be serialised to XML or JSON. Each colour lives as an
 * ARGB integer in an internal field. It is exposed through a string property whose getter renders
 * it with ArgbToHtml and whose setter converts it back with ToArgbOrDefault and a fallback for
 * that colour. Colour names such as "OK" or "PALEYELLOW" resolve through ColorSelectorsByName to
 * HTML strings, which are either fixed constants or the current value of a theme property. Circle
 * buttons take colours from fourteen slots in turn: GetButtonColor advances a per-instance counter
 * and ResolveIndexedColor maps it, modulo fourteen, onto a slot. Font sizes combine the requested
 * size, the platform screen ratio and FontScale.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorreRix.Engine
{
	[XmlRoot("Theme", Namespace = "", IsNullable = false)]
	public sealed partial class WorkflowTheme : IButtonColorSettings
	{
		/// <summary>
		/// Keys in ColorSelectorsByName. They are upper case because every lookup upper-cases its
		/// input first, so "ok" and "Ok" both reach the validate button colour.
		/// </summary>
		public const string OkColor = "OK";
		public const string CancelColor = "CANCEL";
		public const string FormBackground = "FORMBKG";

		/// <summary>
		/// Rotation counter for GetButtonColor. It starts at 0, grows by one per call and is only
		/// brought back to 0 by ResetColorIndex or when it is found negative.
		/// </summary>
		private int circleColorIndex;
		private bool disableDefaultCircleButtonColor;
		private bool hideAllHorizontalLines;
		private string horizontalLineColor;
		private int horizontalLineFixedHeight;
		private string defaultButtonOpacity;
		private decimal fontScale;

		/// <summary>
		/// The backing fields are excluded from XML and JSON. Their values are persisted only
		/// through the matching string properties, which convert them to and from HTML form. The
		/// title background is nullable because its setter has no fallback, so it can stay unset.
		/// </summary>
		[XmlIgnore][JsonIgnore] internal int? titleBackgroundColor;
		[XmlIgnore][JsonIgnore] internal string forcedDefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int radialMenuMainButtonColor = DefaultRadialMenuCenterButtonBackgroundColor;
		[XmlIgnore][JsonIgnore] internal int radialMenuMainButtonBorderColor = DefaultRadialMenuCenterButtonBorderColor;
		[XmlIgnore][JsonIgnore] internal int radialMenuItemColor = DefaultRadialMenuItemColor;
		/// <summary>
		/// The initial values of these fields match the fallbacks passed in the corresponding
		/// setters. There are three exceptions: the list separator, anomaly and action-done fields
		/// start at their own values, but their setters fall back to DefaultNativeTextColor.
		/// </summary>
		[XmlIgnore][JsonIgnore] internal int customColor1 = -13315459;
		[XmlIgnore][JsonIgnore] internal int customColor2 = -1419451;
		[XmlIgnore][JsonIgnore] internal int customColor3 = -1419451;
		[XmlIgnore][JsonIgnore] internal int validateButtonColor = -13315459;
		[XmlIgnore][JsonIgnore] internal int infoTextColor = -16681761;
		[XmlIgnore][JsonIgnore] internal int cancelButtonColor = -1618326;
		[XmlIgnore][JsonIgnore] internal int enableMultiselectButtonColor = -7797583;
		[XmlIgnore][JsonIgnore] internal int disableMultiselectButtonColor = -2926345;
		[XmlIgnore][JsonIgnore] internal int scanButtonColor = -91602;
		[XmlIgnore][JsonIgnore] internal int mapPickupPointIconColor = -1121254;
		[XmlIgnore][JsonIgnore] internal int mapDeliveryPointIconColor = -91602;
		[XmlIgnore][JsonIgnore] internal int planningFreeSlotColor = -9247317;
		[XmlIgnore][JsonIgnore] internal int partialSlotColor = -952064;
		[XmlIgnore][JsonIgnore] internal int planningReservedSlotColor = -3596737;
		[XmlIgnore][JsonIgnore] internal int planningNonReservableSlotColor = -3485232;
		[XmlIgnore][JsonIgnore] internal int endButtonColor = -16468818;
		[XmlIgnore][JsonIgnore] internal int warningTextColor = -2354116;
		[XmlIgnore][JsonIgnore] internal int titleTextColor = DefaultNativeTextColor;
		[XmlIgnore][JsonIgnore] internal int listSeparatorColor = -3355444;
		[XmlIgnore][JsonIgnore] internal int anomalyColor = -1074914;
		[XmlIgnore][JsonIgnore] internal int actionDoneColor = -15621120;
		[XmlIgnore][JsonIgnore] internal int backgroundFormColor = DefaultBackgroundColor;
		[XmlIgnore][JsonIgnore] internal int defaultTextColor = DefaultNativeTextColor;
		[XmlIgnore][JsonIgnore] internal int inputLabelTextColor = DefaultInputTextLabelColor;
		[XmlIgnore][JsonIgnore] internal int defaultButtonTextColor = DefaultNativeButtonTextColor;
		[XmlIgnore][JsonIgnore] internal int alternativeButtonTextColor = -13566160;
		[XmlIgnore][JsonIgnore] internal int bottomToolBarColor = DefaultBackgroundColor;
		[XmlIgnore][JsonIgnore] internal int bottomToolBarActiveIconColor = DefaultNavbarIconColor;
		[XmlIgnore][JsonIgnore] internal int bottomToolBarInactiveIconColor = DefaultInactiveMediaColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor1 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor2 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor3 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor4 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor5 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor6 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor7 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor8 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor9 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor10 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor11 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor12 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor13 = DefaultButtonColor;
		[XmlIgnore][JsonIgnore] internal int circleButtonColor14 = DefaultButtonColor;

		/// <summary>
		/// ColorTranslator.FromHtml("#F4EDCC").ToArgb()
		/// </summary>
		public static readonly int PaleYellowRgb = -725556;

		/// <summary>
		/// ColorTranslator.FromHtml("#29BD29").ToArgb()
		/// </summary>
		public static readonly int NiceGreenRgb = -14041815;

		/// <summary>
		/// ColorTranslator.FromHtml("#1086E6").ToArgb()
		/// </summary>
		public static readonly int NiceBlueRgb = -15694106;

		/// <summary>
		/// Color.White.ToArgb()
		/// </summary>
		public static readonly int WhiteRgb = Color.White.ToArgb();

		/// <summary>
		/// Color.Black.ToArgb()
		/// </summary>
		public static readonly int BlackRgb = Color.Black.ToArgb();

		/// <summary>
		/// Color.GreenYellow.ToArgb()
		/// </summary>
		public static readonly int GreenYellowRgb = Color.GreenYellow.ToArgb();

		/// <summary>
		/// Color.PaleGreen.ToArgb()
		/// </summary>
		public static readonly int PaleGreenRgb = Color.PaleGreen.ToArgb();

		/// <summary>
		/// Color.LightSkyBlue.ToArgb()
		/// </summary>
		public static readonly int LightSkyBlueRgb = Color.LightSkyBlue.ToArgb();

		/// <summary>
		/// Color.LightGray.ToArgb()
		/// </summary>
		public static readonly int LightGrayRgb = Color.LightGray.ToArgb();

		/// <summary>
		/// Color.LightCoral.ToArgb()
		/// </summary>
		public static readonly int LightCoralRgb = Color.LightCoral.ToArgb();

		/// <summary>
		/// Shared defaults for the instance field initializers and the setter fallbacks. Static
		/// fields are initialised before any instance exists, so instance initializers can use them
		/// even though they are declared further down.
		/// </summary>
		[XmlIgnore][JsonIgnore] public static readonly int DefaultInputTextLabelColor = -16681761;
		[XmlIgnore][JsonIgnore] public static readonly int DefaultNativeTextColor = -13421773;
		[XmlIgnore][JsonIgnore] public static readonly int DefaultButtonColor = -13002542;
		[XmlIgnore][JsonIgnore] public static readonly int DefaultNativeButtonTextColor = Color.White.ToArgb();
		[XmlIgnore][JsonIgnore] public static readonly int DefaultBackgroundColor = Color.White.ToArgb();
		[XmlIgnore][JsonIgnore] public static readonly int DefaultBackgroundColorDark = -15592942;
		[XmlIgnore][JsonIgnore] public static readonly int DefaultBorderColor = -3355444;
		[XmlIgnore][JsonIgnore] public static readonly int DefaultInactiveMediaColor = -3355444;
		[XmlIgnore][JsonIgnore] public static readonly int DefaultNavbarIconColor = -16745729;

		/// <summary>
		/// Defaults for the radial menu centre button background, its border and its items. The
		/// three RadialMenu properties reuse them as setter fallbacks.
		/// </summary>
		[XmlIgnore][JsonIgnore] public static readonly int DefaultRadialMenuCenterButtonBackgroundColor = -8003073;
		[XmlIgnore][JsonIgnore] public static readonly int DefaultRadialMenuCenterButtonBorderColor = -7171438;
		[XmlIgnore][JsonIgnore] public static readonly int DefaultRadialMenuItemColor = -460552;

				/// <summary>
				/// A decimal field defaults to 0, and ComputeFontSizeSp would then clamp every size
				/// to 1. Starting at 1 leaves sizes scaled only by the screen ratio. XML
				/// deserialisation runs this constructor before applying attributes, so a FontScale
				/// attribute still overrides it.
				/// </summary>
				public WorkflowTheme()
				{
					FontScale = 1;
				}

		/// <summary>
		/// Maps slot positions 0 to 13 onto the fourteen circle button fields. The selectors read
		/// the fields at call time, so later setter changes show up without rebuilding the table.
		/// The entry count is the modulus used by ResolveIndexedColor.
		/// </summary>
		private static readonly Dictionary<int, ColorSelector> CirclesDefaultColors = new Dictionary<int, ColorSelector>
		{
			{ 0, t => t.circleButtonColor1 },
			{ 1, t => t.circleButtonColor2 },
			{ 2, t => t.circleButtonColor3 },
			{ 3, t => t.circleButtonColor4 },
			{ 4, t => t.circleButtonColor5 },
			{ 5, t => t.circleButtonColor6 },
			{ 6, t => t.circleButtonColor7 },
			{ 7, t => t.circleButtonColor8 },
			{ 8, t => t.circleButtonColor9 },
			{ 9, t => t.circleButtonColor10 },
			{ 10, t => t.circleButtonColor11 },
			{ 11, t => t.circleButtonColor12 },
			{ 12, t => t.circleButtonColor13 },
			{ 13, t => t.circleButtonColor14 },
		};

		/// <summary>
		/// Lookup from an upper-case colour name to an HTML colour string. The fixed entries render
		/// a static ARGB constant. The others read a theme property, so they follow the theme's
		/// current values. "BADGE" yields the warning text colour, and both "BACKGROUNDFORM" and
		/// FormBackground yield the form background.
		/// </summary>
		internal static readonly Dictionary<string, StringColorSelector> ColorSelectorsByName = new Dictionary<string, StringColorSelector>
		{
			{ "PALEYELLOW", t => PaleYellowRgb.ArgbToHtml() },
			{ "NICEGREEN", t => NiceGreenRgb.ArgbToHtml() },
			{ "NICEBLUE", t => NiceBlueRgb.ArgbToHtml() },
			{ "WHITE", t => WhiteRgb.ArgbToHtml() },
			{ "BLACK", t => BlackRgb.ArgbToHtml() },
			{ "GREENYELLOW", t => GreenYellowRgb.ArgbToHtml() },
			{ "PALEGREEN", t => PaleGreenRgb.ArgbToHtml() },
			{ "LIGHTSKYBLUE", t => LightSkyBlueRgb.ArgbToHtml() },
			{ "LIGHTGRAY", t => LightGrayRgb.ArgbToHtml() },
			{ "LIGHTCORAL", t => LightCoralRgb.ArgbToHtml() },
			{ "BACKGROUNDFORM", t => t.BackgroundFormColor },
			{ "DEFAULTTEXT", t => t.DefaultTextColor },
			{ "INPUTLABELTEXT", t => t.InputLabelTextColor },
			{ "DEFAULTBUTTONTEXT", t => t.DefaultButtonTextColor },
			{ "ALTERNATIVEBUTTONTEXT", t => t.AlternativeButtonTextColor },
			{ "BOTTOMTOOLBAR", t => t.BottomToolBarColor },
			{ "BOTTOMTOOLBARACTIVEICON", t => t.BottomToolBarActiveIconColor },
			{ "BOTTOMTOOLBARINACTIVEICON", t => t.BottomToolBarInactiveIconColor },
			{ "BADGE", t => t.WarningTextColor },
			{ "MAPPICKUPPOINTICON", t => t.MapPickupPointIconColor },
			{ "MAPDELIVERYPOINTICON", t => t.MapDeliveryPointIconColor },
			{ "PLANNINGFREESLOT", t => t.PlanningFreeSlotColor },
			{ "PARTIALLYFILLTIMESLOT", t => t.CouleurCreneauPartiellementPleinSurPlanning },
			{ "PLANNINGRESERVEDSLOT", t => t.PlanningReservedSlotColor },
			{ "PLANNINGNONRESERVABLESLOT", t => t.PlanningNonReservableSlotColor },
			{ OkColor, t => t.ValidateButtonColor },
			{ CancelColor, t => t.CancelButtonColor },
			{ FormBackground, t => t.BackgroundFormColor },
		};

				/// <summary>
				/// Casts the enum's underlying integer to FlowNumeric and applies the same scaling
				/// as the other overload.
				/// </summary>
				public int ComputeFontSizeSp(StandardFontSizeEnum size)
				{
					return ComputeFontSizeSp((FlowNumeric)(int)size);
				}

				/// <summary>
				/// Multiplies the requested size by the platform screen ratio and then by
				/// FontScale. For example, size 14 with a ratio of 1.5 and a FontScale of 1.2 gives
				/// 25.2 before the int conversion.
				/// </summary>
				public int ComputeFontSizeSp(FlowNumeric size)
				{
					FlowNumeric multiplier = size * WorkflowEngine.PlatformSpecific.GetScreenRatio();
					int fontSize = (int)(multiplier * (FlowNumeric)FontScale);

					// A zero or negative result, for instance from a FontScale of 0, is raised to
					// 1 so a font never gets a non-positive size.
					return fontSize >= 1 ? fontSize : 1;
				}

		/// <summary>
		/// Returns the next circle button colour in rotation and advances this instance's counter
		/// by one. The colour itself is read from the engine's theme in the context, not from this
		/// instance, so the two can differ.
		/// </summary>
		public int GetButtonColor(WorkflowContext workflowContext)
		{
			// A null context would otherwise fail when reading its engine, so it is rejected up
			// front.
			if (workflowContext == null)
			{
				throw new ArgumentNullException(nameof(workflowContext));
			}

			int currentIndex;

			// A negative counter, such as one incremented past int.MaxValue without overflow
			// checks, restarts at 0. Without this, the modulo in ResolveIndexedColor would give a
			// negative key that is not in the table.
			if (circleColorIndex < 0)
			{
				ResetColorIndex();
			}

			var theme = workflowContext.Engine.Theme;

			// The counter is read before it is incremented, so the first call after a reset uses
			// slot 0.
			currentIndex = this.circleColorIndex;
			this.circleColorIndex = currentIndex + 1;

			int res = theme.ResolveIndexedColor(currentIndex);

			return res;
		}

				/// <summary>
				/// Mutates this instance and returns it, not a copy. Colours are assigned as HTML
				/// strings and pass through each property's setter conversion. Properties not
				/// listed keep their current values.
				/// </summary>
				public WorkflowTheme ToDarkTheme()
				{
					HideAllHorizontalLines = true;
					BackgroundFormColor = "#212629";
					TitleTextColor = "#D0F0F4";
					BottomToolBarColor = "#212529";
					DefaultTextColor = "#D0F0F4";
					InfoTextColor = "#D0F0F4";
					AlternativeButtonTextColor = "#D0F0F4";
					EnableMultiselectButtonColor = "#707882";
					DisableMultiselectButtonColor = "#262D30";
					BottomToolBarInactiveIconColor = "#809FFF";
					BottomToolBarActiveIconColor = "#7F9FFF";
					InputLabelTextColor = "#8080FF";

					return this;
				}

				/// <summary>
				/// Only shows horizontal lines again. Colours changed by ToDarkTheme are not
				/// restored.
				/// </summary>
				public WorkflowTheme ToLightTheme()
				{
					this.HideAllHorizontalLines = false;
					return this;
				}

		/// <summary>
		/// Restarts the GetButtonColor rotation at slot 0.
		/// </summary>
		internal void ResetColorIndex()
		{
			this.circleColorIndex = 0;
		}

		/// <summary>
		/// Index 15 gives 15 % 14 = 1, which is circleButtonColor2. The index must not be negative,
		/// because a negative remainder has no entry in the table and the lookup would throw
		/// KeyNotFoundException.
		/// </summary>
		internal int ResolveIndexedColor(int index)
		{
			return CirclesDefaultColors[index % CirclesDefaultColors.Count](this);
		}

		/// <summary>
		/// The getter renders the stored ARGB value as HTML. The setter passes the value, this
		/// theme and the class default to ToArgbOrDefault. The other colour properties below follow
		/// the same pattern, each with its own fallback.
		/// </summary>
		[XmlAttribute]
		public string RadialMenuMainButtonColor
		{
			get
			{
				return this.radialMenuMainButtonColor.ArgbToHtml();
			}

			set
			{
				this.radialMenuMainButtonColor = value.ToArgbOrDefault(this, DefaultRadialMenuCenterButtonBackgroundColor);
			}
		}

		[XmlAttribute]
		public string RadialMenuMainButtonBorderColor
		{
			get
			{
				return this.radialMenuMainButtonBorderColor.ArgbToHtml();
			}

			set
			{
				this.radialMenuMainButtonBorderColor = value.ToArgbOrDefault(this, DefaultRadialMenuCenterButtonBorderColor);
			}
		}

		[XmlAttribute]
		public string RadialMenuItemColor
		{
			get
			{
				return this.radialMenuItemColor.ArgbToHtml();
			}

			set
			{
				this.radialMenuItemColor = value.ToArgbOrDefault(this, DefaultRadialMenuItemColor);
			}
		}

		/// <summary>
		/// Turns a colour name into an HTML string from the theme. Blank input or a string that is
		/// not a known name, such as a literal "#FF0000", is returned unchanged.
		/// </summary>
		internal string ResolveStandardColor(string color)
		{
			if (color.IsNullOrWhiteSpace() || !ColorSelectorsByName.ContainsKey(color.SafeToUpper()))
			{
				return color;
			}

			// When default colours are disabled, every known name resolves to null instead of a
			// colour. Unknown strings were already returned above, so they still pass through.
			if (this.DisableDefaultCircleButtonColor)
			{
				return null;
			}

			// Matching ignores case: "nicegreen" becomes "NICEGREEN" and yields the HTML form of
			// NiceGreenRgb.
			return ColorSelectorsByName[color.SafeToUpper()](this);
		}

		/// <summary>
		/// XmlSerializer leaves this attribute out of the XML while it equals the DefaultValue of
		/// false. The same applies to HideAllHorizontalLines and HorizontalLineFixedHeight.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public bool DisableDefaultCircleButtonColor
		{
			get
			{
				return this.disableDefaultCircleButtonColor;
			}

			set
			{
				this.disableDefaultCircleButtonColor = value;
			}
		}

		/// <summary>
		/// Unlike ResolveStandardColor, this method throws ArgumentException for blank or unknown
		/// names and ignores DisableDefaultCircleButtonColor.
		/// </summary>
		public int GetThemeStandardColor(string color)
		{
			if (color.IsNullOrWhiteSpace() || !ColorSelectorsByName.ContainsKey(color.SafeToUpper()))
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Theme can't be null or empty PROVIDED [{0}]", color));
			}

			// The selector yields an HTML string, which is converted back to ARGB with this theme
			// passed along.
			int? circleColor = ColorSelectorsByName[color.SafeToUpper()](this).ToNullableArgbFromTheme(this);

			// If the conversion gives no value, the result falls back to opaque black.
			return circleColor.HasValue ? circleColor.GetValueOrDefault() : BlackRgb;
		}

		[XmlAttribute]
		public string CustomColor1
		{
			get
			{
				return this.customColor1.ArgbToHtml();
			}

			set
			{
				this.customColor1 = value.ToArgbOrDefault(this, -13315459);
			}
		}

		[XmlAttribute]
		public string CustomColor2
		{
			get
			{
				return this.customColor2.ArgbToHtml();
			}

			set
			{
				this.customColor2 = value.ToArgbOrDefault(this, -1419451);
			}
		}

		[XmlAttribute]
		public string CustomColor3
		{
			get
			{
				return this.customColor3.ArgbToHtml();
			}

			set
			{
				this.customColor3 = value.ToArgbOrDefault(this, -1419451);
			}
		}

		[XmlAttribute]
		public string ValidateButtonColor
		{
			get
			{
				return this.validateButtonColor.ArgbToHtml();
			}

			set
			{
				this.validateButtonColor = value.ToArgbOrDefault(this, -13315459);
			}
		}

		[XmlAttribute]
		public string InfoTextColor
		{
			get
			{
				return this.infoTextColor.ArgbToHtml();
			}

			set
			{
				this.infoTextColor = value.ToArgbOrDefault(this, -16681761);
			}
		}

		[XmlAttribute]
		public string CancelButtonColor
		{
			get
			{
				return this.cancelButtonColor.ArgbToHtml();
			}

			set
			{
				this.cancelButtonColor = value.ToArgbOrDefault(this, -1618326);
			}
		}

		[XmlAttribute]
		public string EnableMultiselectButtonColor
		{
			get
			{
				return this.enableMultiselectButtonColor.ArgbToHtml();
			}

			set
			{
				this.enableMultiselectButtonColor = value.ToArgbOrDefault(this, -7797583);
			}
		}

		[XmlAttribute]
		public string DisableMultiselectButtonColor
		{
			get
			{
				return this.disableMultiselectButtonColor.ArgbToHtml();
			}

			set
			{
				this.disableMultiselectButtonColor = value.ToArgbOrDefault(this, -2926345);
			}
		}

		[XmlAttribute]
		public string ScanButtonColor
		{
			get
			{
				return this.scanButtonColor.ArgbToHtml();
			}

			set
			{
				this.scanButtonColor = value.ToArgbOrDefault(this, -91602);
			}
		}

		[XmlAttribute]
		public string MapPickupPointIconColor
		{
			get
			{
				return this.mapPickupPointIconColor.ArgbToHtml();
			}

			set
			{
				this.mapPickupPointIconColor = value.ToArgbOrDefault(this, -1121254);
			}
		}

		[XmlAttribute]
		public string MapDeliveryPointIconColor
		{
			get
			{
				return this.mapDeliveryPointIconColor.ArgbToHtml();
			}

			set
			{
				this.mapDeliveryPointIconColor = value.ToArgbOrDefault(this, -91602);
			}
		}

		[XmlAttribute]
		public string PlanningFreeSlotColor
		{
			get
			{
				return this.planningFreeSlotColor.ArgbToHtml();
			}

			set
			{
				this.planningFreeSlotColor = value.ToArgbOrDefault(this, -9247317);
			}
		}

		/// <summary>
		/// Backs the "PARTIALLYFILLTIMESLOT" name in ColorSelectorsByName.
		/// </summary>
		[XmlAttribute]
		public string CouleurCreneauPartiellementPleinSurPlanning
		{
			get
			{
				return this.partialSlotColor.ArgbToHtml();
			}

			set
			{
				this.partialSlotColor = value.ToArgbOrDefault(this, -952064);
			}
		}

		[XmlAttribute]
		public string PlanningReservedSlotColor
		{
			get
			{
				return this.planningReservedSlotColor.ArgbToHtml();
			}

			set
			{
				this.planningReservedSlotColor = value.ToArgbOrDefault(this, -3596737);
			}
		}

		[XmlAttribute]
		public string PlanningNonReservableSlotColor
		{
			get
			{
				return this.planningNonReservableSlotColor.ArgbToHtml();
			}

			set
			{
				this.planningNonReservableSlotColor = value.ToArgbOrDefault(this, -3485232);
			}
		}

				[XmlAttribute]
				public string EndButtonColor
				{
					get
					{
						return this.endButtonColor.ArgbToHtml();
					}

					set
					{
						this.endButtonColor = value.ToArgbOrDefault(this, -16468818);
					}
				}

		[XmlAttribute]
		public string WarningTextColor
		{
			get
			{
				return this.warningTextColor.ArgbToHtml();
			}

			set
			{
				this.warningTextColor = value.ToArgbOrDefault(this, -2354116);
			}
		}

		[XmlAttribute]
		public string TitleTextColor
		{
			get
			{
				return this.titleTextColor.ArgbToHtml();
			}

			set
			{
				this.titleTextColor = value.ToArgbOrDefault(this, DefaultNativeTextColor);
			}
		}

		/// <summary>
		/// Unlike the other colours, the value can be empty: the setter uses
		/// ToNullableArgbFromTheme with no fallback, so the field may hold null.
		/// </summary>
		[XmlAttribute]
		public string CouleurFondTitre
		{
			get
			{
				return this.titleBackgroundColor.ArgbToHtml();
			}

			set
			{
				this.titleBackgroundColor = value.ToNullableArgbFromTheme(this);
			}
		}

		/// <summary>
		/// The setter's fallback is DefaultNativeTextColor, not the field's initial value.
		/// </summary>
		[XmlAttribute]
		public string CouleurSeparateurListe
		{
			get
			{
				return this.listSeparatorColor.ArgbToHtml();
			}

			set
			{
				this.listSeparatorColor = value.ToArgbOrDefault(this, DefaultNativeTextColor);
			}
		}

		[XmlAttribute]
		public string CouleurAnomalie
		{
			get
			{
				return this.anomalyColor.ArgbToHtml();
			}

			set
			{
				this.anomalyColor = value.ToArgbOrDefault(this, DefaultNativeTextColor);
			}
		}

		[XmlAttribute]
		public string CouleurActionRealisee
		{
			get
			{
				return this.actionDoneColor.ArgbToHtml();
			}

			set
			{
				this.actionDoneColor = value.ToArgbOrDefault(this, DefaultNativeTextColor);
			}
		}

		/// <summary>
		/// Also read by the "BACKGROUNDFORM" and FormBackground names in ColorSelectorsByName.
		/// </summary>
		[XmlAttribute]
		public string BackgroundFormColor
		{
			get
			{
				return this.backgroundFormColor.ArgbToHtml();
			}

			set
			{
				this.backgroundFormColor = value.ToArgbOrDefault(this, DefaultBackgroundColor);
			}
		}

		[XmlAttribute]
		public string DefaultTextColor
		{
			get
			{
				return this.defaultTextColor.ArgbToHtml();
			}

			set
			{
				this.defaultTextColor = value.ToArgbOrDefault(this, DefaultNativeTextColor);
			}
		}

		[XmlAttribute]
		public string InputLabelTextColor
		{
			get
			{
				return this.inputLabelTextColor.ArgbToHtml();
			}

			set
			{
				this.inputLabelTextColor = value.ToArgbOrDefault(this, DefaultInputTextLabelColor);
			}
		}

		[XmlAttribute]
		public string DefaultButtonTextColor
		{
			get
			{
				return this.defaultButtonTextColor.ArgbToHtml();
			}

			set
			{
				this.defaultButtonTextColor = value.ToArgbOrDefault(this, DefaultNativeButtonTextColor);
			}
		}

		[XmlAttribute]
		public string AlternativeButtonTextColor
		{
			get
			{
				return this.alternativeButtonTextColor.ArgbToHtml();
			}

			set
			{
				this.alternativeButtonTextColor = value.ToArgbOrDefault(this, -13566160);
			}
		}

		[XmlAttribute]
		public string BottomToolBarColor
		{
			get
			{
				return this.bottomToolBarColor.ArgbToHtml();
			}

			set
			{
				this.bottomToolBarColor = value.ToArgbOrDefault(this, DefaultBackgroundColor);
			}
		}

		[XmlAttribute]
		public string BottomToolBarActiveIconColor
		{
			get
			{
				return this.bottomToolBarActiveIconColor.ArgbToHtml();
			}

			set
			{
				this.bottomToolBarActiveIconColor = value.ToArgbOrDefault(this, DefaultNavbarIconColor);
			}
		}

		[XmlAttribute]
		public string BottomToolBarInactiveIconColor
		{
			get
			{
				return this.bottomToolBarInactiveIconColor.ArgbToHtml();
			}

			set
			{
				this.bottomToolBarInactiveIconColor = value.ToArgbOrDefault(this, DefaultInactiveMediaColor);
			}
		}

		[DefaultValue(false)]
		[XmlAttribute]
		public bool HideAllHorizontalLines
		{
			get
			{
				return this.hideAllHorizontalLines;
			}

			set
			{
				this.hideAllHorizontalLines = value;
			}
		}

		/// <summary>
		/// Stored as the raw string with no conversion, unlike the colour properties above.
		/// </summary>
		[XmlAttribute]
		public string HorizontalLineColor
		{
			get
			{
				return this.horizontalLineColor;
			}

			set
			{
				this.horizontalLineColor = value;
			}
		}

		[XmlAttribute, DefaultValue(0)]
		public int HorizontalLineFixedHeight
		{
			get
			{
				return this.horizontalLineFixedHeight;
			}

			set
			{
				this.horizontalLineFixedHeight = value;
			}
		}

		/// <summary>
		/// Stored as given with no parsing. The attribute name in XML matches the property name
		/// exactly as written.
		/// </summary>
		[XmlAttribute]
		public string DefaultButtonOpacicty
		{
			get
			{
				return this.defaultButtonOpacity;
			}

			set
			{
				this.defaultButtonOpacity = value;
			}
		}

		/// <summary>
		/// Stores the raw string and, when it is not blank, copies it into all fourteen circle
		/// button slots through their setters. Setting it blank leaves the slots as they were.
		/// </summary>
		[XmlAttribute]
		public string ForcedDefaultButtonColor
		{
			get
			{
				return this.forcedDefaultButtonColor;
			}

			set
			{
				this.forcedDefaultButtonColor = value;

				if (value.IsNullOrWhiteSpace())
				{
					return;
				}

				// Each slot converts the value separately with the DefaultButtonColor fallback.
				// Assigning a CircleButtonColorN property afterwards overrides that one slot
				// again.
				this.CircleButtonColor1 = value;
				this.CircleButtonColor2 = value;
				this.CircleButtonColor3 = value;
				this.CircleButtonColor4 = value;
				this.CircleButtonColor5 = value;
				this.CircleButtonColor6 = value;
				this.CircleButtonColor7 = value;
				this.CircleButtonColor8 = value;
				this.CircleButtonColor9 = value;
				this.CircleButtonColor10 = value;
				this.CircleButtonColor11 = value;
				this.CircleButtonColor12 = value;
				this.CircleButtonColor13 = value;
				this.CircleButtonColor14 = value;
			}
		}

		/// <summary>
		/// First of the fourteen circle slots that ResolveIndexedColor cycles through. All use
		/// DefaultButtonColor as their setter fallback.
		/// </summary>
		[XmlAttribute]
		public string CircleButtonColor1
		{
			get
			{
				return this.circleButtonColor1.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor1 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor2
		{
			get
			{
				return this.circleButtonColor2.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor2 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor3
		{
			get
			{
				return this.circleButtonColor3.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor3 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor4
		{
			get
			{
				return this.circleButtonColor4.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor4 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor5
		{
			get
			{
				return this.circleButtonColor5.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor5 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor6
		{
			get
			{
				return this.circleButtonColor6.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor6 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor7
		{
			get
			{
				return this.circleButtonColor7.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor7 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor8
		{
			get
			{
				return this.circleButtonColor8.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor8 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor9
		{
			get
			{
				return this.circleButtonColor9.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor9 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor10
		{
			get
			{
				return this.circleButtonColor10.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor10 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor11
		{
			get
			{
				return this.circleButtonColor11.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor11 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor12
		{
			get
			{
				return this.circleButtonColor12.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor12 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor13
		{
			get
			{
				return this.circleButtonColor13.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor13 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		[XmlAttribute]
		public string CircleButtonColor14
		{
			get
			{
				return this.circleButtonColor14.ArgbToHtml();
			}

			set
			{
				this.circleButtonColor14 = value.ToArgbOrDefault(this, DefaultButtonColor);
			}
		}

		/// <summary>
		/// Multiplier applied by ComputeFontSizeSp after the screen ratio. The constructor sets it
		/// to 1.
		/// </summary>
		[XmlAttribute]
		public decimal FontScale
		{
			get
			{
				return this.fontScale;
			}

			set
			{
				this.fontScale = value;
			}
		}

		/// <summary>
		/// Reads one ARGB slot from a theme. It is used only by the private circle slot table.
		/// </summary>
		private delegate int ColorSelector(WorkflowTheme theme);

		/// <summary>
		/// Produces an HTML colour string from a theme. It is used by the named-colour table, which
		/// other internal code can reach.
		/// </summary>
		internal delegate string StringColorSelector(WorkflowTheme theme);
	}
}
