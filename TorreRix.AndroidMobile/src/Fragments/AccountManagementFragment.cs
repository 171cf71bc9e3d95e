namespace TorreRix.AndroidMobile.Fragments
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using TorreRix.AndroidMobile.Tools;
    using TorreRix.Engine;
    using TorreRix.Engine.Core.Interfaces;
    using TorreRix.Engine.Tools;
    using TorreRix.Engine.Enums.Forms;
    using TorreRix.Engine.Core;
    using TorreRix.Engine.Core.ExtensionMethods;
    using TorreRix.Engine.Enums;
    using TorreRix.AndroidMobile.Services;
    using System.Threading;
    /// <summary>
    /// Lists wallet accounts and routes to create, edit and delete; Back pops the fragment stack.
    /// </summary>
    internal class AccountManagementFragment : AndroidFragment, IBackPressed
    {
        private Button createAccountButton;
        private ListView accountListView;

        private const int IconsHeight = 15;

        public AccountManagementFragment()
            : base(WorkflowManager.CurrentEngine)
        {
        }

        public AccountManagementFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            // The framework-recreation constructor cannot receive an engine, so the current one is
            // taken.
            this.Engine = WorkflowManager.CurrentEngine;
        }

        public AccountManagementFragment(WorkflowEngine workflowEngine)
            : base(workflowEngine)
        {
            if (workflowEngine == null)
            {
                throw new ArgumentException("workflowEngine");
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Retained across configuration changes so the fragment instance is not rebuilt.
            this.RetainInstance = true;
            // Pans rather than resizes when the keyboard appears.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.RetainInstance = true;
            var view = inflater.Inflate(Resource.Layout.wallet_screen, container, false);

            this.FindViews(view, inflater);

            this.createAccountButton.Text = EmbeddedLocalization.GetTranslation(
                        "Dispatch.Mobile.Action.CreateAccount",
                        this.Engine.CreateWorkflowContext());

            ((GradientDrawable)this.createAccountButton.Background).SetColor((int)ImageTools.GetColor(this.Engine.Theme.GetThemeStandardColor("OK")));
            
            return view;
        }

        private void FindViews(View view, LayoutInflater inflater)
        {
            this.createAccountButton = view.GetViewById<Button>(Resource.Id.WalletScreenCreateAccountButton);

            this.createAccountButton.Click += this.HandleCreateAccountClick;

            this.accountListView = view.GetViewById<ListView>(Resource.Id.LoginScreenAccountListView);

            // The default account sorts first; the adapter gets a copy, so deletions in the
            // adapter don't touch the manager's list directly.
            this.accountListView.Adapter = new AccountListAdapter(WorkflowWalletManager.Accounts.OrderByDescending(acc => acc.IsDefault).ToList(), this.Engine);
        }

        private void HandleCreateAccountClick(object sender, EventArgs e)
        {
            try
            {
                // Creation is refused until the default account can log in; the message box runs
                // off the UI thread via RunTask.
                if (!WorkflowWalletManager.IsDefaultAccountLoggable())
                {
                    MiscTools.RunTask(() =>
                    {
                        var workflowContext = this.Engine.CreateWorkflowContext();

                        WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(
                            EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Messages.DefaultAccountIncomplete", workflowContext),
                            this.Engine.DisplayName,
                            workflowContext);
                    },
                    "HandleCreateAccountClick");

                    return;
                }
                
                var createAccountFragment = new CreateAccountFragment(this.Engine);
                AndroidContext.Instance.SwitchFragment(createAccountFragment);
            }
            catch (Exception ex)
            {
                WorkflowEngine.PlatformSpecific.LogError(null, "AndroidPlatformSpecific::HandleCreateAccountClick() " + ex.GetDetailedMessage(), ex);
            }
        }

        public void OnBackPressed()
        {
            try
            {
                // If popping fails, the hidden menu is exited through the engine instead.
                this.Activity.SupportFragmentManager.PopBackStack();
            }
            catch (Exception ex)
            {
                ex.IgnoreThisException();

                MiscTools.RunTask(() =>
                {
                    var workflowContext = this.Engine.CreateWorkflowContext();
                    var response = this.Engine.ExitHiddenMenu(workflowContext);
                    if (!response.Succeeded)
                    {
                        response.LogAsError(workflowContext);
                    }
                },
                "OnBackPressed");
            }
        }

        /// <summary>
        /// Buttons carry their row position in Tag so click handlers can find the account.
        /// </summary>
        public class AccountListAdapter : BaseAdapter<WalletAccount>
        {
            private readonly List<WalletAccount> items;
            private readonly WorkflowEngine workflowEngine;
            /// <summary>
            /// These fields point at the views of the row last bound; SetTextSizes relies on them
            /// being set by GetView just before.
            /// </summary>
            private TextView licenceCodeTextView;
            private TextView workflowCodeTextView;
            private TextView loginTextView;
            private ImageButton editAccountButton;
            private ImageButton deleteAccountButton;
            public AccountListAdapter()
            {
            }

            public AccountListAdapter(List<WalletAccount> items, WorkflowEngine workflowEngine)
            {
                this.items = items ?? throw new System.ArgumentNullException("items");
                this.workflowEngine = workflowEngine ?? throw new System.ArgumentNullException("workflowEngine");
            }

            public AccountListAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }


            public override long GetItemId(int position)
            {
                // Positions double as ids, so ids shift when an item is removed.
                return position;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var currentAccount = this.items.SafeElementAtOrDefault(position);
                var workflowContext = this.workflowEngine.CreateWorkflowContext();
                // Recycled rows are reused; otherwise the row is inflated from the main activity.
                var view = (convertView ?? (AndroidContext.Instance.MainActivity).LayoutInflater.Inflate(Resource.Layout.wallet_account_item, null));

                this.licenceCodeTextView = view.FindViewById<TextView>(Resource.Id.WalletAccountItemLicenceCodeTextView);
                this.licenceCodeTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Application.Licence", workflowContext) + ": " + currentAccount.LicenseCode;

                this.workflowCodeTextView = view.FindViewById<TextView>(Resource.Id.WalletAccountItemWorkflowCodeTextView);
                this.workflowCodeTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Basics.Flow", workflowContext) + ": " + currentAccount.WorkflowLicenseCode;

                this.loginTextView = view.FindViewById<TextView>(Resource.Id.WalletAccountItemLoginTextView);
                this.loginTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Authentication.Login", workflowContext) + ": " + currentAccount.Login;

                this.editAccountButton = view.FindViewById<ImageButton>(Resource.Id.WalletAccountItemGearButton);
                // Handlers are removed before being added so a recycled row never fires twice.
                this.editAccountButton.Click -= this.HandleEditAccountClick;
                this.editAccountButton.Click += this.HandleEditAccountClick;
                var gearBitmap = ImageTools.GetImage(EmbeddedMediasEnum.Edit, IconsHeight, workflowContext);
                this.editAccountButton.SetImageAndVisibility(gearBitmap, false);
                this.editAccountButton.SetBackgroundColor(Color.Transparent);
                this.editAccountButton.Tag = position;

                this.deleteAccountButton = view.FindViewById<ImageButton>(Resource.Id.WalletAccountItemTrashButton);
                this.deleteAccountButton.Click -= this.HandleDeleteAccountClick;
                this.deleteAccountButton.Click += this.HandleDeleteAccountClick;
                // The default account cannot be deleted; its trash icon is drawn in the inactive
                // colour.
                this.deleteAccountButton.Enabled = !currentAccount.IsDefault;
                var garbageBitmap = ImageTools.GetImage(EmbeddedMediasEnum.Delete, IconsHeight, workflowContext, this.deleteAccountButton.Enabled ? (int?)null : WorkflowTheme.DefaultInactiveMediaColor);
                this.deleteAccountButton.SetImageBitmap(garbageBitmap);
                this.deleteAccountButton.SetBackgroundColor(Color.Transparent);
                // Tag is refreshed on each bind because a recycled row may now show another
                // position.
                this.deleteAccountButton.Tag = position;

                this.SetTextSizes();

                return view;
            }

            private void SetTextSizes()
            {
                // All three labels share the same size, derived from 9 via PixelToSp.
                var fontSp = (int)((FlowNumeric)9).PixelToSp();
                this.licenceCodeTextView.TextSize = fontSp;
                this.workflowCodeTextView.TextSize = fontSp;
                this.loginTextView.TextSize = fontSp;
            }

            private void HandleEditAccountClick(object sender, EventArgs e)
            {
                var account = this.GetAccountFromButtonSender(sender);
                if (account == null)
                {
                    return;
                }

                MiscTools.RunTask(() => { WorkflowEngine.PlatformSpecific.SwitchToEditAccount(account); }, "SwitchToEditAccount");
            }

            private void HandleDeleteAccountClick(object sender, EventArgs e)
            {
                var account = this.GetAccountFromButtonSender(sender);
                if (account == null)
                {
                    return;
                }

                MiscTools.RunTask(
                    () =>
                        {
                            var workflowContext = this.workflowEngine.CreateWorkflowContext();
                            // Deletion runs in a background task; the list and saved wallet change
                            // only on success.
                            var deleteResult = WorkflowWalletManager.DeleteWallet(account.LicenseCode);
                            if (deleteResult.Succeeded)
                            {
                                
                                // Matched by licence code, so any duplicate codes remove only the
                                // first.
                                var itemToDelete = this.items.FirstOrDefault(accnt => accnt.LicenseCode == account.LicenseCode);
                                if (itemToDelete != null)
                                {
                                    AndroidContext.Instance.MainActivity.RunOnUiThread(() => this.items.Remove(itemToDelete));
                                }

#if OTHER_VERSION_INFORMATION_HANDLERS // device info handlers and hooks are not part of this version of the engine
                                var smartPhoneInfo = AndroidContext.Instance.CurrentEngine.InformationHandlers
                                    .FirstOrDefault(
                                        info => info.InformationHandlerDisplayName == StringLocalization.SmartPhoneDeviceInfoHandler);

                                // Also drops the licence code from the smartphone device info
                                // handler when one is registered.
                                if (smartPhoneInfo != null)
                                {
                                    ((DeviceInfoHandlers.SmartPhoneDeviceInfoHandler)smartPhoneInfo)
                                        .RemoveAccountLicenseCode(account.LicenseCode, workflowContext, true);
                                }
                                TorreRix.Engine.Hooks.HooksManager.ExecuteHook(TorreRix.Engine.Hooks.FormsHooksEnum.CurrentAccountDeleted.ToString(), account, default(CancellationTokenSource));
#endif
                            }

                            if (!deleteResult.Succeeded) deleteResult.LogAsError(workflowContext);
                            // Refreshes the list even after a failure, so rows rebind from the
                            // current items.
                            AndroidContext.Instance.MainActivity.RunOnUiThread(() => this.NotifyDataSetChanged());
                        },
                    "HandleDeleteAccountClick");
            }

            private WalletAccount GetAccountFromButtonSender(object sender)
            {
                var button = (ImageButton)sender;

                // Returns null if the tagged position no longer exists, which the handlers treat
                // as nothing to do.
                return this.items.ElementAtOrDefault((int)button.Tag);
            }
            public override int Count => this.items.Count;

            public override WalletAccount this[int position]
            {
                get { return this.items.SafeElementAtOrDefault(position); }
            }
        }
    }
}
