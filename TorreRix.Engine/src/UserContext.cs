/*
 * Holds one user's session state: three free string slots, a geolocation privacy flag, the
 * dispatch user, a licence code, API credentials, and two cached lists (substates and package
 * states), each with its own timestamp. The class implements ISessionCacheContext, but most of its
 * cache hooks do nothing. Clear saves the whole context through WorkflowEngine.DataBase and logs
 * any failure. UserId, IsLogged, Language, Login and Password are computed from User and
 * ApiCredential and are excluded from JSON and XML, so only the underlying data is stored. Login
 * and Password read and write the lazily created credentials object.
 */
using TorreRix.Engine.API.DispatchQuai;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    public sealed partial class UserContext : ISessionCacheContext
    {
        /// <summary>
        /// The GlobalVar strings are free-form slots; no rules are applied to them here.
        /// </summary>
        private string _GlobalVar1;
        private string _GlobalVar2;
        private string _GlobalVar3;
        private bool _GeolocationPrivacyMode;

        private DispatchUser _User;
        private string _LicenceCode;
        private DispatchCredentials _Credentials;

        /// <summary>
        /// UserMatrix holds the substates cache and _UserStateList holds the package states cache.
        /// Each date field changes only through its own setter, so storing a list does not refresh
        /// its time.
        /// </summary>
        private List<DispatchSubstate> UserMatrix;
        private DateTime _UserMatrixDate;
        private List<DispatchPackageState> _UserStateList;
        private DateTime _UserStateListDate;

        public UserContext()
        {
            // SetDefaultValues is empty, so a new context has every field null, false or
            // DateTime.MinValue. As a result, UserId is 0 and IsLogged is false until a user is
            // set.
            SetDefaultValues();
        }

        /// <summary>
        /// The ISessionCacheContext hooks do nothing here. HasPendingBackgroundDownload always
        /// reports false, so callers never wait on a download for this context.
        /// </summary>
        public void OnWorkflowBackgroundWorkerTick(IWorkflowContext workflowContext)
        {
        }

        public void SynchronizeLocalCacheAfterUserWorking(IWorkflowContext workflowContext)
        {
        }

        public void SynchronizeLocalCacheAfterSendingOperations(IWorkflowContext workflowContext)
        {
        }

        public bool HasPendingBackgroundDownload(IWorkflowContext workflowContext)
        {
            return false;
        }

        public void Clear(IWorkflowContext workflowContext)
        {
            // Clear does nothing under ASP.NET Core. Elsewhere it saves the whole context keyed by
            // the user's id, so User must be non-null because User.Id is read directly.
            if (!PlatformSpecificTools.IsAspNetCore)
            {
                // A null result from SaveUserContext is replaced by a failed user-error response
                // with a fixed French message, so the check below always has a response to
                // inspect.
                var workflowResponse = WorkflowEngine.DataBase.SaveUserContext(User.Id, this, (WorkflowContext)workflowContext) ??
                                       new WorkflowResponse
                                       {
                                           Succeeded = false,
                                           IsUserError = true,
                                           UserFriendlyErrorMessage = "Le fichier cache local semble abimé (il n'a passez elle être migré vers la nouvelle version?)"
                                       };
                // A failure is only logged, and Clear returns normally either way.
                if (!workflowResponse.Succeeded)
                    workflowResponse.LogAsError(workflowContext);
            }
        }

        public void SetDefaultValues() { }

        /// <summary>
        /// Stores the user and context in a ResponseClosure, passes its Execute method as an Action
        /// to MiscTools.ThrowableMethodToWorkflowResponse, and returns that helper's response
        /// unchanged.
        /// </summary>
        internal static IWorkflowResponse RunWithThrowableResponse(DispatchUser dispatchUser, WorkflowContext workflowContext)
        {
            var closure = new ResponseClosure();
            closure.user = dispatchUser;
            closure.context = workflowContext;
            return MiscTools.ThrowableMethodToWorkflowResponse(new Action(closure.Execute));
        }

        public void ClearTemporaryCache(IWorkflowContext workflowContext)
        {
        }

        #region Public Properties

        public string GlobalVar1
        {
            get
            {
                return _GlobalVar1;
            }
            set
            {
                _GlobalVar1 = value;
            }
        }

        public string GlobalVar2
        {
            get
            {
                return _GlobalVar2;
            }
            set
            {
                _GlobalVar2 = value;
            }
        }

        public string GlobalVar3
        {
            get
            {
                return _GlobalVar3;
            }
            set
            {
                _GlobalVar3 = value;
            }
        }

        public bool GeolocationPrivacyMode
        {
            get
            {
                return _GeolocationPrivacyMode;
            }
            set
            {
                _GeolocationPrivacyMode = value;
            }
        }

        public DispatchUser User
        {
            get
            {
                return _User;
            }
            set
            {
                _User = value;
            }
        }

        /// <summary>
        /// Reads 0 when no user is set, so callers get a number instead of a null reference.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [XmlIgnore]
        internal int UserId
        {
            get
            {
                if (User == null)
                    return 0;
                return User.Id;
            }
        }

        /// <summary>
        /// True only for a positive id. With no user, or a user whose Id is 0 or negative, the
        /// context counts as not logged in.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [XmlIgnore]
        public bool IsLogged
        {
            get
            {
                return UserId > 0;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [XmlIgnore]
        public string Language
        {
            get
            {
                return User == null ? null : User.Language;
            }
        }

        public string LicenseCode
        {
            get
            {
                return _LicenceCode;
            }
            set
            {
                _LicenceCode = value;
            }
        }

        /// <summary>
        /// Login and Password live inside ApiCredential and are skipped here, so they are persisted
        /// only as part of the credentials object.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [XmlIgnore]
        public string Login
        {
            get
            {
                return ApiCredential.Login;
            }
            set
            {
                ApiCredential.Login = value;
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        [XmlIgnore]
        public string Password
        {
            get
            {
                return ApiCredential.Password;
            }
            set
            {
                ApiCredential.Password = value;
            }
        }

        /// <summary>
        /// The credentials object is created on first read, so Login and Password never dereference
        /// null. Assigning null makes the next read create a new empty DispatchCredentials, which
        /// drops any stored login and password.
        /// </summary>
        public DispatchCredentials ApiCredential
        {
            get
            {
                if (_Credentials == null)
                    _Credentials = new DispatchCredentials();
                return _Credentials;
            }
            set
            {
                _Credentials = value;
            }
        }

        /// <summary>
        /// The lists are stored and returned by reference, so a caller's changes to a returned list
        /// also change the cached one.
        /// </summary>
        internal List<DispatchSubstate> GetSubstates()
        {
            return UserMatrix;
        }

        /// <summary>
        /// This overload is chosen by its DispatchSubstate element type and fills the substates
        /// cache that GetSubstates reads. The DispatchPackageState overload fills the package
        /// states cache instead.
        /// </summary>
        internal void SetPackageStates(List<DispatchSubstate> value)
        {
            UserMatrix = value;
        }

        internal DateTime GetSubstatesTime()
        {
            return _UserMatrixDate;
        }

        internal void SetSubstatesTime(DateTime value)
        {
            _UserMatrixDate = value;
        }

        internal List<DispatchPackageState> GetPackageStates()
        {
            return _UserStateList;
        }

        internal void SetPackageStates(List<DispatchPackageState> value)
        {
            _UserStateList = value;
        }

        internal DateTime GetPackageStatesTime()
        {
            return _UserStateListDate;
        }

        internal void SetPackageStatesTime(DateTime value)
        {
            _UserStateListDate = value;
        }

        #endregion

        private sealed partial class ResponseClosure
        {
            /// <summary>
            /// These fields hold the values passed to RunWithThrowableResponse until Execute is
            /// called.
            /// </summary>
            public DispatchUser user;
            public WorkflowContext context;
        }

    }

}
