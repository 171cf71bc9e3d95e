/*
 * Holds the wallet accounts in a static list that mirrors the database, where each account maps
 * through WorkflowManager to its own workflow engine. ReloadAccounts fills the list from the
 * database. Save, update and delete write to the database first and change the in-memory list only
 * on success. Whenever the number of accounts can change, the environment-swap flag is recomputed.
 * AutoLoginThroughWallet logs in the default account's engine and then the others, while
 * SwapAccount switches the current engine and runs its entry action. ReloadAccounts must run
 * before any member that indexes or adds to Accounts, because those members dereference the list
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Extensions;
using System.IO;
using TorreRix.Engine.Properties;
using System.Globalization;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Actions;
using static TorreRix.Engine.Constants;
using TorreRix.Engine.Core.Interfaces.Navigation;

namespace TorreRix.Engine
{
    public static partial class WorkflowWalletManager
    {
        /// <summary>
        /// Backing list, replaced as a whole only by ReloadAccounts and otherwise edited in place.
        /// As a static reference field it is null until then.
        /// </summary>
        private static List<WalletAccount> _accounts;
        /// <summary>
        /// Written only through ControlWalletStatusToAllowOrForbidWalletSwap, so it stays false
        /// until the first reload or save.
        /// </summary>
        private static bool _allowEnvironmentSwapping;

        public static List<WalletAccount> Accounts
        {
            get { return _accounts; }
            private set { _accounts = value; }
        }

        public static bool AllowEnvironmentSwapping
        {
            get { return _allowEnvironmentSwapping; }
            private set
            {
                _allowEnvironmentSwapping = value;
            }
        }

        /// <summary>
        /// True only when multi-license support is enabled and the account list is neither null nor
        /// empty.
        /// </summary>
        public static bool UseWallet => !WorkflowConfiguration.DisableMultiLicenseSupport && !Accounts.IsCollectionNullOrEmpty();

        /// <summary>
        /// Takes the first account flagged IsDefault. SaveWalletAccount clears the previous flag so
        /// one default remains, but a reload keeps whatever flags the database holds.
        /// </summary>
        public static WalletAccount DefaultWallet => Accounts.SafeFirstOrDefault(a => a.IsDefault);

        /// <summary>
        /// Distinct license codes, so two accounts sharing a code yield it once.
        /// </summary>
        internal static List<string> GetAllWalletLicenseCodeList() => Accounts.Select(a => a.LicenseCode).SafeDistinct();

        internal static List<string> GetAllWalletWorkflowLicenseCodeList() => Accounts.Select(a => a.WorkflowLicenseCode).SafeDistinct();

        /// <summary>
        /// The default account must log in first. If that login fails or the user cancels it, the
        /// method stops before touching any other account. Among the other accounts, a cancellation
        /// ends the loop, but a failure is only logged as a warning. The overall result is
        /// therefore success even when some secondary logins fail. Example: with A as default and B
        /// and C as the others, B failing logs a warning, C still logs in, and the method returns
        /// Succeeded. If B's login is cancelled instead, C is never tried and B's response is
        /// returned.
        /// </summary>
        public static IWorkflowResponse AutoLoginThroughWallet()
        {
            var walletAccount = DefaultWallet;

            if (walletAccount == null)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(WorkflowWalletManager_AutoLoginThroughWallet_NoDefaultWalletFound) };
            }

            // A wallet account without an engine is treated as a broken invariant and throws.
            // Engines are expected to exist from CreateWalletWorkflowEngineEnvironments or
            // SaveWalletAccount.
            var engine = WorkflowManager.FindEngineFromWalletAccount(walletAccount);

            if (engine == null)
            {
                throw new InvalidOperationException("La logique de la gestion des wallets a été modifiée et semble ne pas respecter le fonctionnement attendu. Veuillez contacter le service client.");
            }

            if (!engine.GetLocalizationService().IsLoggedIn())
            {
                // Uses a fresh context that discards cached data. The second argument is false
                // here, whereas SwapAccount passes true.
                var loginResponse = ReLogin(Extension.CreateWorkflowContext(engine, discardCachedData: true), false);
                if (!loginResponse.Succeeded || loginResponse.CanceledByUser)
                {
                    return loginResponse;
                }
            }

            foreach (var account in Accounts)
            {
                if (account.IsDefault)
                {
                    continue;
                }

                var otherEngine = WorkflowManager.FindEngineFromWalletAccount(account);

                // Skips engines with no loaded workflow and engines already logged in, so no
                // session is opened twice.
                if (otherEngine.Workflow == null || otherEngine.GetLocalizationService().IsLoggedIn())
                {
                    continue;
                }

                var workFlowContext = Extension.CreateWorkflowContext(otherEngine, discardCachedData: true);

                var response = ReLogin(workFlowContext, false);
                if (response.CanceledByUser)
                {
                    return response;
                }
                if (!response.Succeeded)
                {
                    response.LogAsWarn(workFlowContext);
                }
            }

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// If no engine matches the account, a null engine reaches the overload below, which throws
        /// ArgumentNullException.
        /// </summary>
        public static IWorkflowResponse SwapAccount(WalletAccount walletAccount)
        {
            if (walletAccount == null)
            {
                throw new ArgumentNullException("walletAccount");
            }

            return SwapAccount(WorkflowManager.FindEngineFromWalletAccount(walletAccount));
        }

        /// <summary>
        /// Switching to the engine that is already current returns success at once. Otherwise the
        /// engine is logged in if needed, and then either its auto-login action or its current
        /// screen's form runs, and that result is returned.
        /// </summary>
        public static IWorkflowResponse SwapAccount(WorkflowEngine engine)
        {
            if (engine == null)
            {
                throw new ArgumentNullException(nameof(engine) + "est null!");
            }

            if (WorkflowManager.CurrentEngine == engine)
            {
                //On est pas obligé de faire quoi que ce soit car on 
                //se reconnecte au même environnement. En d'autres mots, la session est encore active (déjà faite une fois)
                return new WorkflowResponse { Succeeded = true };
            }

            //Éventuellement lance le code d'authentification si un est défini. Et déclenche l'action immédiate
            //s'il y en a une
            var workFlowContext = Extension.CreateWorkflowContext(engine, discardCachedData: true, fromForm: engine.ScreenController.Model);
            // The same deferred context serves both the login and the action that follows, so both
            // see the flag.
            workFlowContext.SetIsDeferred(true);
            // Only a failed login stops the swap here; its response is returned as is.
            if (!engine.GetLocalizationService().IsLoggedIn())
            {
                var loginResponse = ReLogin(workFlowContext, true);
                if (!loginResponse.Succeeded)
                {
                    return loginResponse;
                }
            }
            // An engine with an AutoLoginAction runs it after authentication. Without one, the
            // current screen's form is executed again as an internal action.
            if (engine.AutoLoginAction != null)
            {
                return workFlowContext.Engine.ExecAutoLoginActionAfterAuthentication(workFlowContext);
            }
            else
            {
                return new Execute { Action = workFlowContext.Screen.FormName, IsInternalAction = true}.Do(workFlowContext);
            }
        }

        /// <summary>
        /// Compares license codes exactly, with no trimming, whereas IsLinked trims both sides.
        /// Example: a stored code " ABC" and an options code "ABC" match in IsLinked but not here.
        /// </summary>
        public static WalletAccount FindWalletAccount(Options options) => Accounts.SafeFirstOrDefault(a => a.LicenseCode == options.CodeLicence);

        /// <summary>
        /// Loggable means a default account exists with a non-blank license code, login and
        /// password. All three must pass.
        /// </summary>
        public static bool IsDefaultAccountLoggable()
        {
            var defaultWalletAccount = DefaultWallet;
            if (defaultWalletAccount == null)
            {
                return false;
            }

            return !defaultWalletAccount.LicenseCode.SafeTrim().IsNullOrWhiteSpace() &&
                   !defaultWalletAccount.Login.IsNullOrWhiteSpace() &&
                   !defaultWalletAccount.Password.IsNullOrWhiteSpace();
        }

        /// <summary>
        /// The row is deleted from the database first, and the list entries are removed only if
        /// that succeeds. Every entry with that license code is removed. Deleting the default
        /// account leaves no default, because no other account is promoted here.
        /// </summary>
        public static IWorkflowResponse DeleteWallet(string licenceCode)
        {
            var response = WorkflowEngine.DataBase.DeleteWalletAccount(licenceCode);
            if (!response.Succeeded)
            {
                return response;
            }

            _ = Accounts.SafeRemoveAll(w => w.LicenseCode == licenceCode);
            // Removing an account can drop the count to one, which disables swapping.
            ControlWalletStatusToAllowOrForbidWalletSwap();

            return response;
        }

        /// <summary>
        /// Validates the account, then saves it with no options callback.
        /// </summary>
        public static IWorkflowResponse SaveWalletAccount(WalletAccount walletAccount)
        {
            var checkAccountResponse = walletAccount.Check();
            if (!checkAccountResponse.Succeeded)
            {
                return checkAccountResponse;
            }

            return SaveWalletAccount(walletAccount, null);
        }

        /// <summary>
        /// Steps run in this order: validate, demote any previous default, save to the database,
        /// add or replace the list entry, then recompute the swap flag. The value returned is the
        /// database save result; errors from the engine or workflow steps are returned in its
        /// place.
        /// </summary>
        public static IWorkflowResponse SaveWalletAccount(WalletAccount walletAccount, Workflow.UpdateWorkflowOptionsDelegate callback)
        {
            var checkAccountResponse = walletAccount.Check();
            if (!checkAccountResponse.Succeeded)
            {
                return checkAccountResponse;
            }

            //Si je suis le compte par défaut, l'ancien compte par défaut ne l'est plus
            if (walletAccount.IsDefault)
            {
                // Example: A is the default and B is saved with IsDefault. A is first saved with
                // IsDefault false, then B is saved, so DefaultWallet later resolves to B.
                var resetDefaultResponse = UnsetPreviousDefaultWalletAccount(walletAccount.LicenseCode);
                if (!resetDefaultResponse.Succeeded)
                {
                    return resetDefaultResponse;
                }
            }

            var saveResult = WorkflowEngine.DataBase.SaveWalletAccount(walletAccount);
            if (!saveResult.Succeeded)
            {
                return saveResult;
            }

            // A license code not yet in the list marks a new account. An engine may already exist
            // for it, so one is created only when none is found.
            if (Accounts.SafeFirstOrDefault(w => w.LicenseCode == walletAccount.LicenseCode) == null)
            {
                //Nouveau porte feuille trouvé
                var engine = WorkflowManager.FindEngineFromWalletAccount(walletAccount);
                if (engine == null)
                {
                    engine = WorkflowManager.CreateEngineForWallet(walletAccount);

                    // A newly created engine's workflow is saved before the account enters the
                    // list. If that save fails, the method returns before Accounts.Add.
                    var saveWorkflowResult = Workflow.SaveWorkflow(engine.Workflow, null, false, Extension.CreateWorkflowContext(engine));
                    if (!saveWorkflowResult.Succeeded)
                    {
                        return saveWorkflowResult;
                    }
                }
                Accounts.Add(walletAccount);
            }
            else
            {
                // The existing entry is replaced by the caller's object, matched on license code.
                var indexToReplace = Accounts.SafeFindIndex(a => a.LicenseCode == walletAccount.LicenseCode);
                Accounts[indexToReplace] = walletAccount;

                var engine = WorkflowManager.FindEngineFromWalletAccount(walletAccount);
                if (engine == null)
                {
                    throw new InvalidOperationException("La logique de la gestion des wallets a été modifiée et semble ne pas respecter le fonctionnement attendu. Veuillez contacter le service client.");
                }
                // The workflow file path combines the account's workflow sub-directory with
                // Workflow.WorkflowFileName.
                var workflowPath = Path.Combine(WorkflowEngine.PlatformSpecific.ResolveWorkflowDirectoryPath(walletAccount.WorkFlowFilesSubDirectoryName), Workflow.WorkflowFileName);
                // The callback, when one is given, is invoked from inside this lambda; a null
                // callback is skipped.
                var reloadWorkflowResult = Workflow.LoadAndUpdateOptions(workflowPath, cancelWhenModificationAttempted => callback?.Invoke(cancelWhenModificationAttempted), null, true, Extension.CreateWorkflowContext(engine, discardCachedData: true, fromForm: engine.ScreenController.Model));
                // A failed reload is returned before the swap flag is recomputed.
                if (!reloadWorkflowResult.Succeeded)
                {
                    return reloadWorkflowResult;
                }

                // Only the default account's engine becomes the current engine.
                if (walletAccount.IsDefault)
                {
                    //Si c'est la licence par defaut me remet a jour les informations dans le menu principal
                    WorkflowManager.SetCurrentEngine(engine);
                }
            }

            // Runs for both new and existing accounts, since adding one can push the count above
            // one.
            ControlWalletStatusToAllowOrForbidWalletSwap();

            return saveResult;
        }

        /// <summary>
        /// Met à jour le compte du portefeuille lié aux options avec le code de licence workflow,
        /// l'identifiant et le mot de passe par défaut
        /// </summary>
        /// <param name="options"></param>
        public static IWorkflowResponse UpdateWalletAccount(Options options)
        {
            // The list count does not change here, so the swap flag is not recomputed. The
            // option's license code is inserted into the not-found message using the invariant
            // culture.
            var walletAccount = FindWalletAccount(options);
            if (walletAccount == null)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, WorkflowWalletManager_WalletAccountNotFoundForOptionsCodeLicence, options.CodeLicence) };
            }

            // The workflow license code is trimmed; the login and password are copied as given.
            walletAccount.WorkflowLicenseCode = options.ApplicationStore.CodeLicenceWorkflow.SafeTrim();
            walletAccount.Login = options.IdentifiantParDefaut;
            walletAccount.Password = options.MotDePasseParDefaut;

            var response = WorkflowEngine.DataBase.SaveWalletAccount(walletAccount);
            if (!response.Succeeded)
            {
                return response;
            }
            // The list entry is replaced only after the database save succeeds.
            var indexToReplace = Accounts.SafeFindIndex(a => a.LicenseCode == walletAccount.LicenseCode);  
            Accounts[indexToReplace] = walletAccount;

            return new WorkflowResponse { Succeeded = true };
        }

        /// <summary>
        /// Race car, car avant l'implementation du portefeuille on ne stockait pas les informations dans le menu
        /// tout en devant automatiquement enregistrer un portefeuille par défaut. Pour compenser cette lacune, on va chercher les 
        /// informations dans les options actuelles pour mettre dans le portefeuille du menu, que l'on détecte est celui par défaut avec un let's go!
        /// </summary>
        /// <param name="options"></param>
        public static IWorkflowResponse SaveDefaultWalletAccount(Options options, string workFlowFilesSubDirectoryName) => SaveWalletAccount(
                                                                                                                            new WalletAccount
                                                                                                                            {
                                                                                                                                LicenseCode = options.CodeLicence,
                                                                                                                                WorkflowLicenseCode = options.ApplicationStore.CodeLicenceWorkflow.SafeTrim(),
                                                                                                                                Login = options.IdentifiantParDefaut,
                                                                                                                                Password = options.MotDePasseParDefaut,
                                                                                                                                IsDefault = true,
                                                                                                                                WorkFlowFilesSubDirectoryName = workFlowFilesSubDirectoryName
                                                                                                                            }
                                                                                                                        );

        /// <summary>
        /// Accounts with no engine are left out. With defaultFirst, the sort is stable, so
        /// non-default accounts keep their list order. Example: [B, A(default), C] becomes [A, B,
        /// C].
        /// </summary>
        public static List<WalletAccountViewModel> GetWalletAccountViewModels(bool defaultFirst)
        {
            WalletAccount account;
            var viewModels = new List<WalletAccountViewModel>();
            foreach(var walletAccount in Accounts)
            {
                account = walletAccount;
                var engine = WorkflowManager.FindEngineFromWalletAccount(account);
                if (engine == null)
                {
                    continue;
                }
                // Cached data is kept (discardCachedData false) because these contexts are only
                // used to build view models.
                viewModels.Add(new WalletAccountViewModel(account, Extension.CreateWorkflowContext(engine, discardCachedData: false, fromForm: engine.ScreenController.Model)));
            }

            if (defaultFirst)
            {
                viewModels = viewModels.OrderByDescending(a => a.IsDefault).ToList();
            }

            return viewModels;
        }

        /// <summary>
        /// Walks the accounts in list order and returns the device id of the first GPS-enabled
        /// engine whose controller has a non-zero id. An id of zero counts as no id. If none
        /// qualifies, the id from the caller's own context is returned, and that id may also be
        /// zero.
        /// </summary>
        public static int GetGeolocationDeviceIdIfAny(WorkflowContext workflowContext)
        {
            //Get the GPS Controller of the first engine that has GPS activated
            WorkflowEngine engineWithGPS = null;

            foreach (var walletAccount in Accounts)
            {
                engineWithGPS = WorkflowManager.FindEngineFromWalletAccount(walletAccount);
                if (engineWithGPS == null)
                {
                    continue;
                }

                if (engineWithGPS.Options.DispatchGeoloc.ActiverGPS)
                {
                    // The context is built from the engine's current screen model so the GPS
                    // controller for that engine is resolved.
                    var gpsController = WorkflowManager.GetGpsController(Extension.CreateWorkflowContext(engineWithGPS, discardCachedData: false, fromForm: engineWithGPS.ScreenController.Model));
                    if (gpsController.GeolocationDeviceId != 0)
                    {
                        return gpsController.GeolocationDeviceId;
                    }
                }
            }

            // Fallback used when no wallet engine has GPS enabled with a device id.
            return WorkflowManager.GetGpsController(workflowContext).GeolocationDeviceId;
        }

        /// <summary>
        /// Vérifie si le code d'accès par défaut est le portefeuille par défaut
        /// </summary>
        /// <param name="options"></param>
        /// <returns></returns>
        internal static bool IsOptionsAccountDefault(Options options)
        {
            var wallet = FindWalletAccount(options);

            // False both when no account matches the options' license code and when the matching
            // account is not the default.
            return wallet != null && wallet.IsDefault;
        }

        public static bool IsLinked(Options options, WalletAccount walletAccount)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            if (walletAccount == null)
            {
                throw new ArgumentNullException("workflowAccount");
            }

            // Both codes are trimmed before comparing, so surrounding spaces do not prevent a
            // match.
            return walletAccount.LicenseCode.SafeTrim() == options.CodeLicence.SafeTrim();
        }

        /// <summary>
        /// Create all env. so they can be displayed on the clean interface
        /// </summary>
        public static void CreateWalletWorkflowEngineEnvironments()
        {
            // Does nothing unless UseWallet is true. It then calls CreateEngineForWallet once for
            // each account, without first looking for an existing engine.
            if (!UseWallet) { return; }

            foreach (var account in Accounts)
            {
                WorkflowManager.CreateEngineForWallet(account);
            }
        }

        internal static void ReloadAccounts()
        {
            // A database failure throws, so the previous list and swap flag stay in place.
            var walletsResponse = WorkflowEngine.DataBase.GetWalletAccounts();
            if (!walletsResponse.Succeeded)
            {
                walletsResponse.ThrowInvalidOperation(null);
            }
            // The list is replaced by the database data, dropping any in-memory edits.
            Accounts = walletsResponse.Data;
            ControlWalletStatusToAllowOrForbidWalletSwap();
        }

        /// <summary>
        /// Swapping requires multi-license support enabled, a fallback engine allowed, and more
        /// than one account. Example: with both configuration flags false and two accounts, the
        /// result is true; with one account it is false.
        /// </summary>
        private static void ControlWalletStatusToAllowOrForbidWalletSwap() => AllowEnvironmentSwapping = !WorkflowConfiguration.DisableMultiLicenseSupport &&
                                                                                                          !WorkflowConfiguration.NoFallbackWorkflowEngine &&
                                                                                                          Accounts.SafeListCount() > 1;

        /// <summary>
        /// Returns success without changes when there is no default or when the default already has
        /// the given license code. That case keeps a re-save of the current default from demoting
        /// itself.
        /// </summary>
        private static IWorkflowResponse UnsetPreviousDefaultWalletAccount(string licenceCode)
        {
            var response = new WorkflowResponse { Succeeded = true };
            var walletAccount = Accounts.SafeFirstOrDefault(a => a.IsDefault);

            if (walletAccount == null || walletAccount.LicenseCode == licenceCode)
            {
                return response;
            }

            // The flag is cleared on the shared list object before saving. A failed save returns
            // that failure instead of success.
            walletAccount.IsDefault = false;
            var saveResponse = WorkflowEngine.DataBase.SaveWalletAccount(walletAccount);
            if (!saveResponse.Succeeded)
            {
                return saveResponse;
            }

            Accounts[Accounts.SafeFindIndex(a => a.LicenseCode == walletAccount.LicenseCode)] = walletAccount;
            // On success a fresh success response is returned, not the database save response.
            return response;
        }
    }
}
