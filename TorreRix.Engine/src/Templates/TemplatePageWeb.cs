using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Templates
{
    [XmlType("TemplatePageWeb", Namespace = "")]
    public class TemplatePageWeb : WorkflowTemplateAbstract
    {
        [XmlAttribute] public string Url { get; set; }

        [XmlAttribute] public string Titre { get; set; }

        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            // Rejecting a blank or whitespace-only Url here stops the step before the base start
            // logic runs.
            if (Url.IsNullOrWhiteSpace()) return new WorkflowResponse()
            {
                Succeeded = false,
                UserFriendlyErrorMessage = $"[{Nom}] Étape de type Page Web configuré incorrectement. Aucune URL spécifiée."
            };

            return base.GetSetupError(context);
        }

        internal override FlowDictionary<string, string> GetDynamicProperties(string objectType, WorkflowContext context)
        {
            var hashSet = new FlowDictionary<string, string>();
            // The key is "[" + enum name + "].Url", for example "[TemplatePageWeb].Url".
            hashSet.Add($"[{TemplateType.TemplatePageWeb}].{nameof(Url)}", Url.Parse());

            return hashSet;
        }
    }
}
