/*
 * Theming contract for buttons, text, toolbars, maps, planning slots and menus. Every member
 * except one int and two bools is a string, so no color or opacity value is type-checked, and the
 * interface fixes no format for them.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface IButtonColorSettings
{
    int HorizontalLineFixedHeight { get; set; }

    /// <summary>
    /// Settable independently of HorizontalLineFixedHeight and HorizontalLineColor; the contract
    /// gives no precedence when several of them are set.
    /// </summary>
    bool HideAllHorizontalLines { get; set; }

    /// <summary>
    /// This flag and CircleButtonColor1 to CircleButtonColor14 are independent properties, and
    /// nothing in the contract ties the colors to the flag.
    /// </summary>
    bool DisableDefaultCircleButtonColor { get; set; }

    string CustomColor1 { get; set; }

    string CustomColor2 { get; set; }

    string CustomColor3 { get; set; }

    string ValidateButtonColor { get; set; }

    string InfoTextColor { get; set; }

    string CancelButtonColor { get; set; }

    string EnableMultiselectButtonColor { get; set; }

    string DisableMultiselectButtonColor { get; set; }

    string ScanButtonColor { get; set; }

    string MapPickupPointIconColor { get; set; }

    string MapDeliveryPointIconColor { get; set; }

    string PlanningFreeSlotColor { get; set; }

    string PlanningReservedSlotColor { get; set; }

    string PlanningNonReservableSlotColor { get; set; }

    string EndButtonColor { get; set; }

    string WarningTextColor { get; set; }

    string TitleTextColor { get; set; }

    string BackgroundFormColor { get; set; }

    string DefaultTextColor { get; set; }

    string InputLabelTextColor { get; set; }

    string DefaultButtonTextColor { get; set; }

    string AlternativeButtonTextColor { get; set; }

    string BottomToolBarColor { get; set; }

    string BottomToolBarActiveIconColor { get; set; }

    string BottomToolBarInactiveIconColor { get; set; }

    string HorizontalLineColor { get; set; }

    /// <summary>
    /// Opacity is a string like the colors, not a number, so a caller must parse it before doing
    /// any arithmetic with it.
    /// </summary>
    string DefaultButtonOpacicty { get; set; }

    string ForcedDefaultButtonColor { get; set; }

    /// <summary>
    /// The fourteen numbered circle colors are separate properties. Adding a fifteenth means a new
    /// member here and in every implementing class, as with any member added to this interface.
    /// </summary>
    string CircleButtonColor1 { get; set; }

    string CircleButtonColor2 { get; set; }

    string CircleButtonColor3 { get; set; }

    string CircleButtonColor4 { get; set; }

    string CircleButtonColor5 { get; set; }

    string CircleButtonColor6 { get; set; }

    string CircleButtonColor7 { get; set; }

    string CircleButtonColor8 { get; set; }

    string CircleButtonColor9 { get; set; }

    string CircleButtonColor10 { get; set; }

    string CircleButtonColor11 { get; set; }

    string CircleButtonColor12 { get; set; }

    string CircleButtonColor13 { get; set; }

    string CircleButtonColor14 { get; set; }

    string RadialMenuMainButtonColor { get; set; }

    string RadialMenuMainButtonBorderColor { get; set; }

    string RadialMenuItemColor { get; set; }
}
