/*
 * A workflow list control that shows missions, held as ViewModel items, in a ListView subclass.
 * Attach runs in three stages: it creates the list on the UI thread, fills it through
 * UpdateAndRefresh, then applies layouts, wires clicks and adds the list to its parent on the UI
 * thread. Each stage returns the first failing response. MissionListAdapter builds every row from
 * the list_element_mission layout and fills it through StaticFillView. MissionListWrapper keeps a
 * back-reference to the owning control.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.DispatchMobile;
using FlowBoolean = TorreRix.Engine.Core.FlowBoolean;
using Debug = System.Diagnostics.Debug;
using MathAndUnitTools = TorreRix.Engine.Tools.MathAndUnitTools;

namespace TorreRix.AndroidMobile.Controls {
	/// <summary>
	/// Serialized under the element TransportListBox with no namespace. Members marked XmlIgnore
	/// hold runtime view state and stay out of the XML.
	/// </summary>
	[XmlRoot("TransportListBox", Namespace = "", IsNullable = false)]
	public class TransportListBox : TransportListBoxAbstract {
		[XmlIgnore]
		private const int DividerHeight = 1;

		[XmlIgnore]
		private const double OkImageHeightRatio = 1.6;

		/// <summary>
		/// Set in Attach and used again by Dettach to remove the list, so Dettach depends on an
		/// earlier Attach.
		/// </summary>
		[XmlIgnore]
		private DispatchLinearLayout controlParentView;

		/// <summary>
		/// Null until CreateControl runs; UpdateAndRefresh checks for this and asks for a form
		/// reload instead of filling.
		/// </summary>
		[XmlIgnore]
		private MissionListWrapper control;

		/// <summary>
		/// Spacing between controls.
		/// </summary>
		private const int ControlMarginBottom = 5;

		[XmlIgnore]
		public override object RootControl {
			get { return control; }
		}

		protected override int DefaultMarginBottom {
			get { return ControlMarginBottom; }
		}

		/// <summary>
		/// Crreate a new control row.
		/// </summary>
		public override IWorkflowResponse Attach(AttachParameters parameters) {
			this.controlParentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;
			if (this.controlParentView == null) {
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");
			}

            IWorkflowResponse toReturn = AndroidContext.Instance.RunOnUiThread(() => {
                this.CreateControl(controlParentView.Context);
            },false);

            if (!toReturn.Succeeded) {
                return toReturn;
            }

            toReturn = this.UpdateAndRefresh(parameters);
            if (!toReturn.Succeeded) {
                return toReturn;
            }

            toReturn = AndroidContext.Instance.RunOnUiThread(() => {
                this.SetLayouts(parameters.ParentWorkflowControl);
                this.SetClick();
                this.controlParentView.AddView(control);

                if (!string.IsNullOrEmpty(this.OnDoubleClick)) {
                    AndroidContext.Instance.MainActivity.RegisterForContextMenu(control);
                }

            },false);

            if (!toReturn.Succeeded) {
                return toReturn;
            }
            return new WorkflowResponse(true);
        }

		/// <summary>
		/// Single choice unless EnableMultiselect is set. Rows are split by a one-pixel dark gray
		/// divider. MissionList points back to this control. Long clicks are enabled only when
		/// OnDoubleClick has a value.
		/// </summary>
		private void CreateControl(Context context) {
			this.control = new MissionListWrapper(context) {
				ChoiceMode = this.EnableMultiselect ? ChoiceMode.Multiple : ChoiceMode.Single,
				Divider = new ColorDrawable(Color.DarkGray), 
				DividerHeight = TransportListBox.DividerHeight, 
				MissionList = this
			};
			control.LongClickable = !String.IsNullOrEmpty(this.OnDoubleClick);
		}

		/// <summary>
		/// The UI-thread removal result is passed to EnsureSuccess with the detach parameters
		/// instead of being returned.
		/// </summary>
		protected override void Dettach(DettachParameters dettachParameters) {
			AndroidContext.Instance.RunOnUiThread(() => {
				controlParentView.RemoveView(control);
			}, false).EnsureSuccess(dettachParameters);
			
		}

		/// <summary>
		/// A handler is attached only when OnClick has a value. It passes DoClick to
		/// MiscTools.RunTask instead of calling it inline in the click event. Each call adds
		/// another handler, and Attach calls this once.
		/// </summary>
		private void SetClick()
		{
			if (!string.IsNullOrEmpty(OnClick)) {
				control.ItemClick += (sender, e) => {
					MiscTools.RunTask(() => {
						DoClick();
					}, "Item clic");
				};
			}
		}

		/// <summary>
		/// Refresh a list view from workflow context.
		/// </summary>
		protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters) {
			IWorkflowResponse toReturn = new WorkflowResponse(true);
			IWorkflowResponse uiResponse = AndroidContext.Instance.RunOnUiThread(() => {
				if (!this.ControlVisible) {
					return;
				}
				IWorkflowResponse<List<ViewModel>> list = this.GetListToDisplay(parameters);
				if (!list.Succeeded) {
					toReturn = list;
					return;
				}
				if (control == null) {
					toReturn = new WorkflowResponse() {
						StopUserInterface = true, ReloadCurrentForm = true, Succeeded = true
					};
					return;
				}
				control.Adapter = new MissionListAdapter(control, list.Data, parameters.Engine);
			}, false);
			if (!uiResponse.Succeeded) {
				toReturn = uiResponse;
			}
			return toReturn;
		}
		
		/// <summary>
		/// The selection is read on the UI thread and captured into toReturn. If no
		/// MissionListAdapter is set, for example because the control was hidden when
		/// UpdateAndRefresh ran, the call throws inside the lambda. That outcome then goes through
		/// EnsureSuccess with no context.
		/// </summary>
		protected override List<ViewModel> GetSelectedMissions() {
			List<ViewModel> toReturn = null;
            AndroidContext.Instance.RunOnUiThread(() => {
                MissionListAdapter adapter = control.Adapter as MissionListAdapter;
                if (adapter == null) {
                    throw new InvalidOperationException("this.control.Adapter as MissionListAdapter is null");
                }
                toReturn = adapter.GetSelectedItems();
			}, false).EnsureSuccess(null);
			return toReturn;
		}

		/// <summary>
		/// Enables or disables the whole list view, not single rows, on the UI thread.
		/// </summary>
		protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext) {
			AndroidContext.Instance.RunOnUiThread(() => {this.control.Enabled = isEnabled;}, false).EnsureSuccess(workflowContext);
		}

		/// <summary>
		/// The generic base holds the items, the list view and the engine. This subclass supplies
		/// only row creation and row filling. The IntPtr constructor lets the Android runtime wrap
		/// an existing Java instance.
		/// </summary>
		public class MissionListAdapter : ListAdapterBaseClass<ViewModel, PresenterBaseClass> {

            public MissionListAdapter() {
            }
			
			public MissionListAdapter(ListView listView, IList<ViewModel> items, WorkflowEngine workflowEngine)
				: base(listView, items, workflowEngine) {
			}

            public MissionListAdapter(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer) {
            }
			
			/// <summary>
			/// The item argument is ignored, so every row uses the same mission layout.
			/// </summary>
			protected override PresenterBaseClass CreateEmptyView(Context context, ViewModel unused, ViewGroup parent) {
				return new PresenterBaseClass(context, parent, Resource.Layout.list_element_mission);	
			}
			
			public static void StaticFillView(PresenterBaseClass view, ViewModel item, bool isSelected, WorkflowContext workflowContext) {
				
				// The gradient background is applied only on API level 19 and above; older devices
				// keep the layout's background. The two-pixel DodgerBlue stroke marks the selected
				// row only in single-select mode.
				if ((int) Build.VERSION.SdkInt >= 19) {
					var gradient =
						new GradientDrawable(GradientDrawable.Orientation.TopBottom,
							new int[] {item.BackgroundTopColor, item.BackgroundBottomColor});
					if (!item.AllowMultiSelect && isSelected) {
						gradient.SetStroke(2, Color.DodgerBlue);
					}

					view.Background = gradient;
				}

				// The sp value is truncated to an int before use, so 14.7 sp becomes 14. The other
				// adapters keep the fraction.
				int fontSize = (int)MathAndUnitTools.PixelToSp((int)StandardFontSizeEnum.MediumFont);

				var missionNumber = view.GetControl<TextView>(Resource.Id.mission_number);
				missionNumber.SetTextAndVisibility(item.MissionNumber);
				missionNumber.SetTextColor(ImageTools.GetColor(item.TextColor));
				missionNumber.TextSize = fontSize;

				var customHeader = view.GetControl<TextView>(Resource.Id.custom_header);
				customHeader.SetTextAndVisibility(item.CustomHeader);
				customHeader.SetTextColor(ImageTools.GetColor(item.TextColor));
				customHeader.TextSize = fontSize;

				var missionHeading = view.GetControl<TextView>(Resource.Id.mission_heading);
				missionHeading.SetTextAndVisibility(item.MissionHeading);
				missionHeading.SetTextColor(ImageTools.GetColor(item.TextColor));
				missionHeading.TextSize = fontSize;

				var actionCondition = view.GetControl<TextView>(Resource.Id.action_condition);
				actionCondition.SetTextAndVisibility(item.ActionConditionAndDate);
				actionCondition.SetTextColor(ImageTools.GetColor(item.TextColor));
				actionCondition.TextSize = fontSize;

				var address = view.GetControl<TextView>(Resource.Id.address);
				address.SetTextAndVisibility(item.Address);
				address.SetTextColor(ImageTools.GetColor(item.TextColor));
				address.TextSize = fontSize;

				var additionalInformation =
					view.GetControl<TextView>(Resource.Id.additional_information);
				additionalInformation.SetTextAndVisibility(item.AdditionalInformation);
				additionalInformation.SetTextColor(ImageTools.GetColor(item.TextColor));
				additionalInformation.TextSize = fontSize;

				var stateLabel = view.GetControl<TextView>(Resource.Id.mission_state);
				stateLabel.SetTextAndVisibility(item.State);
				stateLabel.SetTextColor(ImageTools.GetColor(item.TextColor));
				stateLabel.TextSize = fontSize;

				var sendBack = view.GetControl<TextView>(Resource.Id.send_back);
				sendBack.SetTextAndVisibility(item.SendBack);
				sendBack.SetTextColor(ImageTools.GetColor(item.TextColor));
				sendBack.TextSize = fontSize;

				// Passing null hides an icon. HideIcons hides all four status icons, and each flag
				// hides its own icon. Visible icons are loaded at size 9.
				view.GetControl<ImageView>(Resource.Id.state_icon)
					.SetImageAndVisibility(item.HideIcons ? null : ImageTools.GetImage(EmbeddedMedias.MissionState2EmbeddedMediasEnum(item.StateCode, workflowContext), 9, true, workflowContext), false);
				view.GetControl<ImageView>(Resource.Id.comments_icon)
					.SetImageAndVisibility(item.HideIcons || !item.HasComment ? null : ImageTools.GetImage(EmbeddedMediasEnum.CommentWarn, 9, true, workflowContext), false);
				view.GetControl<ImageView>(Resource.Id.packages_icon)
					.SetImageAndVisibility(item.HideIcons || !item.PackageAddingAllowed ? null : ImageTools.GetImage(EmbeddedMediasEnum.Package, 9, true, workflowContext), false);
				view.GetControl<ImageView>(Resource.Id.scan_icon)
					.SetImageAndVisibility(item.HideIcons || !item.ScanRequired ? null : ImageTools.GetImage(EmbeddedMediasEnum.ScanRequired, 9, true, workflowContext), false);

				// new ViewStates() is the enum's zero value, which is Visible. Selected with
				// multi-select stays Visible. Selected single-select gives Gone. Unselected
				// multi-select gives Invisible, which keeps the space so rows stay aligned.
				// Unselected single-select gives Gone. The check mark therefore shows only on
				// selected rows of a multi-select list.
				var iconVisibility = new ViewStates();
				if (isSelected) {
					if (!item.AllowMultiSelect) {
						iconVisibility = ViewStates.Gone;
					}
				} else {
					iconVisibility = item.AllowMultiSelect ? ViewStates.Invisible : ViewStates.Gone;
				}
				view.GetControl<ImageView>(Resource.Id.ok_icon)
					.SetImageAndVisibility(ImageTools.GetImage(EmbeddedMediasEnum.Ok, (int)StandardFontSizeEnum.BigFont, true, workflowContext, item.TextColor), iconVisibility);
			}
			
			/// <summary>
			/// A new workflow context is created from the engine for every row fill.
			/// </summary>
			protected override void FillView(PresenterBaseClass view, ViewModel item, bool isSelected) {
				StaticFillView(view, item, isSelected, this.Engine.CreateWorkflowContext());
			}
		}

        /// <summary>
        /// These constructors mirror ListView's. The one taking a JNI handle wraps an existing Java
        /// instance, and warning 618, for an obsolete member, is suppressed around it.
        /// </summary>
        public class MissionListWrapper : ListView {
            public TransportListBoxAbstract MissionList { get; set; }
            public MissionListWrapper(Context context) : base(context) {
            }

            public MissionListWrapper(Context context, IAttributeSet attrs) : base(context, attrs) {
            }

            public MissionListWrapper(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) {
            }

            public MissionListWrapper(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) {
            }

#pragma warning disable 618
            public MissionListWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
#pragma warning restore 618
            }
        }
	}
}
