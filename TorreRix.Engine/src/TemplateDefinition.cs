using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.WorkflowDefinition;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    /// <summary> Defines the Template structure. </summary> 
    /// <remarks> 29-03-21. </remarks>

    [XmlType(Namespace = "")]
    [XmlRoot("TemplateDefinition", Namespace = "", IsNullable = false)]
    public sealed class TemplateDefinition
    {
        #region members        
        private List<UserControl> _UserControl;

        private List<Forms.FormBaseAbstract> _Form;

        private List<Function> _Function;

        private List<ViewModelExtension> _ViewModelExtension;
               
        private List<BackgroundWorker> _BackgroundWorker;

        private List<StyleClass> _StyleClass;

        private List<WorkflowTemplateAbstract> _Templates;

        private List<LocalTemplateInstance> _LocalTemplateInstance;

        private static XmlSerializer _XmlSerializer;

        [XmlAnyElement]
        public object[] depreacatedFields;

        [XmlAnyAttribute]
        public XmlAttribute[] depreacatedAttributes;
        #endregion members

        #region constructors
        /// <summary> Constructor. </summary>
        /// <remarks> 29-03-21. </remarks>
        public TemplateDefinition()
        {
            // Every list starts empty so a definition missing some section gives empty lists
            // rather than nulls, though a setter can still assign null.
            _UserControl = new List<UserControl>();
            _Form = new List<Engine.Forms.FormBaseAbstract>();
            _Function = new List<Function>();
            _BackgroundWorker = new List<Engine.BackgroundWorker>();
            _Templates = new List<WorkflowTemplateAbstract>();
            _StyleClass = new List<StyleClass>();
            _ViewModelExtension = new List<ViewModelExtension>();
            _LocalTemplateInstance = new List<LocalTemplateInstance>();
        }
        #endregion constructors

        #region interface
        /// <summary> Process a depreacated constructs. </summary>
        /// <remarks> 03-08-21. </remarks>
        internal IWorkflowResponse BuildResponse()
        {
           // Only deprecated markup collected during deserialization is checked here; the child
           // lists are not validated.
           return XmlAttributeFilters.CheckDeprecatedMarkup(this.depreacatedFields, this.depreacatedAttributes);
      
        }

        /// <summary> Loads a template definition from an embedded resource. </summary>
        /// <remarks> 29-03-21. </remarks>
        /// <exception cref="ArgumentException"> Thrown when the arguments are outside the required range. </exception>
        internal static WorkflowResponse<TemplateDefinition> LoadFromResource(string sourceEmbeddedResource, ICollection<KeyValuePair<string, string>> replacements)
        {
            if (sourceEmbeddedResource.IsNullOrWhiteSpace() == true) {
                throw new ArgumentException(Messages.INVALID_INPUT);
            }

            try {
                using (var _xmlStream = WorkflowEngine.LoadEngineAssembly().GetManifestResourceStream(sourceEmbeddedResource)) {
                    // A missing resource is raised as an exception so it falls into the catch
                    // below and comes back as a failed response rather than a null.
                    if (_xmlStream == null)
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, Messages.XML_STREAM_NOTFOUND, sourceEmbeddedResource));

                    using (var _sr = new StreamReader(_xmlStream)) {
                        var _text = StringBuilderPool.Shared.Get();
                        try {                           
                            // The XML is normalized and its comments stripped before replacements
                            // run, so placeholders inside comments are never substituted.
                            var _sourceXml = Workflow.NormalizeXml(_sr.ReadToEnd());
                                _sourceXml = ElementCatalog.StripComments(ref _sourceXml, false);                           
                            _text.Append(_sourceXml);

                            if (replacements.IsCollectionNullOrEmpty() == false) {
                                foreach (var item in replacements) {                                    
                                    // Replacements run in collection order over the whole text, so
                                    // a value inserted by one pair can be matched again by a later
                                    // key; an empty or null collection leaves the text unchanged.
                                    _text.Replace(item.Key, item.Value);
                                }
                            }                            
                            var _result = ConvertToXmlDocument(_text);
                            return _result;
                        }
                        finally {
                            // The builder goes back to the shared pool whether conversion succeeds
                            // or throws, and the text has been turned into a string before this
                            // runs.
                            StringBuilderPool.Shared.Return(_text);                           
                        }
                    }
                }
            }
            catch (Exception e) {
                // Any failure while reading or converting, including a missing resource, is turned
                // into a failed response with forced logging; only an empty resource name throws
                // to the caller.
                var _localResult = new WorkflowResponse<TemplateDefinition>(e) {
                    SendLogForced = true
                };
                return _localResult;
            }
        }

        /// <summary> Converts a source to an xml document. </summary>
        /// <remarks> 29-03-21. </remarks>
        private static WorkflowResponse<TemplateDefinition> ConvertToXmlDocument(StringBuilder sourceXml)
        {
            // Outside developer mode the text is normalized a second time, after replacements, so
            // substituted values go through the same normalization as the source.
            string _xmlString = WorkflowConfiguration.DeveloperMode
                                ? sourceXml.ToString() : Workflow.NormalizeXml(sourceXml.ToString());
 
            WorkflowResponse<TemplateDefinition> _result = new WorkflowResponse<TemplateDefinition>();

            try {
                using (var _stream = new MemoryStream(Encoding.UTF8.GetBytes(_xmlString))) {                    
                    // The serializer is built lazily and kept in a static field for reuse; two
                    // threads arriving together may each build one, and the last assignment is
                    // kept.
                    if (_XmlSerializer == null) {
                        _XmlSerializer = Workflow.CreateTemplateSerializer();
                    }

                    // A root that isn't a TemplateDefinition gives null Data while Succeeded is
                    // still true, so callers should check Data as well.
                    _result.Data = (_XmlSerializer.Deserialize(_stream) as TemplateDefinition);
                    _result.Succeeded = true;                    
                    return _result;
                }
            }
            catch (Exception ex) {
                _result.Error = ex;
                _result.Succeeded = false;
                _result.SendLogForced = true;
                return _result;
            }
        }
        #endregion

        #region public properties
        /// <summary> Gets or sets the user userControl. </summary>
        /// <value> The user userControl. </value>
        /// <remarks> 29-03-21. </remarks>
        [XmlElement]
        public List<UserControl> UserControl {
            get {
                return this._UserControl;
            }
            set {
                _UserControl = value;
            }
        }

        /// <summary> Gets or sets the user Form. </summary>
        /// <value> The user Form. </value>
        /// <remarks> 29-03-21. </remarks>
        [XmlElement]
        public List<Engine.Forms.FormBaseAbstract> Form {
            get {
                return _Form;
            }
            set {
                _Form = value;
            }
        }

        /// <summary> Gets or sets the function. </summary>
        /// <value> The function. </value>
        /// <remarks> 29-03-21. </remarks>
        [XmlElement]
        public List<Function> Function {
            get {
                return _Function;
            }
            set {
                _Function = value;
            }
        }

        /// <summary> Gets or sets the view model extensions. </summary>
        /// <value> The view model extensions. </value>
        /// <remarks> 29-03-21. </remarks>
        [XmlElement]
        public List<ViewModelExtension> ViewModelExtension {
            get {
                return _ViewModelExtension;
            }
            set {
                _ViewModelExtension = value;
            }
        }

        /// <summary> Gets or sets the background worker. </summary>
        /// <value> The background worker. </value>
        /// <remarks> 29-03-21. </remarks>
        [XmlElement]
        public List<BackgroundWorker> BackgroundWorker {
            get {
                return _BackgroundWorker;
            }
            set {
                _BackgroundWorker = value;
            }
        }

        /// <summary> Gets or sets the style classes. </summary>
        /// <value> The style classes. </value>
        /// <remarks> 29-03-21. </remarks>
        [XmlElement]
        public List<StyleClass> StyleClass {
            get {
                return _StyleClass;
            }
            set {
                _StyleClass = value;
            }
        }

        /// <summary> Gets or sets the workflow templates. </summary>
        /// <value> The workflow templates. </value>
        /// <remarks> 29-03-21. </remarks>
        [XmlElement]
        public List<WorkflowTemplateAbstract> Templates {
            get {
                return _Templates;
            }
            set {
                _Templates = value;
            }
        }

        /// <summary> Gets or sets the local template instances. </summary>
        /// <value> The local template instances. </value>
        /// <remarks> 03-04-21. </remarks>
        [XmlElement]
        public List<LocalTemplateInstance> LocalTemplateInstance {
            get {
                return _LocalTemplateInstance;
            }
            set {
                _LocalTemplateInstance = value;
            }
        }
        #endregion
    }
}
