/*
 * Wraps a choice list for a form control and gives it one selection-changed event. The list is
 * either a single-choice ListView fed by a ComboBoxAdapter or a SpinnerCustomControl. The
 * constructor picks the mode. SetItems then fills whichever control exists and restores the item
 * flagged IsSelected, and GetSelectedValue reads the current value back. Each mode's own change
 * notification is forwarded through OnSelectedItemChanged, so callers need not know which control
 * is in use. In list mode SetItems must run before GetSelectedValue, and DisposeControl releases
 * whichever native view was created.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Controls;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine.Core;
using TorreRix.Engine;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.Controls;

namespace TorreRix.AndroidMobile.Controls.Tools
{
    /// <summary>
    /// Wraps either a single-choice ListView or a drop-down spinner, chosen once at construction;
    /// exactly one of the two is ever created.
    /// </summary>
    public class SimpleListItemControl
    {
        /// <summary>
        /// Carries no arguments, so handlers that need the new value must read it with
        /// GetSelectedValue.
        /// </summary>
        public delegate void OnSelectedItemChangedHandled();

        /// <summary>
        /// Raised by both modes. In spinner mode it is not raised while SetItems is filling the
        /// list.
        /// </summary>
        public event OnSelectedItemChangedHandled OnSelectedItemChanged;

        private ListView listView;
        private SpinnerCustomControl spinnerCustomControl;
        public bool IsDropDownList
        {
            get { return spinnerCustomControl != null; }
        }

        public View Control
        {
            get
            {
                // Prefers the ListView; otherwise the spinner is the only other control that can
                // exist.
                if (this.listView != null)
                    return this.listView;

                return this.spinnerCustomControl;
            }
        }

        public bool Enabled
        {
            get
            {
                // Returns false when no control is available, instead of throwing.
                return Control?.Enabled ?? false;
            }
            set
            {
                // Throws if the native control has already been disposed, while the getter then
                // returns false.
                Control.Enabled = value;
            }
        }

        /// <summary>
        /// The mode chosen here holds for the object's lifetime; nothing switches it later.
        /// </summary>
        public SimpleListItemControl(Context ctx, bool useDropDownList)
        {
            if (useDropDownList)
            {
                // The spinner fills the parent's width, with 5-pixel margins on each side.
                this.spinnerCustomControl = new SpinnerCustomControl(ctx)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
                    {
                        LeftMargin = 5,
                        RightMargin = 5,
                    }
                };

                spinnerCustomControl.SetBackgroundResource(Resource.Drawable.border_spinner_normal_true);
            }
            else
            {
                // Single choice mode lets at most one row be checked at a time.
                this.listView = new ListView(ctx)
                {
                    ChoiceMode = ChoiceMode.Single
                };
            }
        }

        public void SetItems(IList<ListItemViewModel> items,
                             int fontSize,
                             WorkflowContext workflowContext,
                             bool addDefaultItem = false)
        {
            // Index of the first selected item; a negative result means none is selected and no
            // row is checked.
            int focusItemIndex = items.Count > 0 ? items.SafeFindIndex(item => item.IsSelected) : 0;

            if (this.listView != null)
            {
                // Each call builds a fresh adapter and subscribes to it, replacing the previous
                // adapter on the ListView.
                var comboBoxAdapter = new ComboBoxAdapter(listView: this.listView,
                                                          items: items,
                                                          textSize: fontSize,
                                                          engine: workflowContext.Engine);

                comboBoxAdapter.SelectedItemChanged += ComboBoxAdapter_SelectedItemChanged;

                this.listView.Adapter = comboBoxAdapter;

                // For example, items A, B (selected), C give index 1, so row 1 is checked.
                if (focusItemIndex >= 0)
                    comboBoxAdapter.SetListItemChecked(focusItemIndex);
            }
            else
            {
                // The handler is removed while items and the selection are being set, so filling
                // the list does not raise OnSelectedItemChanged, and is added again afterwards.
                this.spinnerCustomControl.ItemSelectionChanged -= this.SpinnerCustomControl_ItemSelectionChanged;

                // The font size goes to the existing spinner adapter, if there is one, before the
                // items are replaced.
                var adapter = this.spinnerCustomControl.Adapter as SpinnerCustomControl.SpinnerAdapter;

                if (adapter != null)
                    adapter.FontSize = fontSize;

                // Each wrapper keeps the original item as well as its value and display name.
                // Selection is mandatory unless a default item is requested.
                this.spinnerCustomControl.SetItems(values: items.SafeConvertAll(item => new SpinnerCustomControl.JavaWrapperFixedValueViewModel
                {
                    Item = item,
                    Value = item.Value,
                    DisplayName = item.DisplayName
                }),
                isSelectionMandatory: !addDefaultItem,
                workflowContext: workflowContext);

                if (focusItemIndex >= 0)
                    this.spinnerCustomControl.SetSelectedIndex(focusItemIndex);

                // Because the handler was removed first, repeated SetItems calls never leave it
                // subscribed more than once.
                this.spinnerCustomControl.ItemSelectionChanged += this.SpinnerCustomControl_ItemSelectionChanged;
            }
        }

        #region Events

        private void SpinnerCustomControl_ItemSelectionChanged(SpinnerCustomControl sender, SpinnerCustomControl.JavaWrapperFixedValueViewModel item)
        {
            // Forwards the spinner's change without passing on the sender or the item.
            this.OnSelectedItemChanged?.Invoke();
        }

        private void ComboBoxAdapter_SelectedItemChanged()
        {
            // Forwards the list adapter's change notification in the same way as the spinner
            // handler.
            this.OnSelectedItemChanged?.Invoke();
        }

        #endregion Events

        /// <summary>
        /// Returns null when nothing is selected; in list mode a missing ComboBoxAdapter means
        /// SetItems was never called and throws.
        /// </summary>
        public object GetSelectedValue()
        {
            if (this.listView != null)
            {
                var adapter = this.listView.Adapter as ComboBoxAdapter;

                if (adapter == null)
                    throw new InvalidOperationException("this.control.Adapter as ComboBoxAdapter is null");

                var selectedItem = adapter.GetSelectedItem();

                // Null when no row is selected, or when the selected item's Value is null.
                return selectedItem?.Value;
            }
            else
            {
                // In drop-down mode the spinner supplies the value itself.
                return this.spinnerCustomControl?.GetSelectedValue();
            }
        }

        public void DisposeControl()
        {
            // Each field is checked, so this call releases whichever of the two controls was
            // created.
            if (this.listView != null)
                FlowControl.DisposeControl(ref listView);

            if (this.spinnerCustomControl != null)
                FlowControl.DisposeControl(ref this.spinnerCustomControl);
        }
    }
}
