// Stand-in of the Android host (Mono.Android): adapters and adapter views — a list builds its item views from its adapter,
// a tap on an item raises ItemClick, a spinner shows its selected item; date and time pickers keep their values.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public interface IListAdapter : IAdapter
	{
	}

	public interface ISpinnerAdapter : IAdapter
	{
		View GetDropDownView(int position, View convertView, ViewGroup parent);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		internal event Action DataSetChanged;

		protected BaseAdapter()
		{
		}

		protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public abstract int Count { get; }

		public abstract Java.Lang.Object GetItem(int position);

		public abstract long GetItemId(int position);

		public abstract View GetView(int position, View convertView, ViewGroup parent);

		public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

		public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke();

		// A managed value handed out where Java wants an object (its ToString is the value's).
		internal static Java.Lang.Object Wrap(object value) => value switch
		{
			null => null,
			Java.Lang.Object o => o,
			string s => new Java.Lang.String(s),
			_ => new JavaHolder(value),
		};

		sealed class JavaHolder : Java.Lang.Object
		{
			internal JavaHolder(object instance)
			{
				Instance = instance;
			}

			internal object Instance { get; }

			public override string ToString() => Instance.ToString();
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		protected BaseAdapter()
		{
		}

		protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position) => Wrap(this[position]);
	}

	public class ArrayAdapter : BaseAdapter
	{
		internal readonly List<object> Items;
		readonly int resource;
		int dropDownResource;

		public ArrayAdapter(Context context, int textViewResourceId)
			: this(context, textViewResourceId, new List<object>())
		{
		}

		internal ArrayAdapter(Context context, int resource, List<object> items)
		{
			Context = context;
			this.resource = resource;
			dropDownResource = resource;
			Items = items;
		}

		protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
			Items = new List<object>();
		}

		public Context Context { get; }

		public override int Count => Items.Count;

		public override Java.Lang.Object GetItem(int position) => Wrap(Items[position]);

		public override long GetItemId(int position) => position;

		public void SetDropDownViewResource(int resource) => dropDownResource = resource;

		// The item's text in the layout's TextView (the layout itself, or its android:id/text1).
		public override View GetView(int position, View convertView, ViewGroup parent) => CreateView(position, convertView, parent, resource);

		public override View GetDropDownView(int position, View convertView, ViewGroup parent) => CreateView(position, convertView, parent, dropDownResource);

		View CreateView(int position, View convertView, ViewGroup parent, int layout)
		{
			View view = convertView ?? new LayoutInflater(Context).Inflate(layout, parent, false);
			TextView text = view as TextView ?? view.FindViewById<TextView>(Android.Resource.Id.Text1) ?? (view as ViewGroup)?.Children.OfType<TextView>().FirstOrDefault();
			if (text != null)
				text.Text = Items[position]?.ToString();
			return view;
		}
	}

	public class ArrayAdapter<T> : ArrayAdapter
	{
		public ArrayAdapter(Context context, int textViewResourceId)
			: base(context, textViewResourceId)
		{
		}

		public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
			: base(context, textViewResourceId, objects.Cast<object>().ToList())
		{
		}

		public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
			: base(context, textViewResourceId, objects.Cast<object>().ToList())
		{
		}

		protected ArrayAdapter(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public new T GetItem(int position) => (T)Items[position];
	}

	public enum ChoiceMode
	{
		None = 0,
		Single = 1,
		Multiple = 2,
		MultipleModal = 3,
	}

	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView(Context context)
			: base(context)
		{
		}

		protected AdapterView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemSelectedEventArgs> ItemSelected;

		internal abstract IAdapter RawAdapter { get; }

		public Java.Lang.Object GetItemAtPosition(int position) => RawAdapter?.GetItem(position);

		// A tap on the item at a position.
		public virtual bool PerformItemClick(View view, int position, long id)
		{
			if (ItemClick == null)
				return false;
			ItemClick(this, new ItemClickEventArgs(this, view, position, id));
			return true;
		}

		protected void OnItemSelected(int position)
		{
			if (position >= 0)
				ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(0), position, RawAdapter.GetItemId(position)));
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class ItemSelectedEventArgs : ItemClickEventArgs
		{
			public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
				: base(parent, view, position, id)
			{
			}
		}

		public class AdapterContextMenuInfo : Java.Lang.Object, IContextMenuContextMenuInfo
		{
			public AdapterContextMenuInfo(View targetView, int position, long id)
			{
				TargetView = targetView;
				Position = position;
				Id = id;
			}

			public View TargetView { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
	{
		protected AdapterView(Context context)
			: base(context)
		{
		}

		protected AdapterView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public abstract T Adapter { get; set; }

		internal override IAdapter RawAdapter => Adapter;
	}

	public class ListView : AdapterView<IListAdapter>
	{
		IListAdapter adapter;
		readonly SortedSet<int> checkedPositions = new SortedSet<int>();

		public ListView(Context context)
			: base(context)
		{
		}

		public ListView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public ListView(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs)
		{
		}

		public ListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
			: base(context, attrs)
		{
		}

		protected ListView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		// The items' views are (re)built from the adapter whenever it is set or its data changes.
		public override IListAdapter Adapter
		{
			get => adapter;
			set
			{
				if (adapter is BaseAdapter old)
					old.DataSetChanged -= Populate;
				adapter = value;
				if (adapter is BaseAdapter added)
					added.DataSetChanged += Populate;
				checkedPositions.Clear();
				Populate();
			}
		}

		public ChoiceMode ChoiceMode { get; set; }
		public Drawable Divider { get; set; }
		public int DividerHeight { get; set; }

		public int CheckedItemPosition => ChoiceMode == ChoiceMode.Single && checkedPositions.Count > 0 ? checkedPositions.Min : -1;

		public SparseBooleanArray CheckedItemPositions
		{
			get
			{
				var array = new SparseBooleanArray();
				foreach (int position in checkedPositions)
					array.Put(position, true);
				return array;
			}
		}

		void Populate()
		{
			var old = Children.ToList();
			RemoveAllViews();
			if (adapter == null)
				return;
			for (int i = 0; i < adapter.Count; i++)
			{
				View item = adapter.GetView(i, i < old.Count ? old[i] : null, this);
				if (item.Parent is ViewGroup parent)
					parent.RemoveView(item);
				AddView(item);
			}
		}

		public void SetItemChecked(int position, bool value)
		{
			if (ChoiceMode == ChoiceMode.None)
				return;
			if (ChoiceMode == ChoiceMode.Single && value)
				checkedPositions.Clear();
			if (value)
				checkedPositions.Add(position);
			else
				checkedPositions.Remove(position);
		}

		internal bool IsItemChecked(int position) => checkedPositions.Contains(position);

		// Scrolls the list to the item: all items are shown here.
		public void SetSelection(int position)
		{
		}

		public override bool PerformItemClick(View view, int position, long id)
		{
			if (ChoiceMode == ChoiceMode.Single)
				SetItemChecked(position, true);
			else if (ChoiceMode == ChoiceMode.Multiple || ChoiceMode == ChoiceMode.MultipleModal)
				SetItemChecked(position, !IsItemChecked(position));
			return base.PerformItemClick(view, position, id);
		}
	}

	public class Spinner : AdapterView<ISpinnerAdapter>
	{
		ISpinnerAdapter adapter;
		int selected = -1;

		public Spinner(Context context)
			: base(context)
		{
		}

		public Spinner(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected Spinner(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		// A new adapter selects its first item, and the spinner tells so a moment later, as Android does.
		public override ISpinnerAdapter Adapter
		{
			get => adapter;
			set
			{
				if (adapter is BaseAdapter old)
					old.DataSetChanged -= Show;
				adapter = value;
				if (adapter is BaseAdapter added)
					added.DataSetChanged += Show;
				selected = adapter != null && adapter.Count > 0 ? 0 : -1;
				Show();
				if (selected >= 0)
					new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => OnItemSelected(selected));
			}
		}

		internal int SelectedItemPosition => selected;

		public Java.Lang.Object SelectedItem => selected >= 0 && adapter != null && selected < adapter.Count ? adapter.GetItem(selected) : null;

		public void SetSelection(int position) => SetSelection(position, false);

		public void SetSelection(int position, bool animate)
		{
			if (position == selected)
				return;
			selected = position;
			Show();
			OnItemSelected(position);
		}

		void Show()
		{
			RemoveAllViews();
			if (adapter != null && selected >= 0 && selected < adapter.Count)
				AddView(adapter.GetView(selected, null, this));
		}

		internal int Count => adapter?.Count ?? 0;

		internal string ItemText(int position)
		{
			View view = adapter.GetDropDownView(position, null, this);
			return (view as TextView)?.Text ?? adapter.GetItem(position)?.ToString();
		}
	}

	public class SparseBooleanArray : Java.Lang.Object
	{
		readonly SortedDictionary<int, bool> values = new SortedDictionary<int, bool>();

		public int Size() => values.Count;

		public int KeyAt(int index) => values.Keys.ElementAt(index);

		public bool ValueAt(int index) => values.Values.ElementAt(index);

		public bool Get(int key) => values.TryGetValue(key, out bool value) && value;

		public void Put(int key, bool value) => values[key] = value;
	}

	public class TimePicker : FrameLayout
	{
		int hour, minute;
		IOnTimeChangedListener listener;

		public TimePicker(Context context)
			: base(context)
		{
		}

		public TimePicker(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public int Hour
		{
			get => hour;
			set => SetTime(value, minute);
		}

		public int Minute
		{
			get => minute;
			set => SetTime(hour, value);
		}

		public Java.Lang.Integer CurrentHour
		{
			get => Java.Lang.Integer.ValueOf(hour);
			set => Hour = value.IntValue();
		}

		public Java.Lang.Integer CurrentMinute
		{
			get => Java.Lang.Integer.ValueOf(minute);
			set => Minute = value.IntValue();
		}

		bool is24HourView;

		public bool Is24HourView() => is24HourView;

		public void SetIs24HourView(Java.Lang.Boolean is24HourView) => this.is24HourView = is24HourView.BooleanValue();

		public void SetOnTimeChangedListener(IOnTimeChangedListener onTimeChangedListener) => listener = onTimeChangedListener;

		void SetTime(int h, int m)
		{
			if (h == hour && m == minute)
				return;
			hour = h;
			minute = m;
			listener?.OnTimeChanged(this, h, m);
		}

		public interface IOnTimeChangedListener : IJavaObject
		{
			void OnTimeChanged(TimePicker view, int hourOfDay, int minute);
		}
	}

	public class DatePicker : FrameLayout
	{
		IOnDateChangedListener listener;

		public DatePicker(Context context)
			: base(context)
		{
			DateTime today = DateTime.Today;
			Year = today.Year;
			Month = today.Month - 1;
			DayOfMonth = today.Day;
		}

		public DatePicker(Context context, IAttributeSet attrs)
			: this(context)
		{
		}

		public int Year { get; private set; }
		public int Month { get; private set; }
		public int DayOfMonth { get; private set; }
		public bool CalendarViewShown { get; set; }

		public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener)
		{
			Year = year;
			Month = monthOfYear;
			DayOfMonth = dayOfMonth;
			listener = onDateChangedListener;
		}

		public void UpdateDate(int year, int month, int dayOfMonth)
		{
			if (year == Year && month == Month && dayOfMonth == DayOfMonth)
				return;
			Year = year;
			Month = month;
			DayOfMonth = dayOfMonth;
			listener?.OnDateChanged(this, year, month, dayOfMonth);
		}

		public interface IOnDateChangedListener : IJavaObject
		{
			void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth);
		}
	}
}
