/*
 * Android bottom toolbar of a workflow screen: it builds the native layout, draws the icons and
 * forwards taps to the shared toolbar logic in the base class. Attach inflates the layout and
 * looks up the image views on the UI thread, calls InitButtons, then adds the bar to the parent
 * layout on the UI thread. Click handlers and DoCancelTask run the base Do*Click methods through
 * MiscTools.RunTask. The Set*State methods run their view updates through RunOnUiThread and log
 * any failure. iconHeight and the view fields are set by Attach, which must run before the Set*
 * methods are called.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.AndroidMobile.Tools;
using TorreRix.AndroidMobile.Layout;
using TorreRix.Engine.ViewModels;


namespace TorreRix.AndroidMobile.Controls {

	[XmlRoot ("BottomToolBar", Namespace = "", IsNullable = false)]
	public class BottomToolBar : BottomToolBarAbstract {

		#region Private members

		[XmlIgnore]
		private ImageView imageHome;

		[XmlIgnore]
		private ImageView imageRefresh;

		[XmlIgnore]
		private ImageView imageGps;

		[XmlIgnore]
		private ImageView imageCancel;

		[XmlIgnore]
		private ImageView imageOk;

		[XmlIgnore]
		private ImageView imageWallet;

		[XmlIgnore]
		private TextView newMessageCount;

		[XmlIgnore]
		private View view;

		/// <summary>
		/// Computed once in Attach and reused by every Set*State redraw, so redrawn icons keep the
		/// same size as the first ones.
		/// </summary>
		[XmlIgnore]
		private int iconHeight;

		/// <summary>
		/// Filled only when environment swapping is allowed. A list index doubles as the popup menu
		/// item id, so the click handler maps a chosen item back through this list.
		/// </summary>
		[XmlIgnore]
		private List<WalletAccountViewModel> walletAccounts;

		[XmlIgnore]
		private LinearLayout control;

		#endregion

		/// <summary>
		/// Each of these colors is converted again on every read from the matching ARGB value on
		/// the base class.
		/// </summary>
		[XmlIgnore]
		public Android.Graphics.Color NativeBackgroundColor => ImageTools.GetColor (ComputedBackgroundColor);

		[XmlIgnore]
		public Android.Graphics.Color NativeActiveIconColor => ImageTools.GetColor (ActiveIconColorArgb);

		[XmlIgnore]
		public Android.Graphics.Color NativeInactiveIconColor => ImageTools.GetColor (InactiveIconColorArgb);

		[XmlIgnore]
		public Android.Graphics.Color NativeGpsOffColor => ImageTools.GetColor (GpsOffColorArgb);

		[XmlIgnore]
		public Android.Graphics.Color NativeGpsFixedColor => ImageTools.GetColor (GpsFixedColorArgb);

		[XmlIgnore]
		public Android.Graphics.Color NativeGpsAcquiringColor => ImageTools.GetColor (GpsAcquiringColorArgb);

		/// <summary>
		/// Group id shared by every item of the wallet account popup menu.
		/// </summary>
		private const int MenuGroupId = 1;

		#region FlowControl overridden

		[XmlIgnore]
		public override object RootControl {
			get {
				return control;
			}
		}

		/// <summary>
		/// Throws when the parent is not a DispatchLinearLayout. Errors raised inside RunOnUiThread
		/// come back as a failed response, and Attach returns that response instead of throwing, so
		/// the parent is never given a half-built bar.
		/// </summary>
		public override IWorkflowResponse Attach(FlowControl.AttachParameters parameters) {
			object parent = parameters.ParentSystemDependentControl;
			DispatchLinearLayout parentView = parent as DispatchLinearLayout;
			if (parentView == null) {
				throw new InvalidOperationException ("parent as DispatchLinearLayout is null");
			}

			var uiThreadAction = AndroidContext.Instance.RunOnUiThread (() => {
				LayoutInflater inflater = (LayoutInflater)AndroidContext.GetAndroidContentContext ().GetSystemService (Android.Content.Context.LayoutInflaterService);
				var inflatedView = inflater?.Inflate (Resource.Layout.custom_navigation, null);
				if (inflatedView == null) {
					throw new InvalidOperationException ("inflater is null");
				}
				this.view = inflatedView;

				control = view.GetViewById<LinearLayout> (Resource.Id.customNavigationBar);
				control.SetBackgroundColor (NativeBackgroundColor);

				var navigationBarHeight = AndroidContext.GetNavigationBarHeight ();
				control.LayoutParameters = this.GetLinearLayout ((int)navigationBarHeight, 0f);

				// Fallback used when the density query throws; both exception kinds are swallowed
				// so the icons still get a height.
				float deviceDensity = 320;
				try {
					deviceDensity = AndroidContext.Instance.GetDisplayDensityDpi ();
				} catch(Java.Lang.RuntimeException ex) {
					ex.IgnoreThisException ();
				} catch(Exception ex) {
					ex.IgnoreThisException ();
				}

				// Icons take 80% of the bar height, scaled by 240 over the density. Example: a 100
				// px bar at 480 dpi gives 100 × 0.8 / 2 = 40, which is passed to
				// ConvertFromPxToDip. At 240 dpi the value passed would be 80.
				iconHeight = (int)MathAndUnitTools.ConvertFromPxToDip((int)(navigationBarHeight * 0.8 / (deviceDensity / 240) ));

				this.imageCancel = control.GetViewById<ImageView> (Resource.Id.imageCancel);

				if (this.imageCancel != null) {
					this.imageCancel.SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.Cancel, iconHeight, parameters, NativeActiveIconColor));
					this.imageCancel.Click += ImageCancelClick;
				}

				this.imageHome = control.GetViewById<ImageView> (Resource.Id.imageHome);

				if (this.imageHome != null) {
					this.imageHome.SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.Home, iconHeight, parameters, NativeActiveIconColor));
					this.imageHome.Click += ImageHomeClick;
				}

				this.imageGps = control.GetViewById<ImageView> (Resource.Id.imageGps);

				// The GPS icon starts in the "off" color; SetGpsState recolors it later.
				if (this.imageGps != null) {
					this.imageGps.SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.Gps, iconHeight, parameters, NativeGpsOffColor));
					// When the screen is not geolocated, the icon is hidden and gets no click
					// handler at all.
					if (!IsGeoLocated) {
						this.imageGps.Visibility = ViewStates.Gone;
					} else {
						this.imageGps.Click += ImageGpsClick;
					}
				}

				this.imageRefresh = control.GetViewById<ImageView> (Resource.Id.imageRefresh);

				if (this.imageRefresh != null) {
					this.imageRefresh.SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.Refresh, iconHeight, parameters, NativeActiveIconColor));
					this.imageRefresh.Click += ImageRefreshClick;
				}

				this.imageOk = control.GetViewById<ImageView> (Resource.Id.imageOk);

				if (this.imageOk != null) {
					this.imageOk.SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.Ok, iconHeight, parameters, NativeActiveIconColor));
					this.imageOk.Click += ImageOkClick;
				}

				// The wallet icon lives in the view whose id is imageAlert.
				this.imageWallet = control.GetViewById<ImageView> (Resource.Id.imageAlert);

				if (this.imageWallet != null) {
					this.imageWallet.SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.Account, iconHeight, parameters, NativeActiveIconColor));

					// The account list is read once here. Accounts added to the wallet later do
					// not show in the picker until Attach runs again.
					if (!WorkflowWalletManager.AllowEnvironmentSwapping) {
						this.imageWallet.Visibility = ViewStates.Gone;
					} else {
						walletAccounts = WorkflowWalletManager.GetWalletAccountViewModels (true);
						this.imageWallet.Click += ImageWalletClicked;
					}
				}

				// Unlike the other icons, the status icon has no null check and is always drawn in
				// the inactive color. The message counter label found next is written by
				// SetNewMessagesState.
				control.GetViewById<ImageView> (Resource.Id.imageStatus).SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.InstantMessaging, iconHeight, parameters, NativeInactiveIconColor), true);
				this.newMessageCount = control.GetViewById<TextView> (Resource.Id.iconNewMessage);
				});
			
			if (!uiThreadAction.Succeeded) {
				return uiThreadAction;
			}

			// Runs outside the UI thread and only after the inflation succeeded, so the image
			// fields are already assigned.
			InitButtons ();

			var linkToParentView = AndroidContext.Instance.RunOnUiThread(() => {
				parentView.AddView (control);
			});

			if (!linkToParentView.Succeeded) {
				return linkToParentView;
			}

			return new WorkflowResponse ((FlowBoolean)true);
		}

		#endregion

		/// <summary>
		/// A new popup, anchored on the wallet icon, is built on every tap. Any exception is logged
		/// and not rethrown.
		/// </summary>
		private void ImageWalletClicked(object sender, EventArgs e) {
			try {
				var licencePicker = new PopupMenu (AndroidContext.GetAndroidContentContext (), imageWallet);
				walletAccounts.ForEach (account => {
					// IndexOf returns the first equal entry, so the index is both the item id and
					// its order. Entries that compare equal would share one id.
					var index = walletAccounts.IndexOf (account);
					// The label is the account label, then a translated logged-off note when
					// nobody is logged in, then the account counter.
					var menuItem = licencePicker.Menu.Add (BottomToolBar.MenuGroupId, index, index, account.Label + (account.IsSomebodyLogged ? string.Empty : $" ({EmbeddedLocalization.GetTranslation ("Dispatch.Mobile.Messages.LoggedOff", WorkflowManager.CurrentEngine.CreateWorkflowContext ())})") + $" {account.Counter}");
					var walletAccount = WorkflowWalletManager.Accounts.SafeFirstOrDefault (accnt => accnt.LicenseCode == account.LicenceCode);
					// Accounts the wallet manager reports as linked for the current engine options
					// stay listed but cannot be selected.
					if (!(walletAccount is null) && WorkflowWalletManager.IsLinked (CreateWorkflowContext ().Engine.Options, walletAccount))
						menuItem.SetEnabled (false);
				});

				// The swap runs as a background task. The item id is used as an index into
				// walletAccounts, and an account no longer in the wallet raises an error inside
				// that task.
				licencePicker.MenuItemClick += (s, args) => {
					if (args.Item is null)
						return;
					MiscTools.RunTask (() => {
						var selectedAccount = walletAccounts [args.Item.ItemId];
						var account = WorkflowWalletManager.Accounts.SafeFirstOrDefault (walletAccount => walletAccount.LicenseCode == selectedAccount.LicenceCode);
						if (account is null) {
							throw new InvalidOperationException ("BottomToolBar::walletAccount does not exists in wallet.");
						}
						WorkflowWalletManager.SwapAccount (account);
					}, "Swap engine from picker");
				};

				licencePicker.Show ();
			} catch (Exception ex) {
				WorkflowEngine.PlatformSpecific.LogError (null, $"BottomToolBar::ImageWalletClicked Error durring selecting wallet account {ex.GetDetailedMessage ()}");
			}
		}

		/// <summary>
		/// Each tap handler hands the base action to MiscTools.RunTask so the UI thread is not
		/// held; the string names the task.
		/// </summary>
		private void ImageOkClick(object sender, EventArgs e) {
			MiscTools.RunTask (() => {
				DoOkClick ();
			}, "Ok click");
		}

		private void ImageRefreshClick(object sender, EventArgs e) {
			MiscTools.RunTask (() => {
				DoRefreshClick ();
			}, "Resfresh click");
		}

		private void ImageGpsClick(object sender, EventArgs e) {
			MiscTools.RunTask (() => {
				DoGpsClick ();
			}, "Gps click");
		}

		private void ImageCancelClick(object sender, EventArgs e) {
			MiscTools.RunTask (() => {
				DoCancelClick ();
			}, "Cancel click");
		}

		private void ImageHomeClick(object sender, EventArgs e) {
			MiscTools.RunTask (() => {
				DoHomeClick ();
			}, "Home click");
		}

		/// <summary>
		/// Runs the same cancel action as the cancel icon, for the back button.
		/// </summary>
		public void DoCancelTask() => MiscTools.RunTask (() => {
				DoCancelClick ();
			}, "Cancel click back button");
		


		/// <summary>
		/// The native control is disposed on the UI thread; a failure is passed to EnsureSuccess
		/// with the detach parameters.
		/// </summary>
		protected override void Dettach(FlowControl.DettachParameters dettachParameters) {
			AndroidContext.Instance.RunOnUiThread(() => {
				FlowControl.DisposeControl(ref control);
			}).EnsureSuccess (dettachParameters);
		}

		/// <summary>
		/// A count above zero shows the number. Zero or a negative count clears the text.
		/// </summary>
		public override void SetNewMessagesState(int msgCount) {
			var action = AndroidContext.Instance.RunOnUiThread (() => { 
				newMessageCount.Text = msgCount > 0 ? msgCount.ToString() : null;
			});

			if (!action.Succeeded) {
				WorkflowEngine.PlatformSpecific.LogError (null, "Echec de RunOnUiThread()", action.Error);
			}
		}

		/// <summary>
		/// Sets Enabled and redraws the icon in the active or inactive color. The Home, Ok and
		/// Cancel setters below follow the same pattern.
		/// </summary>
		public override void SetRefreshButtonState (bool enabled) {
			var action = AndroidContext.Instance.RunOnUiThread (() => {
				imageRefresh.Enabled = enabled;
				imageRefresh.SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.Refresh, iconHeight, CreateWorkflowContext (), (enabled? NativeActiveIconColor : NativeInactiveIconColor)));
			});

			if (!action.Succeeded) {
				WorkflowEngine.PlatformSpecific.LogError (null, "Echec de RunOnUiThread()", action.Error);
			}
		}

		public override void SetHomeButtonState(bool enabled) {
			var action = AndroidContext.Instance.RunOnUiThread (() => { 
				imageHome.Enabled = enabled;
				imageHome.SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.Home, iconHeight, CreateWorkflowContext (), (enabled? NativeActiveIconColor : NativeInactiveIconColor)));
			});

			if (!action.Succeeded) {
				WorkflowEngine.PlatformSpecific.LogError (null, "Echec de RunOnUiThread()", action.Error);
			}
		}

		public override void SetOkButtonState(bool enabled) {
			var action = AndroidContext.Instance.RunOnUiThread (() => { 
				imageOk.Enabled = enabled;
				imageOk.SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.Ok, iconHeight, CreateWorkflowContext (), (enabled? NativeActiveIconColor : NativeInactiveIconColor)));
			});

			if (!action.Succeeded) {
				WorkflowEngine.PlatformSpecific.LogError (null, "Echec de RunOnUiThread()", action.Error);
			}
		}

		public override void SetCancelButtonState(bool enabled) {
			var action = AndroidContext.Instance.RunOnUiThread (() => {
				imageCancel.Enabled = enabled;
				imageCancel.SetImageAndVisibility (ImageTools.GetImage (EmbeddedMediasEnum.Cancel, iconHeight, CreateWorkflowContext (), (enabled? NativeActiveIconColor : NativeInactiveIconColor)));
			});

			if (!action.Succeeded) {
				WorkflowEngine.PlatformSpecific.LogError (null, "Echec de RunOnUiThread()", action.Error);
			}
		}

		/// <summary>
		/// Fixing maps to the acquiring color and FixAcquired to the fixed color; any other state
		/// uses the off color. Nothing happens when the GPS view was not found.
		/// </summary>
		public override void SetGpsState(GpsStatusEnum state) {
			var action = AndroidContext.Instance.RunOnUiThread (() => {
				imageGps?.SetImageBitmap (ImageTools.GetImage (EmbeddedMediasEnum.Gps, iconHeight, CreateWorkflowContext (), state == GpsStatusEnum.Fixing ? NativeGpsAcquiringColor : state == GpsStatusEnum.FixAcquired ? NativeGpsFixedColor : NativeGpsOffColor));
			});

			if (!action.Succeeded) {
				WorkflowEngine.PlatformSpecific.LogError (null, "Echec de RunOnUiThread()", action.Error);
			}
		}

		/// <summary>
		/// Only the root layout's Enabled flag changes; a UI-thread failure goes to EnsureSuccess
		/// instead of being logged.
		/// </summary>
		protected override void SetActiveState(bool isEnabled, WorkflowContext workflowContext) {
			var action = AndroidContext.Instance.RunOnUiThread (() => {
				control.Enabled = isEnabled;
			});

			action.EnsureSuccess (workflowContext);
		}
	}
}
