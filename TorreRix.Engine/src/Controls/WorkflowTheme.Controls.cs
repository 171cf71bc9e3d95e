namespace TorreRix.Engine
{
	public sealed partial class WorkflowTheme
	{
		/// <summary>
		/// The theme's default text colour as an ARGB value, for controls whose own colour is not
		/// set or not valid.
		/// </summary>
		internal int DefaultForegroundColor => defaultTextColor;

		/// <summary>
		/// The default colour used by the colour fields of list items (icons).
		/// </summary>
		internal int DefaultHtmlColorForColorsControl => defaultTextColor;

		internal int ButtonDefaultTextColor => defaultButtonTextColor;

		/// <summary>
		/// The text colour of a button whose text colour equals its background colour.
		/// </summary>
		internal int ButtonInvertColorSubstituteTextColor => alternativeButtonTextColor;
	}
}
