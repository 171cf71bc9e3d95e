/*
 * Shows a form for a wallet account's licence code, workflow code, login and password. In edit and
 * hidden-menu modes it also shows a block of engine options: orientation, navigation software,
 * vehicle association, several toggles, and the web service URL and architecture. OnCreateView
 * inflates the layout, then FindViews binds the controls, FillViewForEdition loads the current
 * engine options into them and SetTranslations sets their labels, in that order. The validate
 * button starts a background task that checks the entries, fills a WalletAccount, saves it through
 * WorkflowWalletManager and pops the fragment. In EditAccount mode SaveWorkflowOptions is passed
 * along as a callback so the options are saved too. The option controls are bound only when
 * DisplayMode is not CreateAccount, so every path that reads them depends on that mode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Enums.DispatchMobile;
using TorreRix.Engine.Extensions;
using TorreRix.Engine.Tools;

namespace TorreRix.AndroidMobile.Fragments
{
    /// <summary>
    /// IBackPressed is fulfilled by OnBackPressed, which the save handler also calls after a
    /// successful save to leave the screen.
    /// </summary>
    internal class CreateAccountFragment : AndroidFragment, IBackPressed
    {
        #region Managed Controls

        /// <summary>
        /// Controls bound by FindViews in every display mode, so they are always non-null once the
        /// view has been created.
        /// </summary>
        private TextView licenceCodeTextView;
        private EditText licenceCodeEditText;
        private TextView workflowCodeTextView;
        private EditText workflowCodeEditText;
        private TextView loginTextView;
        private EditText loginEditText;
        private TextView passwordTextView;
        private EditText passwordEditText;
        private Button createAccountButton;
        private CheckBox isDefaultAccountWorkflow;
        private LinearLayout editVisibleLinearLayout;

        #endregion

        #region Fields

        /// <summary>
        /// Account being edited. It is set only by the wallet-account constructor and stays null
        /// when creating. Null decides the action bar title, whether the licence code is editable
        /// and whether the duplicate check runs.
        /// </summary>
        private readonly WalletAccount walletAccount;
        /// <summary>
        /// This and the option controls below are bound only when DisplayMode is not CreateAccount.
        /// In CreateAccount mode they stay null.
        /// </summary>
        private TextView orientationTextView;
        private Spinner orientationSpinner;
        private TextView navigationSoftwareTextView;
        private Spinner navigationSoftwareSpinner;
        private ArrayAdapter navigationSoftwareAdapter;
        private List<string> navigationSoftwareItems;
        private TextView identifierVehicleAssociationTextView;
        private Spinner identifierVehicleAssociationSpinner;
        private ArrayAdapter identifierVehicleAssociationAdapter;
        private List<string> identifierVehicleAssociationItems;
        private TextView vehicleAssociationValueTextView;
        private EditText vehicleAssociationValueEditText;
        private CheckBox gpsActivateCheckBox;
        private CheckBox offlineModeCheckBox;
        private CheckBox tdsMandatoryCheckBox;
        private CheckBox vocalSynthesisCheckBox;
        private CheckBox deactivateClickSoundsCheckBox;
        private CheckBox debugModeCheckBox;
        private TextView dmobileApiUrlLabelTextView;
        /// <summary>
        /// Counts taps on the URL label. Once it reaches 10, the URL editing controls are revealed.
        /// It is never reset while the instance lives.
        /// </summary>
        private int clickOnDmobileApiUrlLabel;
        private TextView dmobileApiUrlTextView;
        private EditText dmobileApiUrlEditText;
        private Spinner architectureSpinner;
        private Button dmobileApiUrlDefaultButton;

        /// <summary>
        /// Set only in a constructor. The parameterless and Java-handle constructors leave it at
        /// its default, the first member, CreateAccount.
        /// </summary>
        private DisplayModeEnum DisplayMode { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Class <see cref="CreateAccountFragment"/> specific constructor
        /// </summary>
        public CreateAccountFragment() : base(WorkflowManager.CurrentEngine)
        {
        }

        /// <summary>
        /// Class <see cref="CreateAccountFragment"/> specific constructor
        /// </summary>
        public CreateAccountFragment(WorkflowEngine workflowEngine, DisplayModeEnum displayMode = DisplayModeEnum.CreateAccount) : base(workflowEngine)
        {
            // Rejects a null engine before storing the mode.
            if (workflowEngine == null) throw new ArgumentException(nameof(workflowEngine));

            this.DisplayMode = displayMode;
        }

        /// <summary>
        /// Class <see cref="CreateAccountFragment"/> specific constructor
        /// </summary>
        public CreateAccountFragment(WorkflowEngine workflowEngine, WalletAccount walletAccount)
            : this(workflowEngine, DisplayModeEnum.EditAccount)
        {
            if (workflowEngine == null) throw new ArgumentException(nameof(workflowEngine));

            // Edit mode reads and updates an existing account, so a null account is refused here
            // rather than later.
            this.walletAccount = walletAccount ?? throw new ArgumentNullException(nameof(walletAccount));
        }

        /// <summary>
        /// Class <see cref="CreateAccountFragment"/> specific constructor
        /// </summary>
        public CreateAccountFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            // Activation constructor taking a Java handle. It takes the current engine, while
            // DisplayMode stays CreateAccount and walletAccount stays null.
            this.Engine = WorkflowManager.CurrentEngine;
        }

        #endregion

        #region Methods

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // RetainInstance keeps this instance across configuration changes such as rotation, so
            // DisplayMode and walletAccount survive them.
            this.RetainInstance = true;

            ((Activity)this.Activity)?.Window?.SetSoftInputMode(SoftInput.AdjustPan);

            // The title is also reapplied in OnCreateView, since a retained fragment runs OnCreate
            // once but rebuilds its view each time.
            SetActionBar();
        }

        private void SetActionBar()
        {
            // The hidden menu leaves the action bar as it is.
            if (this.DisplayMode == DisplayModeEnum.HiddenMenu) return;

            var actionBar = ((Activity)this.Activity).ActionBar;
            if (actionBar == null) return;

            // The create-account title is used when no account is given, the update title
            // otherwise.
            actionBar.Title = EmbeddedLocalization.GetTranslation(this.walletAccount == null ? "Dispatch.Mobile.Action.CreateMyAccount" : "Dispatch.Shared.Basics.Update", this.Engine.CreateWorkflowContext());
            // Passes the transparent colour resource as the icon, so no visible icon is drawn.
            actionBar.SetIcon(Android.Resource.Color.Transparent);

            actionBar.Show();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (container == null)
            {
                // currently returning a null view results in the activity's empty view being shown
                return null;
            }

            this.RetainInstance = true;

            // Runs on each view rebuild, for example when the fragment returns from the back
            // stack.
            SetActionBar();


            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            var view = inflater.Inflate(Resource.Layout.FragmentCreateAccount, container, false);

            // FindViews must come first, because FillViewForEdition and SetTranslations
            // dereference the fields it sets.
            FindViews(view);
            FillViewForEdition();

            // The handler is attached to the fresh button of each inflated view.
            this.createAccountButton.Click += HandleCreateAccountButtonClick;

            SetTranslations();

            // The cast assumes the button background in the layout is a GradientDrawable; any
            // other drawable type throws here. Its colour comes from the theme's "OK" standard
            // colour.
            var set = (GradientDrawable)this.createAccountButton.Background;
            set.SetColor((int)ImageTools.GetColor(this.Engine.Theme.GetThemeStandardColor("OK")));

            // The licence code can be typed only for a new account. An existing account keeps the
            // code it was created with.
            this.licenceCodeEditText.Enabled = this.walletAccount == null;
            this.isDefaultAccountWorkflow.Checked = this.walletAccount?.IsDefault ?? false;
            // The handler is attached after Checked is set, so the initial value does not trigger
            // it.
            this.isDefaultAccountWorkflow.CheckedChange += IsDefaultAccountCheckboxCheckedChange;
            // Forces upper case on the workflow code in every mode, replacing the identical filter
            // FillViewForEdition may have set.
            this.workflowCodeEditText.SetFilters(new IInputFilter[] { new InputFilterAllCaps() });

            return view;
        }

        /// <summary>
        /// A default account cannot be unchecked: any change is forced back to checked. Setting an
        /// already checked box raises no new change, so this does not recurse. For new or
        /// non-default accounts the user's choice stands.
        /// </summary>
        private void IsDefaultAccountCheckboxCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (this.walletAccount != null && this.walletAccount.IsDefault) this.isDefaultAccountWorkflow.Checked = true;
        }

        private void FindViews(View view)
        {
            this.licenceCodeTextView = view.GetViewById<TextView>(Resource.Id.licencecodeTextView);
            this.licenceCodeEditText = view.GetViewById<EditText>(Resource.Id.licenceCodeEditText);

            this.workflowCodeTextView = view.GetViewById<TextView>(Resource.Id.workflowCodeTextView);
            this.workflowCodeEditText = view.GetViewById<EditText>(Resource.Id.workflowCodeEditText);

            this.loginTextView = view.GetViewById<TextView>(Resource.Id.loginTextView);
            this.loginEditText = view.GetViewById<EditText>(Resource.Id.loginEditText);

            this.passwordTextView = view.GetViewById<TextView>(Resource.Id.passwordTextView);
            this.passwordEditText = view.GetViewById<EditText>(Resource.Id.passwordEditText);

            this.isDefaultAccountWorkflow = view.GetViewById<CheckBox>(Resource.Id.isDefaultAccountCheckBox);

            this.createAccountButton = view.GetViewById<Button>(Resource.Id.createAccountButton);

            this.editVisibleLinearLayout = view.GetViewById<LinearLayout>(Resource.Id.editVisibleLinearLayout);

            // In CreateAccount mode these lookups are skipped and the fields stay null. Every
            // later use of them is guarded by the same mode test.
            if (this.DisplayMode != DisplayModeEnum.CreateAccount)
            {
                this.orientationTextView = view.GetViewById<TextView>(Resource.Id.orientationTextView);
                this.orientationSpinner = view.GetViewById<Spinner>(Resource.Id.orientationSpinner);
                this.navigationSoftwareTextView = view.GetViewById<TextView>(Resource.Id.navigationSoftwareTextView);
                this.navigationSoftwareSpinner = view.GetViewById<Spinner>(Resource.Id.navigationSoftwareSpinner);
                this.identifierVehicleAssociationTextView = view.GetViewById<TextView>(Resource.Id.identifierVehicleAssociationTextView);
                this.identifierVehicleAssociationSpinner = view.GetViewById<Spinner>(Resource.Id.identifierVehicleAssociationSpinner);
                this.vehicleAssociationValueTextView = view.GetViewById<TextView>(Resource.Id.vehicleAssociationValueTextView);
                this.vehicleAssociationValueEditText = view.GetViewById<EditText>(Resource.Id.vehicleAssociationValueEditText);
                this.gpsActivateCheckBox = view.GetViewById<CheckBox>(Resource.Id.gpsActivateCheckBox);
                this.offlineModeCheckBox = view.GetViewById<CheckBox>(Resource.Id.offlineModeCheckBox);
                this.tdsMandatoryCheckBox = view.GetViewById<CheckBox>(Resource.Id.tdsMandatoryCheckBox);
                this.vocalSynthesisCheckBox = view.GetViewById<CheckBox>(Resource.Id.vocalSynthesisCheckBox);
                this.deactivateClickSoundsCheckBox = view.GetViewById<CheckBox>(Resource.Id.deactivateClickSoundsCheckBox);
                this.debugModeCheckBox = view.GetViewById<CheckBox>(Resource.Id.debugModeCheckBox);
                this.dmobileApiUrlLabelTextView = view.GetViewById<TextView>(Resource.Id.dmobileApiUrlLabelTextView);
                this.dmobileApiUrlTextView = view.GetViewById<TextView>(Resource.Id.dmobileApiUrlTextView);
                this.dmobileApiUrlEditText = view.GetViewById<EditText>(Resource.Id.dmobileApiUrlEditText);
                this.architectureSpinner = view.GetViewById<Spinner>(Resource.Id.architectureSpinner);
                this.dmobileApiUrlDefaultButton = view.GetViewById<Button>(Resource.Id.dmobileApiUrlDefaultButton);
            }
        }

        private void FillViewForEdition()
        {
            // CreateAccount hides the whole option block and returns before any option control is
            // touched. HiddenMenu hides the default checkbox and validate button, then goes on to
            // fill the form like EditAccount.
            switch (this.DisplayMode)
            {
                case DisplayModeEnum.CreateAccount:
                    this.editVisibleLinearLayout.Visibility = ViewStates.Gone;
                    return;
                case DisplayModeEnum.HiddenMenu:
                    this.isDefaultAccountWorkflow.Visibility = ViewStates.Gone;
                    this.createAccountButton.Visibility = ViewStates.Gone;
                    break;
            }


            // Credentials are prefilled from the engine options, not from walletAccount.
            this.licenceCodeEditText.Text = this.Engine.Options.CodeLicence;
            this.workflowCodeEditText.Text = this.Engine.Options.ApplicationStore.CodeLicenceWorkflow;
            this.workflowCodeEditText.SetFilters(new IInputFilter[] { new InputFilterAllCaps() });

            this.loginEditText.Text = this.Engine.Options.IdentifiantParDefaut;
            this.passwordEditText.Text = this.Engine.Options.MotDePasseParDefaut;

            this.passwordEditText.SetTypeface(Typeface.Default, TypefaceStyle.Normal);

            // The items are the enum names in declaration order. The selection is the index of the
            // current value's name; for example, if ForcerOrientation is the third declared
            // member, index 2 is selected.
            var orientationItems = Enum.GetNames(typeof(DeviceOrientationEnum)).ToList();
            var orientationAdapter = new ArrayAdapter<string>(AndroidContext.GetAndroidContentContext(), Resource.Layout.LayoutSpinnerItem, orientationItems);
            orientationAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            this.orientationSpinner.Adapter = orientationAdapter;
            this.orientationSpinner.SetSelection(orientationItems.IndexOf(Enum.GetName(typeof(DeviceOrientationEnum), this.Engine.Options.ForcerOrientation)));

            // Same pattern as the orientation spinner, except that the list and adapter are kept
            // in fields.
            this.navigationSoftwareItems = Enum.GetNames(typeof(NavigationSoftwareEnum)).ToList();
            this.navigationSoftwareAdapter = new ArrayAdapter<string>(AndroidContext.GetAndroidContentContext(), Resource.Layout.LayoutSpinnerItem, this.navigationSoftwareItems);
            this.navigationSoftwareAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            this.navigationSoftwareSpinner.Adapter = this.navigationSoftwareAdapter;
            this.navigationSoftwareSpinner.SetSelection(this.navigationSoftwareItems.IndexOf(Enum.GetName(typeof(NavigationSoftwareEnum), this.Engine.Options.LogicielNavigation)));

            // Items come from VehicleIdentifierTypeEnum, and the selection is the current vehicle
            // identifier type.
            this.identifierVehicleAssociationItems = Enum.GetNames(typeof(VehicleIdentifierTypeEnum)).ToList();
            this.identifierVehicleAssociationAdapter = new ArrayAdapter<string>(AndroidContext.GetAndroidContentContext(), Resource.Layout.LayoutSpinnerItem, this.identifierVehicleAssociationItems);
            this.identifierVehicleAssociationAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            this.identifierVehicleAssociationSpinner.Adapter = this.identifierVehicleAssociationAdapter;
            this.identifierVehicleAssociationSpinner.SetSelection(this.identifierVehicleAssociationItems.IndexOf(Enum.GetName(typeof(VehicleIdentifierTypeEnum), this.Engine.Options.DispatchMobile.TypeIdentifiantVehicule)));

            this.vehicleAssociationValueEditText.Text = this.Engine.Options.DispatchMobile.VehiculeAssocie;

            // Each checkbox mirrors one boolean engine option. SaveWorkflowOptions writes them
            // back to the same options.
            this.gpsActivateCheckBox.Checked = this.Engine.Options.DispatchGeoloc.ActiverGPS;
            this.offlineModeCheckBox.Checked = this.Engine.Options.DispatchMobile.ActiverAuthentificationHorsLigne;
            this.tdsMandatoryCheckBox.Checked = this.Engine.Options.DispatchMobile.DeclarationDeServiceObligatoireAvantAction;
            this.vocalSynthesisCheckBox.Checked = this.Engine.Options.DispatchMobile.LireLaNouvelleMission;
            this.deactivateClickSoundsCheckBox.Checked = this.Engine.Options.DesactiverBipSonoreAuClick;
            this.debugModeCheckBox.Checked = this.Engine.Options.Diagnostic.Debug;

            // The read-only view shows the URL computed from the licence code. The edit box holds
            // the override URL, where a blank value means no override, as the "(forced)" test in
            // SetTranslations shows.
            this.dmobileApiUrlTextView.Text = this.Engine.Options.DispatchMobile.ComputeMobileWebServiceUrl(this.Engine.Options.CodeLicence);
            this.dmobileApiUrlEditText.Text = this.Engine.Options.DispatchMobile.URLWebServiceDmobile;
            this.dmobileApiUrlEditText.SetTypeface(Typeface.Default, TypefaceStyle.Normal);
            // Label taps feed the counter that reveals the URL editing controls.
            this.dmobileApiUrlLabelTextView.Click += TvDmobileApiUrlTextViewClick;

            var architectureItems = Enum.GetNames(typeof(MobileArchitectureEnum)).ToList();
            var architectureAdapter = new ArrayAdapter<string>(AndroidContext.GetAndroidContentContext(), Resource.Layout.LayoutSpinnerItem, architectureItems);
            architectureAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            this.architectureSpinner.Adapter = architectureAdapter;
            // The selection is the current forced architecture, using the same name-index method.
            // The default button later resets it to index 0.
            this.architectureSpinner.SetSelection(architectureItems.IndexOf(Enum.GetName(typeof(MobileArchitectureEnum), this.Engine.Options.DispatchMobile.ForcerArchitectureMobile)));
            this.dmobileApiUrlDefaultButton.Click += DmobileApiUrlDefaultButtonClick;
        }

        private void SetTextSizes()
        {
            var textSizeInSp = (int)MathAndUnitTools.PixelToSp(9);

            this.licenceCodeTextView.TextSize = textSizeInSp;
            this.licenceCodeEditText.TextSize = textSizeInSp;
            this.workflowCodeTextView.TextSize = textSizeInSp;
            this.workflowCodeEditText.TextSize = textSizeInSp;
            this.loginTextView.TextSize = textSizeInSp;
            this.loginEditText.TextSize = textSizeInSp;
            this.passwordTextView.TextSize = textSizeInSp;
            this.passwordEditText.TextSize = textSizeInSp;
            this.isDefaultAccountWorkflow.TextSize = textSizeInSp;
            this.createAccountButton.TextSize = textSizeInSp;

            if (this.walletAccount != null)
            {
                this.dmobileApiUrlLabelTextView.TextSize = textSizeInSp;
                this.dmobileApiUrlTextView.TextSize = (int)MathAndUnitTools.PixelToSp(8);
                this.dmobileApiUrlEditText.TextSize = (int)MathAndUnitTools.PixelToSp(8);
                this.dmobileApiUrlDefaultButton.TextSize = textSizeInSp;
            }
        }

        /// <summary>
        /// Labels are translated against the default wallet's engine when environment swapping is
        /// allowed, otherwise against this fragment's engine.
        /// </summary>
        private void SetTranslations()
        {
            var context = (WorkflowWalletManager.AllowEnvironmentSwapping ? WorkflowManager.FindEngineFromWalletAccount(WorkflowWalletManager.DefaultWallet) : this.Engine).CreateWorkflowContext();

            this.licenceCodeTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Application.DispatchLicenceCode", context);
            this.licenceCodeEditText.Hint = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.CaseSensitive", context);
            this.workflowCodeTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.WorkflowCode", context);
            // Sets a hint text on the workflow code label view.
            this.workflowCodeTextView.Hint = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.LeaveEmptyForDefault", context);
            this.loginTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Authentication.Login", context);
            this.passwordTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Authentication.Password", context);
            this.isDefaultAccountWorkflow.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.DefaultAccount", context);
            this.createAccountButton.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Action.ValidateEntry", context);

            // The option labels exist only outside CreateAccount mode, the same condition
            // FindViews used to bind them.
            if (this.DisplayMode != DisplayModeEnum.CreateAccount)
            {
                this.orientationTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.MobileApplicationOrientation", context);
                this.navigationSoftwareTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.NavigationSoftware", context);
                this.identifierVehicleAssociationTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.VehicleAssociationAttribute", context);
                this.vehicleAssociationValueTextView.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.VehicleIdentifier", context);
                this.gpsActivateCheckBox.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.ActivateGps", context);
                this.offlineModeCheckBox.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.OfflineMode", context);
                this.tdsMandatoryCheckBox.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.WorkingTimeMandatory", context);
                this.vocalSynthesisCheckBox.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.ActivateVocalSynthesis", context);
                this.deactivateClickSoundsCheckBox.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.DeactivateClickSounds", context);
                this.debugModeCheckBox.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.DebugMode", context);
                // The label names the Azure relay URL or the Dmobile URL depending on the
                // architecture. " Proxy" is appended when going through a proxy. " (forced)" is
                // appended when the architecture is not Auto or an override URL is set. For
                // example, Auto with a blank override URL gives no suffix.
                this.dmobileApiUrlLabelTextView.Text = EmbeddedLocalization.GetTranslation(this.Engine.Options.DispatchMobile.UseAzureArchitecture() ? "Dispatch.Mobile.Attributes.AzureRelayUrl" : "Dispatch.Mobile.Attributes.DmobileUrl", context);
                if (this.Engine.Options.DispatchMobile.UseAzureArchitectureThroughProxy()) this.dmobileApiUrlLabelTextView.Text += " Proxy";
                if (this.Engine.Options.DispatchMobile.ForcerArchitectureMobile != MobileArchitectureEnum.Auto || !this.Engine.Options.DispatchMobile.URLWebServiceDmobile.IsNullOrWhiteSpace()) this.dmobileApiUrlLabelTextView.Text += " (forced)";
                this.dmobileApiUrlDefaultButton.Text = EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.DefaultUrl", context);
            }
        }

        /// <summary>
        /// Copies the form into workflow.Options. It reads the option controls, so it needs a mode
        /// other than CreateAccount. The save handler passes it as a callback to SaveWalletAccount
        /// in EditAccount mode.
        /// </summary>
        internal void SaveWorkflowOptions(Workflow workflow)
        {
            // Credentials go into the options only when the wallet is not in use. Otherwise they
            // are kept on the WalletAccount.
            if (!WorkflowWalletManager.UseWallet)
            {
                workflow.Options.CodeLicence = this.licenceCodeEditText.Text;
                workflow.Options.ApplicationStore.CodeLicenceWorkflow = this.workflowCodeEditText.Text;
                workflow.Options.IdentifiantParDefaut = this.loginEditText.Text;
                workflow.Options.MotDePasseParDefaut = this.passwordEditText.Text;
            }

            // Maps each spinner's selected name back to an enum value by comparing ToString
            // results. If no name matches, FirstOrDefault yields the enum's default value.
            workflow.Options.ForcerOrientation = EnumTools<DeviceOrientationEnum>.GetValues().FirstOrDefault(p => p.ToString().Equals(this.orientationSpinner.SelectedItem.ToString()));
            workflow.Options.LogicielNavigation = EnumTools<NavigationSoftwareEnum>.GetValues().FirstOrDefault(p => p.ToString().Equals(this.navigationSoftwareSpinner.SelectedItem.ToString()));
            workflow.Options.DispatchMobile.TypeIdentifiantVehicule = EnumTools<VehicleIdentifierTypeEnum>.GetValues().FirstOrDefault(p => p.ToString().Equals(this.identifierVehicleAssociationSpinner.SelectedItem.ToString()));
            workflow.Options.DispatchMobile.VehiculeAssocie = this.vehicleAssociationValueEditText.Text;
            workflow.Options.DispatchGeoloc.ActiverGPS = this.gpsActivateCheckBox.Checked;
            workflow.Options.DispatchMobile.ActiverAuthentificationHorsLigne = this.offlineModeCheckBox.Checked;
            workflow.Options.DispatchMobile.DeclarationDeServiceObligatoireAvantAction = this.tdsMandatoryCheckBox.Checked;
            workflow.Options.DispatchMobile.LireLaNouvelleMission = this.vocalSynthesisCheckBox.Checked;
            workflow.Options.DesactiverBipSonoreAuClick = this.deactivateClickSoundsCheckBox.Checked;
            workflow.Options.Diagnostic.Debug = this.debugModeCheckBox.Checked;
            // The override URL is saved as typed, so an empty box clears the override.
            workflow.Options.DispatchMobile.URLWebServiceDmobile = this.dmobileApiUrlEditText.Text;
            workflow.Options.DispatchMobile.ForcerArchitectureMobile = EnumTools<MobileArchitectureEnum>.GetValues().FirstOrDefault(p => p.ToString().Equals(this.architectureSpinner.SelectedItem.ToString()));
        }

        /// <summary>
        /// The work runs through MiscTools.RunTask under a busy section. The busy section is closed
        /// in the finally block on every exit, including validation failures and exceptions.
        /// </summary>
        private void HandleCreateAccountButtonClick(object sender, EventArgs e)
        {
            MiscTools.RunTask(() =>
            {
                var context = this.Engine.CreateWorkflowContext();
                var busySection = WorkflowEngine.PlatformSpecific.CreateBusySection(context);

                try
                {
                    // Edits the given account in place, or fills a new one when creating.
                    var workflowAccount = this.walletAccount ?? new WalletAccount();
                    // The licence code is trimmed and stripped of forbidden characters before it
                    // is checked and stored. The workflow code is only trimmed. Login and password
                    // are kept untrimmed, but whitespace-only values are rejected.
                    var licenceCodeFromUserInterface = MiscTools.RemoveUserEntryForbiddenCharacters(this.licenceCodeEditText.Text.SafeTrim());
                    var workflowCode = this.workflowCodeEditText.Text.SafeTrim();
                    var login = this.loginEditText.Text;
                    var password = this.passwordEditText.Text;
                    var isDefault = this.isDefaultAccountWorkflow.Checked;
                    var errorMessage = string.Empty;

                    // The checks run in order, and only the first failure is reported: licence
                    // code, login, password, then duplicate account.
                    if (licenceCodeFromUserInterface.IsNullOrWhiteSpace())
                    {
                        errorMessage = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Dispatch.Messages.Basics.MandatoryField", context), EmbeddedLocalization.GetTranslation("Dispatch.Shared.Application.DispatchLicenceCode", context));
                    }
                    else if (login.IsNullOrWhiteSpace())
                    {
                        errorMessage = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Dispatch.Messages.Basics.MandatoryField", context), EmbeddedLocalization.GetTranslation("Dispatch.Shared.Authentication.Login", context));
                    }
                    else if (password.IsNullOrWhiteSpace())
                    {
                        errorMessage = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Dispatch.Messages.Basics.MandatoryField", context), EmbeddedLocalization.GetTranslation("Dispatch.Shared.Authentication.Password", context));
                    }
                    else if (workflowAccount.LicenseCode.IsNullOrWhiteSpace() && WorkflowWalletManager.Accounts.SafeFirstOrDefault(accnt => accnt.LicenseCode == licenceCodeFromUserInterface) != null)
                    {
                        errorMessage = EmbeddedLocalization.GetTranslation("Dispatch.Shared.Authentication.AccountAlreadyExists", context);
                    }

                    // Shows the error and returns without changing the account; the finally block
                    // still closes the busy section.
                    if (!errorMessage.IsNullOrWhiteSpace())
                    {
                        WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(errorMessage, context.Engine.DisplayName, context);
                        return;
                    }

                    // The account is changed only after all checks have passed.
                    workflowAccount.LicenseCode = licenceCodeFromUserInterface;
                    workflowAccount.WorkflowLicenseCode = workflowCode;
                    workflowAccount.Login = login;
                    workflowAccount.Password = password;
                    workflowAccount.IsDefault = isDefault;

                    // The subdirectory name is set once, from the licence code in upper case, for
                    // example "abc" becomes "ABC". It is not changed on later edits.
                    if (workflowAccount.WorkFlowFilesSubDirectoryName.IsNullOrWhiteSpace())
                    {
                        workflowAccount.WorkFlowFilesSubDirectoryName = MiscTools.RemoveUserEntryForbiddenCharacters(workflowAccount.LicenseCode).ToUpperInvariant();
                    }

                    // Only EditAccount also saves the engine options through the callback. Other
                    // modes save the account alone.
                    var saveResponse = this.DisplayMode == DisplayModeEnum.EditAccount ? WorkflowWalletManager.SaveWalletAccount(workflowAccount, SaveWorkflowOptions) : WorkflowWalletManager.SaveWalletAccount(workflowAccount);

                    // On failure the error is logged and shown, and the form stays open for
                    // correction.
                    if (!saveResponse.Succeeded)
                    {
                        saveResponse.LogAsError(context);

                        WorkflowEngine.PlatformSpecific.ModalErrorMessageBox(saveResponse.GetErrorMessage(context), context.Engine.DisplayName, context);
                        return;
                    }

                    // On success the fragment leaves through the same path as the back key.
                    OnBackPressed();
                }
                catch (Exception ex)
                {
                    // Unexpected exceptions are logged only; no message is shown to the user.
                    WorkflowEngine.PlatformSpecific.LogError(null, $"Unable to save account from {nameof(CreateAccountFragment)}::{nameof(HandleCreateAccountButtonClick)}()", ex);
                }
                finally
                {
                    busySection?.Data?.Close();
                }
            }, nameof(HandleCreateAccountButtonClick));
        }

        /// <summary>
        /// Handles taps on the URL label, which count toward revealing the hidden URL editing
        /// controls.
        /// </summary>
        private void TvDmobileApiUrlTextViewClick(object sender, EventArgs e)
        {
            this.clickOnDmobileApiUrlLabel++;
            // Taps 1 to 9 only count. The tenth tap swaps the controls, and later taps return
            // because the edit box is then visible.
            if (this.clickOnDmobileApiUrlLabel < 10 || this.dmobileApiUrlEditText.Visibility == ViewStates.Visible) return;

            // Replaces the computed URL with the override editor, the architecture spinner and the
            // default button.
            this.dmobileApiUrlTextView.Visibility = ViewStates.Gone;
            this.dmobileApiUrlEditText.Visibility = ViewStates.Visible;
            this.architectureSpinner.Visibility = ViewStates.Visible;
            this.dmobileApiUrlDefaultButton.Visibility = ViewStates.Visible;
        }

        private void DmobileApiUrlDefaultButtonClick(object sender, EventArgs e)
        {
            // Selects the first architecture name and clears the override URL. Both are saved by
            // SaveWorkflowOptions on the next edit-mode save.
            this.architectureSpinner.SetSelection(0);
            this.dmobileApiUrlEditText.Text = string.Empty;
        }

        #endregion

        #region IBackPressed

        /// <summary>
        /// Pops the fragment from the back stack.
        /// </summary>
        public void OnBackPressed()
        {
            try
            {
                this.Activity.SupportFragmentManager.PopBackStack();
            }
            catch (Exception ex)
            {
                // If popping fails, the exception is dropped and the engine leaves its hidden menu
                // on a background task. A failed exit is only logged.
                ex.IgnoreThisException();

                MiscTools.RunTask(() =>
                {
                    var workflowContext = this.Engine.CreateWorkflowContext();
                    var exitHiddenMenuResult = this.Engine.ExitHiddenMenu(workflowContext);

                    if (!exitHiddenMenuResult.Succeeded)
                    {
                        exitHiddenMenuResult.LogAsError(workflowContext);
                    }
                }, nameof(OnBackPressed));
            }
        }

        #endregion

        /// <summary>
        /// CreateAccount is declared first, so it is the value of DisplayMode for constructors that
        /// do not set it.
        /// </summary>
        internal enum DisplayModeEnum { CreateAccount, EditAccount, HiddenMenu }
    }
}
