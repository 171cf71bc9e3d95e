using TorreRix.Engine.Base.App;
using TorreRix.Engine.Core;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    /// <summary>
    /// Preuve de passage (Ordre de transport)
    /// </summary>
    [XmlType(nameof(TemplatePhotoOrdre), Namespace = "")]
    public class TemplatePhotoOrdre : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Without these defaults an omitted attribute would read as the enum's first value and
        /// false.
        /// </summary>
        public TemplatePhotoOrdre()
        {
            // A fresh photo is taken unless the XML names another mode.
            ModePrisePhoto = ModePrisePhotoEnum.NouvellePhoto;
            // The step is required unless the XML sets Obligatoire="false".
            Obligatoire = true;
        }

        /// <summary>
        /// Titre de l'écran
        /// </summary>
        [XmlAttribute]
        public string Title { get; set; }

        /// <summary>
        /// Action à exécuter après la prise de photo
        /// </summary>
        [XmlAttribute]
        public string ActionApresPhoto { get; set; }

        /// <summary>
        /// Mode de prise de photo
        /// </summary>
        [XmlAttribute]
        public ModePrisePhotoEnum ModePrisePhoto { get; set; }

        /// <summary>
        /// Texte additionnel en bas de preuve de passage
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnel { get; set; }
        /// <summary>
        /// Extra lines two and three for the proof of delivery, each optional.
        /// </summary>
        [XmlAttribute]
        public string LibelleAdditionnel2 { get; set; }
        [XmlAttribute]
        public string LibelleAdditionnel3 { get; set; }

        /// <summary>
        /// Action executée lorsque l'image est transmise avec les données au format Stream
        /// </summary>
        [XmlAttribute]
        public string ActionSpecifiqueEnvoiPhotoOrdre { get; set; }

        /// <summary>
        /// Indique si la tâche est oblitoire
        /// </summary>
        [XmlAttribute]
        public bool Obligatoire { get; set; }

        /// <summary>
        /// Indique si l'utilisateur doit valider manuellement après avoit pris la photo
        /// </summary>
        [XmlAttribute]
        public bool ValidationManuelle { get; set; }

        /// <summary>
        /// Only the title goes to the screen; the mode, the flags and the actions are not in the
        /// dictionary.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string actionTransverse, WorkflowContext workflowContext)
        {
            // The title falls back to a default when it is blank, so the screen always gets a
            // non-blank title.
            var result = new FlowDictionary<string, string>();
            // Si le titre est défini, on met la valeur passée sinon, c'est un titre par défaut
            result.Add(nameof(Title), ParsingTools.FirstNonBlank(new string[] { Title, "Preuve de l'ordre de tranport" }));
            return result;
        }
    }
}
