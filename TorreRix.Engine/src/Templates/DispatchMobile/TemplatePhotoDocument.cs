using TorreRix.Engine.Base.App;
using TorreRix.Engine.Core;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Preuve de passage avec tous les courriers liés au colis
    /// </summary>
    [XmlType(nameof(TemplatePhotoDocument), Namespace = "")]
    public class TemplatePhotoDocument : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Texte additionnel en bas de preuve de passage
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnel { get; set; }
        /// <summary>
        /// Second and third extra lines, kept next to LibelleAdditionnel; each is null when its
        /// attribute is absent.
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnel2 { get; set; }
        [XmlAttribute]
        public string LibelleAdditionnel3 { get; set; }

        /// <summary>
        /// Only the title is sent to the screen; the extra labels and the action are not part of
        /// this dictionary.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string actionTransverse, WorkflowContext workflowContext)
        {
            var result = new FlowDictionary<string, string>();
            // A null, empty or blank Title is replaced by the fixed default "Mise en attente".
            result.Add(nameof(Title), ParsingTools.FirstNonBlank(new string[] { Title, "Mise en attente" }));
            return result;
        }

        /// <summary>
        /// The raw configured value; the screen sees the fallback from ToDictionary, not this
        /// property.
        /// </summary>
        [XmlAttribute]
        public string Title { get; set; }

        /// <summary>
        /// Action qui sera executée une fois le document scanné 
        /// </summary>
        [XmlAttribute]
        public string ActionApresScanDocument { get; set; }

    }
}
