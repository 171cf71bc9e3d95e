using System;
using System.Globalization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation;

namespace TorreRix.Engine
{
    /// <summary>
    /// The DispatchWeb side of the realisers: the dispatcher of the orderer's server and the
    /// reading of its answers by response name (ResponseTypes). The mappers of entity actions to
    /// DispatchWeb requests have no request fields in this version's code: they send nothing and
    /// say so in the log (see engine-core-2 notes).
    /// </summary>
    internal sealed partial class ActionRealiserMap
    {
        internal override RequestDispatcher ResolveRequest(WorkflowContext context, string name)
        {
            return new RequestDispatcher(new RequestDispatcher.ServiceParameter { Mode = RequestApiDestinationEnum.DispatchWeb, Debug = context.Engine.Options.Diagnostic.Debug });
        }

        internal override IWorkflowResponseData ResolveRequest(string name, object data, IWorkflowResponse<IHttpResponseWrapper<string>> response, IWebServiceParameter parameter, WorkflowContext context)
        {
            if (response == null || !response.Succeeded || response.Data == null)
            {
                return new WorkflowResponse<object> { Succeeded = false, IsNetworkError = response == null || response.IsNetworkError, UserFriendlyErrorMessage = response?.UserFriendlyErrorMessage };
            }

            Type type;
            string content = response.Data.Content;
            object value = string.IsNullOrWhiteSpace(content) || name == null || !ResponseTypes.TryGetValue(name, out type) ? null : JsonConvert.DeserializeObject(content, type);
            return new WorkflowResponse<object> { Succeeded = true, Data = value, ApiResponse = content };
        }

        internal override Type ResolveRequest(CompiledRequest request)
        {
            Type type;
            return request.Method != null && ResponseTypes.TryGetValue(request.Method, out type) ? type : null;
        }

        private sealed partial class ActionRealiserHolder
        {
            internal string MapModifierParametreEDIOrdre(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierParametreEDIOrdre, context);

            internal string MapCreerMission(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.CreerMission, context);

            internal string MapModifierEncombrementOrdre(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierEncombrementOrdre, context);

            internal string MapModifierRecepisse(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierRecepisse, context);

            internal string MapModifierReference1(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierReference1, context);

            internal string MapModifierReference2(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierReference2, context);

            internal string MapModifierReference3(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierReference3, context);

            internal string MapModifierContactEnlevement(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierContactEnlevement, context);

            internal string MapModifierContactLivraison(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierContactLivraison, context);

            internal string MapModifierAdresseEnlevement(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierAdresseEnlevement, context);

            internal string MapModifierAdresseLivraison(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierAdresseLivraison, context);

            internal string MapAjouterColisOrdre(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.AjouterColisOrdre, context);

            internal string MapModifierColisOrdre(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierColisOrdre, context);

            internal string MapSupprimerColisOrdre(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.SupprimerColisOrdre, context);

            internal string MapModifierCommentaireOrdre(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierCommentaireOrdre, context);

            internal string MapModifierHorairePrevuEnlevement(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierHorairePrevuEnlevement, context);

            internal string MapModifierHorairePrevuLivraison(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.ModifierHorairePrevuLivraison, context);

            internal string MapCreatePackageCare(object value, WorkflowContext context) => NotMapped(ActionARealiserEnum.CreatePackageCare, context);

            private static string NotMapped(ActionARealiserEnum action, WorkflowContext context)
            {
                WorkflowEngine.PlatformSpecific.LogWarn(context, string.Format(CultureInfo.InvariantCulture, "No DispatchWeb request is realised for {0}.", action));
                return null;
            }
        }
    }
}
