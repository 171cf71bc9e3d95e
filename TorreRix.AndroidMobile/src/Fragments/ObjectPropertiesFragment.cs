using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Core.Interfaces;
using Object = Java.Lang.Object;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile.Fragments
{
    /// <summary>
	/// This fragment displays all the properties of an object. This is useful to debug an unclear error.
	/// </summary>
	class ObjectPropertiesFragment : AndroidFragment
	{
		/// <summary>
		/// The object to display.
		/// </summary>
		private readonly object objectToDisplay;
		/// <summary>
		/// The name of the displayed property (null when displaying an object).
		/// </summary>
		private readonly string propertyName;

		/// <summary>
		/// Constant for the number of chars displayed by default for a string property
		/// </summary>
		private const int DisplayedValueShortLength = 100;

		/// <summary>
		/// Gets or sets the main work flow layout.
		/// </summary>
		/// <value>The main work flow layout.</value>
		public MainWorkFlowLinearLayout MainWorkFlowLayout { get; set; }

		public View MainView { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectPropertiesFragment"/> class.
		/// </summary>
		/// <remarks>REMARK : This constructor is forced in xamarin design. Do not suppress</remarks>
		public ObjectPropertiesFragment()
            : base(WorkflowManager.CurrentEngine)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectPropertiesFragment"/> class.
		/// </summary>
		/// <remarks>WARNING : This constructor must be present for Java Interoperability</remarks>
		public ObjectPropertiesFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			Engine = WorkflowManager.CurrentEngine;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectPropertiesFragment"/> class.
		/// </summary>
		/// <param name="objectToDisplay">Object to display.</param>
		public ObjectPropertiesFragment(object objectToDisplay)
		{
			// GetSelectedObjectName and GetPropertiesPropertyItems dereference objectToDisplay, so
			// a null object is rejected here instead of failing later.
			if (objectToDisplay == null)
			{
				throw new ArgumentNullException("objectToDisplay");
			}

			this.objectToDisplay = objectToDisplay;

			// Controls are built eagerly in the constructor, before the fragment is attached, so
			// they use the shared content context. OnCreateView only hands back the prebuilt
			// MainView.
			BuildFragmentControls();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectPropertiesFragment"/> class.
		/// </summary>
		/// <param name="objectToDisplay">Object to display.</param>
		/// <param name="propertyName">Property name.</param>
		public ObjectPropertiesFragment(object objectToDisplay, string propertyName)
		{
			if (objectToDisplay == null)
			{
				throw new ArgumentNullException("objectToDisplay");
			}

			this.objectToDisplay = objectToDisplay;
			// propertyName becomes the action bar title and the prefix of list element names. For
			// example, "Lines" gives rows "Lines[0]", "Lines[1]" and so on.
			this.propertyName = propertyName;

			BuildFragmentControls();
		}

        /// <summary>
		/// Raises the create event.
		/// </summary>
		/// <param name="savedInstanceState">Saved instance state.</param>
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Retaining the instance keeps the prebuilt views and the displayed object across
			// configuration changes, since they are never rebuilt from the bundle.
			RetainInstance = true;

            SetActionBar();
		}

		/// <summary>
		/// Raises the resume event.
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();
			// The title is set again on resume because a child fragment pushed by ShowProperty
			// shows its own title.
			SetActionBar();
		}

		/// <summary>
		/// Called when the fragment is no longer attached to its activity. This
		/// is called after <see cref="M:Android.Support.V4.App.Fragment.OnDestroy" />.
		/// </summary>
		public override void OnDetach()
		{
			base.OnDetach();
			ActivityHasBeenDestroyedWorkaround();
		}

        /// <summary>
        /// Raises the create view event.
        /// </summary>
        /// <returns>The create view.</returns>
        /// <param name="inflater">Inflater.</param>
        /// <param name="container">Container.</param>
        /// <param name="savedInstanceState">Saved instance state.</param>
        /// <remarks>Called to have the fragment instantiate its user interface view.</remarks>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			RetainInstance = true;

			// The same prebuilt view is returned on every call. Nothing is inflated here.
			return MainView;
		}

		/// <summary>
		/// Sets the action bar.
		/// </summary>
		private void SetActionBar()
		{
			// Activities without an action bar return null. In that case the title is left
			// untouched.
			var actionBar = ((Activity) Activity).ActionBar;

			if (actionBar == null)
			{
				return;
			}

			actionBar.Title = GetSelectedObjectName();
			actionBar.SetIcon(Android.Resource.Color.Transparent);
			actionBar.Show();
		}

		/// <summary>
		/// Gets the name of the selected object.
		/// </summary>
		/// <returns>The selected object name.</returns>
		private string GetSelectedObjectName()
		{
			// An empty or null name falls back to the runtime type name. This is the case for the
			// root object opened with the single-argument constructor.
			if (!string.IsNullOrEmpty(propertyName))
			{
				return propertyName;
			}
			return objectToDisplay?.GetType().Name ?? string.Empty;
		}

        /// <summary>
        /// Builds the view images in fragment.
        /// </summary>
        private void BuildFragmentControls()
		{
			try
			{
				//Create the main layout
				MainWorkFlowLayout = new MainWorkFlowLinearLayout(AndroidContext.GetAndroidContentContext());

				//Create the scroll view containing it all
				ScrollView scrollView = new ScrollView(AndroidContext.GetAndroidContentContext())
				{
					LayoutParameters = new LinearLayout.LayoutParams(
						ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent),
					FillViewport = true
				};
				scrollView.AddView(MainWorkFlowLayout);

				//Finally set the scroll as main view
				MainView = scrollView;

				//Get the list of properties
                var listOfProperties = new ListView(AndroidContext.GetAndroidContentContext())
                {
                    LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
                };
                List<PropertyItem> items = GetObjectPropertyItems();
				// The adapter shares these PropertyItem instances. Toggling FullDisplay on an item
				// in the click handler changes what the adapter draws.
				listOfProperties.Adapter = new ItemAdapter(AndroidContext.GetAndroidContentContext(), Resource.Layout.dispatch_itemlist_row, items.ToArray());
				listOfProperties.ItemClick += PropertiesList_ItemClick;
                MainWorkFlowLayout.AddView(listOfProperties);

			}
			catch (Exception e)
			{
                // On failure the error is only logged, so MainView may be left unset or hold a
                // list-less scroll view.
                WorkflowEngine.PlatformSpecific.LogError(null, "ObjectPropertiesFragment.BuildFragmentControls", e);
            }
		}

        /// <summary>
        /// Process a click on an item in the PropertiesList listview
        /// </summary>
        private static void PropertiesList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// The handler body runs through RunTask. Any change to the list is marshalled back
			// with RunOnUiThread.
			MiscTools.RunTask(() =>
			{
				var propertiesList = sender as ListView;
				if (propertiesList == null)
				{
					return;
				}

				// Get the ObjectProperty
				var item = propertiesList.GetItemAtPosition(e.Position).JavaCast<ObjectPropertiesFragment.PropertyItem>();

				switch (item.ItemType)
				{
					case PropertyItemType.Value:
						AndroidContext.Instance.RunOnUiThread(() =>
						{
							//Update the FullDisplay flag
							item.FullDisplay = !item.FullDisplay;

							//Update the item
							var arrayAdapter = (ArrayAdapter<PropertyItem>)propertiesList.Adapter;
							arrayAdapter.NotifyDataSetChanged();
						}, false).EnsureSuccess();
						break;
					case PropertyItemType.Enumerable:
					case PropertyItemType.Object:
						// A null enumerable or object cannot be drilled into, so the tap does
						// nothing. A null Object row is drawn as a value row showing "null".
						if (item.Value != null)
						{
							ShowProperty(item);
						}
						break;
				}
			}, "Click");
		}

        /// <summary>
        /// Displays the property in a new fragment
        /// </summary>
        private static void ShowProperty(PropertyItem item)
        {
            try
            {
                //Create a new fragment with the property
                var propertyListFragment = new ObjectPropertiesFragment(item.Value, item.Name);

                AndroidContext.Instance.RunOnUiThread(() =>
                {
                    //Display this fragment
                    AndroidContext.Instance.SwitchFragment(propertyListFragment);
                }, false).EnsureSuccess();
            }
            catch (Exception e)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, "ObjectPropertiesFragment.ShowProperty", e);
            }
        }

        /// <summary>
        /// Gets the object properties list
        /// </summary>
        private List<PropertyItem> GetObjectPropertyItems()
        {
            var result = new List<PropertyItem>();

            // Values and strings become a single row. Strings are excluded from the enumerable
            // branch below even though they are enumerable.
            if (objectToDisplay == null || objectToDisplay is ValueType || objectToDisplay is string)
            {
                result.Add(new PropertyItem(propertyName, objectToDisplay, PropertyItemType.Value));
            }
            else
            {
                result.AddRange(
                    (objectToDisplay is System.Collections.IEnumerable enumerableItem) 
                        ? GetEnumerableItems(enumerableItem) 
                        : GetPropertiesPropertyItems());
            }

            return result;
        }

        /// <summary>
        /// Gets the object properties list from its properties
        /// </summary>
        private IEnumerable<PropertyItem> GetPropertiesPropertyItems()
        {
            var result = new List<PropertyItem>();

            // Properties are listed alphabetically. Indexers are included by GetProperties, and
            // GetValue without index arguments throws for them, which is handled just below.
            foreach (var propertyItem in objectToDisplay.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).OrderBy(p => p.Name))
            {
                try
                {
                    var propertyType = propertyItem.PropertyType;

                    object propertyValue;
                    try
                    {
                        propertyValue = propertyItem.GetValue(objectToDisplay);
                    }
                    catch (Exception)
                    {
                        // The message is stored as the value. The item type still follows the
                        // declared property type, so an Object row may hold this string.
                        propertyValue = "Exception : unable to get value";
                    }

                    //Value type -> always display the value
                    if (propertyType.IsValueType || propertyType == typeof(string))
                    {
                        result.Add(new PropertyItem(propertyItem.Name, propertyValue, PropertyItemType.Value));
                    }
                    //Not a value type but enumerable -> display the enumerable
                    else if (typeof(System.Collections.IEnumerable).IsAssignableFrom(propertyType))
                    {
                        result.Add(new PropertyItem(propertyItem.Name, propertyValue, PropertyItemType.Enumerable));
                    }
                    //Not a value type, not enumerable -> display the object
                    else
                    {
                        result.Add(new PropertyItem(propertyItem.Name, propertyValue, PropertyItemType.Object));
                    }
                }
                catch (Exception e)
                {
                    // A failure on one property skips only that row. The other properties are
                    // still listed.
                    WorkflowEngine.PlatformSpecific.LogError(null, "ObjectPropertiesFragment.GetPropertiesPropertyItems", e);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the object properties list from its enumerable items
        /// </summary>
        private IEnumerable<PropertyItem> GetEnumerableItems(System.Collections.IEnumerable enumerableObject)
        {
            var result = new List<PropertyItem>();
            var i = 0;

            // The whole sequence is enumerated here, at construction, so lazy sequences are
            // evaluated in full.
            foreach (var arrayItem in enumerableObject)
            {
                // The index counts every element, nulls included. At the root propertyName is
                // null, which gives names like "[2]".
                var arrayItemName = $"{propertyName}[{i}]";

                if (arrayItem == null)
                {
                    result.Add(new PropertyItem(arrayItemName, null, PropertyItemType.Value));
                }
                else
                {
                    var arrayItemType = arrayItem.GetType();

                    // Elements are classified by their runtime type, unlike properties, which use
                    // the declared type.
                    if (arrayItemType.IsValueType || arrayItemType == typeof(string))
                    {
                        result.Add(new PropertyItem(arrayItemName, arrayItem, PropertyItemType.Value));
                    }
                    else if (typeof(System.Collections.IEnumerable).IsAssignableFrom(arrayItemType))
                    {
                        result.Add(new PropertyItem(arrayItemName, arrayItem, PropertyItemType.Enumerable));
                    }
                    else
                    {
                        result.Add(new PropertyItem(arrayItemName, arrayItem, PropertyItemType.Object));
                    }
                }

                i++;
            }

            return result;
        }

        /// <summary>
        /// Type of an item in an ObjectProperty object
        /// </summary>
        public enum PropertyItemType
        {
            /// <summary>
            /// A value item
            /// </summary>
            Value,

            /// <summary>
            /// An enumerable item
            /// </summary>
            Enumerable,

            /// <summary>
            /// An object item
            /// </summary>
            Object
        }

        /// <summary>
		/// Class containing informations about a property of an object to be displayed on screen
		/// </summary>
		public class PropertyItem : Object
		{
            /// <summary>
            /// Item name
            /// </summary>
            public string Name { get; set; }

			/// <summary>
            /// Item value
            /// </summary>
            public object Value { get; set; }

            /// <summary>
			/// Whether the whole value is displayed
			/// </summary>
			public bool FullDisplay { get; set; }

            /// <summary>
            /// Item type
            /// </summary>
            public PropertyItemType ItemType { get; private set; }

            /// <summary>
            /// Build a new instance of the PropertyItem class
            /// </summary>
            /// <param name="name">property name</param>
            /// <param name="value">property value</param>
            /// <param name="itemType">item type</param>
            public PropertyItem(string name, object value, PropertyItemType itemType)
			{
				Name = name;
				Value = value;
				ItemType = itemType;
				FullDisplay = false;
			}
		}

        /// <summary>
		/// Adapter displaying the property items of an object
		/// </summary>
		public class ItemAdapter : ArrayAdapter<PropertyItem>
		{
            /// <summary>
            /// Object array containing the properties of the displayed object
            /// </summary>
            private readonly PropertyItem[] objects;

            /// <summary>
			/// Build a new instance of the ItemAdapter class
			/// </summary>
			/// <param name="context">ui context</param>
			/// <param name="textViewResourceId">text ressource id</param>
			/// <param name="objects">list of PropertyItem object to be displayed</param>
			public ItemAdapter(Context context, int textViewResourceId, PropertyItem[] objects) : base(context, textViewResourceId, objects)
			{
				this.objects = objects;
			}

			/// <summary>
			/// Get the desired View at the position
			/// </summary>
			/// <returns>The view at the position</returns>
			/// <param name="position">position in view</param>
			/// <param name="convertView">View to return</param>
			/// <param name="parent">Parent of view</param>
			public override View GetView(int position, View convertView, ViewGroup parent)
			{
				try
				{
					// This is the same array passed to the base adapter, so positions match the
					// list.
					var objectProperty = objects[position];

					if (objectProperty == null)
					{
						return convertView;
					}

					switch (objectProperty.ItemType)
					{
						case PropertyItemType.Value:
							return GetValueTypeView(objectProperty, convertView, parent);
						case PropertyItemType.Enumerable:
							return GetObjectTypeView(objectProperty, convertView, parent);
						case PropertyItemType.Object:
							// A null object has nothing to open, so it gets the value row without
							// an arrow.
							if (objectProperty.Value == null)
							{
								return GetValueTypeView(objectProperty, convertView, parent);
							}
							return GetObjectTypeView(objectProperty, convertView, parent);
						default:
							return GetObjectTypeView(objectProperty, convertView, parent);
					}
				}
				//Handle the error that can be raised is some rare configurations
				catch (ArgumentException)
				{
					return convertView;
				}
				catch (ObjectDisposedException)
				{
					return convertView;
				}
				catch (System.Exception e)
				{
					new WorkflowResponse(e) { SendLogForced = true }.LogAsError();
					return convertView;
				}
			}

            /// <summary>
			/// Gets the customized view for value type object
			/// </summary>
			private static View GetValueTypeView(PropertyItem item, View convertView, ViewGroup parent)
			{
				var layoutInflater = (LayoutInflater)AndroidContext.GetAndroidContentContext().GetSystemService(Context.LayoutInflaterService);

				if (item == null)
				{
					return convertView;
				}

				// convertView is never reused. A fresh row is inflated on each call because two
				// row layouts alternate in one list.
				convertView = layoutInflater.Inflate(Resource.Layout.dispatch_itemlist_row, parent, false);

				var nameTextView = convertView.GetViewById<TextView>(Resource.Id.itemlistrow_name);
				var valueTextView = convertView.GetViewById<TextView>(Resource.Id.itemlistrow_value);

				nameTextView.Text = item.Name;
				valueTextView.Text = FormatValue(item.Value, item.FullDisplay);

				return convertView;
			}

            /// <summary>
			/// Gets the customized view for object type object
			/// </summary>
			private static View GetObjectTypeView(PropertyItem item, View convertView, ViewGroup parent)
			{
				var layoutInflater = (LayoutInflater)AndroidContext.GetAndroidContentContext().GetSystemService(Context.LayoutInflaterService);

				if (item == null)
				{
					return convertView;
				}

				convertView = layoutInflater.Inflate(Resource.Layout.dispatch_itemlist_row_with_arrow, parent, false);

				var nameTextView = convertView.GetViewById<TextView>(Resource.Id.itemlistrow_name);

				nameTextView.Text = item.Name;

				return convertView;
			}

            /// <summary>
            /// Formats the value.
            /// </summary>
            private static string FormatValue(object value, bool fullDisplay)
            {
                string displayedValue;

                if (value == null)
                {
                    displayedValue = "null";
                }
                else if (value is DateTime t)
                {
                    // Only the date part is shown, so the time of day is dropped.
                    displayedValue = t.ToShortDateString();
                }
                else if (value is string)
                {
                    displayedValue = $"\"{value}\"";
                }
                else if (value is char && ((char)value == 0))
                {
                    // A NUL char is shown as an empty value.
                    displayedValue = string.Empty;
                }
                else if (value is ValueType)
                {
                    displayedValue = value.ToString();
                }
                else if (value is System.Collections.IEnumerable)
                {
                    displayedValue = Enum.GetName(value.GetType(), value);
                }
                else
                {
                    displayedValue = "Exception : Unable to format object value";
                }

                //Display only the first DisplayedValueShortLength chars maximum
                if (!fullDisplay && !string.IsNullOrEmpty(displayedValue) && (displayedValue.Length > DisplayedValueShortLength))
                {
                    displayedValue = $"{displayedValue.SafeLeft(DisplayedValueShortLength)}[...]";
                }

                return displayedValue;
            }
        }
    }
}
