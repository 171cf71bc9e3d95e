/*
 * Declares the session state that the engine keeps between workflow steps: language, login state,
 * credentials, license code, a geolocation privacy flag and three free global strings. It also
 * declares calls to set defaults and to clear all or only the temporary cache for a given workflow
 * context.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.ExtensionMethods;

namespace TorreRix.Engine
{
    public interface ISessionCacheContext
    {
        void SetDefaultValues();

        void Clear(WorkflowContext workflowContext);

        void ClearTemporaryCache(WorkflowContext workflowContext);

        #region Propriétés

        string Language { get; }

        bool IsLogged { get; }

        string LicenseCode { get; set; }

        string Login { get; set; }

        string Password { get; set; }

        bool GeolocationPrivacyMode { get; set; }

        string GlobalVar1 { get; set; }

        string GlobalVar2 { get; set; }

        string GlobalVar3 { get; set; }

        #endregion
    }
}
