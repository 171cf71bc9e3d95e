/*
 * Adapts a list of view models to an Android ListView, building each row from a presenter supplied
 * by a subclass and wrapped in a LinearLayout, and refilling recycled rows in place. When the
 * ListView has a choice mode, tapping a row toggles its entry in a per-position bool list kept
 * alongside the items. Each toggle is mirrored to the ListView's own checked state, the rows are
 * redrawn on newer API levels and SelectedItemChanged is raised. Selection is read back from the
 * ListView rather than from the bool list, and the previous/next lookups walk the view-model list
 * by position. Most UI paths swallow or log exceptions and fall back instead of throwing.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.AndroidMobile.Tools
{
    public abstract class ListAdapterBaseClass<TViewModelType, TViewType> : BaseAdapter<TViewModelType>
        where TViewType : PresenterBaseClass
    {
        /// <summary>
        /// Carries no arguments; handlers read the new selection through GetSelectedItem or
        /// GetSelectedItems.
        /// </summary>
        public delegate void SelectedItemChangedDelegate();

        public event SelectedItemChangedDelegate SelectedItemChanged;

        /// <summary>
        /// Holds one checked flag per row position, starting false for every item given to the
        /// constructor. It can be shorter than the item list, so readers check the index before
        /// using it.
        /// </summary>
        private readonly IList<bool> checkedStates;
        /// <summary>
        /// Holds the caller's list instance itself, so Count and the indexer reflect later changes
        /// to it, and Dispose clears the caller's list as well.
        /// </summary>
        private readonly IList<TViewModelType> viewModels;
        private readonly ListView control;

        /// <summary>
        /// Kept out of XML serialization; used to build workflow contexts for logging and form
        /// reloads.
        /// </summary>
        [XmlIgnore]
        protected internal WorkflowEngine Engine { get; internal set; }

        /// <summary>
        /// Called only when no recycled row exists; the returned presenter becomes the single child
        /// of a new LinearLayout.
        /// </summary>
        protected abstract TViewType CreateEmptyView(Context context, TViewModelType item, ViewGroup parent);
        /// <summary>
        /// Runs for both new and recycled rows, so it has to set every shown value; a recycled
        /// presenter still displays whatever the previous row left on it.
        /// </summary>
        protected abstract void FillView(TViewType view, TViewModelType item, bool isSelected);

        /// <summary>
        /// Unhooks the click handler under the same choice-mode test that was used to hook it, then
        /// clears both lists. Any Java or managed failure is ignored, so teardown does not throw.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    viewModels.Clear();
                    checkedStates.Clear();
                    if (this.control.ChoiceMode != ChoiceMode.None)
                    {
                        this.control.ItemClick -= ControlItemClick;
                    }
                }
                base.Dispose(disposing);
            }
            catch (Java.Lang.RuntimeException e)
            {
                e.IgnoreThisException();
            }
            catch (Exception e)
            {
                e.IgnoreThisException();
            }
        }

        /// <summary>
        /// Leaves the list, the control and the checked states null, so the members that read them
        /// can't be used on an adapter built this way.
        /// </summary>
        protected ListAdapterBaseClass() { }
        /// <summary>
        /// Runtime activation constructor for wrapping an existing Java object; it sets none of the
        /// adapter's fields either.
        /// </summary>
        protected ListAdapterBaseClass(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {

        }

        /// <summary>
        /// Engine, list view and items are all required; a null for any of them throws
        /// ArgumentNullException before anything is hooked.
        /// </summary>
        protected ListAdapterBaseClass(ListView listView, IList<TViewModelType> items, WorkflowEngine workflowEngine) : base()
        {
            Engine = workflowEngine ?? throw new ArgumentNullException(nameof(workflowEngine));
            control = listView ?? throw new ArgumentNullException(nameof(listView));
            viewModels = items ?? throw new ArgumentNullException(nameof(items));
            // Rows are selectable only when the ListView allows choices. With ChoiceMode.None no
            // click handler is attached, so no taps reach SetListItemChecked.
            if (this.control.ChoiceMode != ChoiceMode.None)
            {
                this.control.ItemClick += ControlItemClick;
            }
            checkedStates = new List<bool>();
            for (var i = 0; i < items.Count; i++)
            {
                this.checkedStates.Add(false);
            }
        }

        /// <summary>
        /// Toggles the row at position, clears every other checked row in single-choice mode,
        /// pushes the states to the ListView, redraws on API 24 and later, then raises
        /// SelectedItemChanged. Example in single mode: states [F, T, F] and a tap on row 2 give
        /// [F, F, T], with SetItemChecked(1, false) and SetItemChecked(2, true).
        /// </summary>
        public void SetListItemChecked(int position)
        {
            try // Additional exception handling is necessary here because certain exceptions are non-deterministic
            {
                // Pads the list with false entries so that an index past its end, such as a row
                // added after construction, exists before it is toggled.
                if (position >= checkedStates.Count)
                {
                    for (var i = 0; i <= position; i++)
                    {
                        checkedStates.Add(false);
                    }
                }
                checkedStates[position] = !checkedStates[position];
                if (this.control.ChoiceMode == ChoiceMode.Single)
                {
                    for (var i = 0; i < checkedStates.Count; i++)
                    {
                        if (i != position)
                        {
                            if (checkedStates[i])
                            {
                                checkedStates[i] = false;
                                this.control.SetItemChecked(i, checkedStates[i]);
                            }
                        }
                    }
                }
                // Sent after the other rows are cleared, so the ListView ends with this row's new
                // state applied.
                this.control.SetItemChecked(position, checkedStates[position]);
#pragma warning disable CA1416 // Cette validation ne prend pas en charge la réflexion
                if ((int)Build.VERSION.SdkInt > 23)
                {
                    // Re-runs GetView for the visible rows so that FillView receives the updated
                    // isSelected flag.
                    NotifyDataSetChanged();
                }
#pragma warning restore CA1416 // Cette validation ne prend pas en charge la réflexion
                SelectedItemChanged?.Invoke();
            }
            catch (ArgumentException)
            {
                // It appears this exception can be triggered when the user taps on multiple paper form from the list of paper form
            }
            catch (ObjectDisposedException)
            {
                // It appears that this exception can be still triggered if the user taps on multiple paper form from the list of paper form
                var response = Engine.CreateWorkflowContext().Engine.ReloadCurrentForm();
                if (!response.Succeeded)
                {
                    response.LogAsError(Engine.CreateWorkflowContext());
                }
            }
            catch (Exception ex)
            {
                // Any other failure is logged with sending forced, instead of being rethrown into
                // the click dispatch.
                new WorkflowResponse(ex)
                {
                    SendLogForced = global::TorreRix.Engine.Core.FlowBoolean.True
                }.LogAsError(Engine.CreateWorkflowContext());
            }
        }

        /// <summary>
        /// ListView taps arrive here only when the constructor hooked the event.
        /// </summary>
        private void ControlItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            this.SetListItemChecked(e.Position);
        }

        /// <summary>
        /// Throws NotSupportedException outside single-choice mode and returns default when nothing
        /// is checked.
        /// </summary>
        internal TViewModelType GetSelectedItem()
        {
            if (this.control.ChoiceMode != ChoiceMode.Single)
            {
                throw new NotSupportedException(this.GetType().Name +
                                                "::GetSelectedItem() is only available for single choice mode");
            }

            var selectedItems = this.GetSelectedItems();
            return selectedItems.Count > 0 ? selectedItems[0] : default;
        }

        /// <summary>
        /// Reads the ListView's checked positions, not checkedStates, and maps them back through
        /// the indexer. An out-of-range position ends the scan and returns what was gathered so
        /// far; ChoiceMode.None yields an empty list.
        /// </summary>
        internal List<TViewModelType> GetSelectedItems()
        {
            var result = new List<TViewModelType>();
            try // Additional exception handling is necessary here because certain exceptions are non-deterministic
            {
                switch (this.control.ChoiceMode)
                {
                    case ChoiceMode.None:
                        {
                            return result;
                        }
                    case ChoiceMode.Multiple:
                    case ChoiceMode.MultipleModal:
                        {
                            var checkedItems = this.control.CheckedItemPositions;
                            // The sparse array pairs position keys with true or false values, so
                            // only the entries whose value is true are added.
                            for (var i = 0; i < checkedItems.Size(); i++)
                            {
                                if (checkedItems.ValueAt(i))
                                {
                                    result.Add(this[checkedItems.KeyAt(i)]);
                                }
                            }
                            break;
                        }
                    case ChoiceMode.Single:
                        {
                            if (this.control.CheckedItemPosition >= 0)
                            {
                                result.Add(this[this.control.CheckedItemPosition]);
                            }
                            break;
                        }
                }
            }
            catch (ArgumentOutOfRangeException) { }
            return result;
        }

        public override TViewModelType this[int position] => this.viewModels[position];

        public override int Count => this.viewModels.Count;

        /// <summary>
        /// Ids are plain positions, so an item's id changes when items before it are inserted or
        /// removed.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Returns default both for the first item and for an item not in the list, since IndexOf
        /// gives -1 in that case.
        /// </summary>
        internal TViewModelType GetPreviousViewModel(TViewModelType current)
        {
            var index = this.viewModels.IndexOf(current);
            if (index <= 0)
            {
                return default;
            }
            return this.viewModels[index - 1];
        }

        /// <summary>
        /// Returns default for the last item. An item not in the list gives index -1, which for a
        /// non-empty list returns the first item.
        /// </summary>
        internal TViewModelType GetNextViewModel(TViewModelType current)
        {
            var index = this.viewModels.IndexOf(current);
            if (index >= this.viewModels.Count - 1)
            {
                return default;
            }
            return this.viewModels[index + 1];
        }

        /// <summary>
        /// The wrapper matches the parent's width and wraps its content's height. GetView relies on
        /// the presenter being child 0 of this wrapper when the row is recycled. Failures are
        /// logged as warnings and rethrown for GetView to handle.
        /// </summary>
        private View CreateNewView(int position, ViewGroup parent)
        {
            try
            {
                var layout = new LinearLayout(parent.Context);
                var control = this.CreateEmptyView(parent.Context, this[position], parent);
                control.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                // A position past the end of the checked-state list counts as unselected.
                this.FillView(control, this[position], position < this.checkedStates.Count && this.checkedStates[position]);
                layout.AddView(control);
                return layout;
            }
            catch (Exception ex)
            {
                LoggingTools.LogWarn($"{this.GetType().Name}::CreateNewView()", ex, Engine.CreateWorkflowContext());
                throw;
            }
        }

        /// <summary>
        /// Reuses a recycled row when the ListView offers one; otherwise builds a new one.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            try
            {
                if (convertView != null)
                {
                    // Assumes the recycled view is a wrapper built by CreateNewView; a child of
                    // any other type becomes null here.
                    var control = ((LinearLayout)convertView).GetChildAt(0) as TViewType;
                    this.FillView(control,
                                  this[position],
                                  position < this.checkedStates.Count && this.checkedStates[position]);
                    return convertView;
                }
                return this.CreateNewView(position, parent);
            }
            catch (ArgumentException) // Handles an issue occuring when changing views
            {
                // We assume that the user has manipulate something, quickly changing view
                // We ignore, because we can't do much here
                return convertView ?? new View(parent != null ? parent.Context : AndroidContext.Instance.MainActivity.ApplicationContext);
            }
            catch (ObjectDisposedException) // Handles an issue occuring when changing views
            {
                // We assume that the user has manipulate something, quickly changing view
                // We ignore, because we can't do much here
                return convertView ?? new View(parent != null ? parent.Context : AndroidContext.Instance.MainActivity.ApplicationContext);
            }
            catch (Exception ex)
            {
                // Each catch returns a non-null view: the recycled one if given, else a blank View
                // on the parent's context, or on the main activity's application context when
                // there is no parent.
                new WorkflowResponse(ex)
                {
                    SendLogForced = global::TorreRix.Engine.Core.FlowBoolean.True
                }.LogAsError(Engine.CreateWorkflowContext());
                return convertView ?? new View(parent != null ? parent.Context : AndroidContext.Instance.MainActivity.ApplicationContext);
            }
        }
    }
}
