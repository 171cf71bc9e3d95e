// Stand-in of Syncfusion SfAutoComplete for Xamarin.Android: a text box with a drop-down list of the suggestions
// of its source (shown once the text has the minimum prefix length and the filter keeps them). Typing raises
// TextChanged; choosing a suggestion sets SelectedItem, shows its DisplayMemberPath value and raises SelectionChanged.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Com.Syncfusion.Autocomplete
{
    public enum AutoCompleteMode
    {
        Suggest,
        Append,
        SuggestAppend
    }

    public enum SuggestionMode
    {
        StartsWith,
        Contains,
        Custom
    }

    public enum OccurrenceMode
    {
        FirstOccurrence,
        MultipleOccurrence
    }

    public class TextChangedEventArgs : EventArgs
    {
        internal TextChangedEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        internal SelectionChangedEventArgs(object value)
        {
            Value = value;
        }

        internal object Value { get; }
    }

    public class SfAutoComplete : FrameLayout
    {
        private readonly EditText textBox;
        private readonly ListView dropDown;
        private readonly List<object> suggestions = new List<object>();
        private IListAdapter autoCompleteSource;
        private object selectedItem;
        private bool selecting;

        public SfAutoComplete(Context context)
            : this(context, null)
        {
        }

        public SfAutoComplete(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            textBox = new EditText(context);
            textBox.TextChanged += (sender, e) =>
            {
                TextChanged?.Invoke(this, new TextChangedEventArgs(textBox.Text));
                if (!selecting)
                {
                    ShowSuggestions();
                }
            };
            dropDown = new ListView(context) { Visibility = ViewStates.Gone };
            dropDown.ItemClick += (sender, e) => Select(suggestions[e.Position]);
            AddView(textBox);
            AddView(dropDown);
        }

        public float TextSize
        {
            get => textBox.TextSize;
            set => textBox.TextSize = value;
        }

        public double DropDownTextSize { get; set; }

        public double IndicatorTextSize { get; set; }

        public AutoCompleteMode AutoCompleteMode { get; set; }

        public int MinimumPrefixCharacters { get; set; } = 1;

        public SuggestionMode SuggestionMode { get; set; }

        public Func<string, object, bool> Filter { get; set; }

        public int MaximumSuggestion { get; set; }

        public OccurrenceMode TextHighlightMode { get; set; }

        public bool IgnoreDiacritic { get; set; }

        public string LoadMoreText { get; set; }

        public string NoResultsFoundText { get; set; }

        public double DropDownCornerRadius { get; set; }

        public bool ShowBorder { get; set; }

        public Color BorderColor { get; set; }

        public string DisplayMemberPath { get; set; }

        public string SelectedValuePath { get; set; }

        public string Watermark
        {
            get => textBox.Hint;
            set => textBox.Hint = value;
        }

        public string Text
        {
            get => textBox.Text;
            set => textBox.Text = value;
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                textBox.Enabled = value;
            }
        }

        public object SelectedItem
        {
            get => selectedItem;
            set
            {
                selectedItem = value;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(value));
            }
        }

        /// <summary>
        /// The items to suggest from.
        /// </summary>
        public IListAdapter AutoCompleteSource
        {
            get => autoCompleteSource;
            set
            {
                autoCompleteSource = value;
                ShowSuggestions();
            }
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        private void ShowSuggestions()
        {
            suggestions.Clear();
            var text = textBox.Text ?? string.Empty;
            if (autoCompleteSource != null && text.Length >= MinimumPrefixCharacters)
            {
                for (var i = 0; i < autoCompleteSource.Count; i++)
                {
                    var item = ItemAt(i);
                    if (Keeps(text, item) && (MaximumSuggestion <= 0 || suggestions.Count < MaximumSuggestion))
                    {
                        suggestions.Add(item);
                    }
                }
            }
            dropDown.Adapter = new SuggestionAdapter(this);
            dropDown.Visibility = suggestions.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        private bool Keeps(string text, object item)
        {
            var shown = Display(item);
            switch (SuggestionMode)
            {
                case SuggestionMode.Custom:
                    return Filter == null || Filter(text, item);
                case SuggestionMode.Contains:
                    return shown.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
                default:
                    return shown.StartsWith(text, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        private void Select(object item)
        {
            selecting = true;
            try
            {
                textBox.Text = Display(item);
            }
            finally
            {
                selecting = false;
            }
            dropDown.Visibility = ViewStates.Gone;
            SelectedItem = item;
        }

        /// <summary>
        /// The source's item itself (an ArrayAdapter&lt;T&gt; gives back its T).
        /// </summary>
        private object ItemAt(int position)
        {
            var typed = autoCompleteSource.GetType().GetMethod("GetItem", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new[] { typeof(int) }, null);
            return typed != null ? typed.Invoke(autoCompleteSource, new object[] { position }) : autoCompleteSource.GetItem(position);
        }

        private string Display(object item)
        {
            if (item == null)
            {
                return string.Empty;
            }
            var property = string.IsNullOrEmpty(DisplayMemberPath) ? null : item.GetType().GetProperty(DisplayMemberPath);
            return (property != null ? property.GetValue(item) : item)?.ToString() ?? string.Empty;
        }

        private sealed class SuggestionAdapter : BaseAdapter
        {
            private readonly SfAutoComplete owner;

            internal SuggestionAdapter(SfAutoComplete owner)
            {
                this.owner = owner;
            }

            public override int Count => owner.suggestions.Count;

            public override Java.Lang.Object GetItem(int position) => new Java.Lang.String(owner.Display(owner.suggestions[position]));

            public override long GetItemId(int position) => position;

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var view = convertView as TextView ?? new TextView(owner.Context);
                view.Text = owner.Display(owner.suggestions[position]);
                return view;
            }
        }
    }
}
