/*
 * Settings of an autocomplete input: a value and a text each bound to an ElementMetierEnum,
 * suggestion limits, colors and initial values. Mandatory and Description come from its two base
 * interfaces.
 */
using TorreRix.Engine.Actions;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    public interface IAutocompleteControl : IOptionalValueControl, IPlaceHolderControl
    {
        ElementMetierEnum BusinessObjectValue
        {
            get;
            set;
        }

        ElementMetierEnum BusinessObjectText
        {
            get;
            set;
        }

        int MaxSuggestion
        {
            get;
            set;
        }

        int MinAutocompletionLength
        {
            get;
            set;
        }

        string BackgroundColor
        {
            get;
            set;
        }

        string BorderColor
        {
            get;
            set;
        }

        int FontSize
        {
            get;
            set;
        }

        string InitialValue
        {
            get;
            set;
        }

        /// <summary>
        /// This string setting is paired with the read-only bool IsFreeInputAllowed below.
        /// </summary>
        string AllowFreeEntry
        {
            get;
            set;
        }

        bool IsFreeInputAllowed { get; }

        string InitialText
        {
            get;
            set;
        }

        string InitialSuggestionLabel
        {
            get;
            set;
        }

        /// <summary>
        /// The background color is nullable, so it may have no value, while the border color always
        /// yields an int.
        /// </summary>
        int? ComputedBackgroundColor { get; }
        int ComputedBorderColor { get; }
    }
}
