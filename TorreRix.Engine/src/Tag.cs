/*
 * Validates a keyed tag read from XML attributes, which carries an optional language, license
 * code, process actions or an OnGetValue hook, and computes a score for it. Execute requires a
 * Key, logs a brace warning in developer mode, instantiates each action and stops at the first
 * failure, then rejects conflicting OnGetValue combinations. It then resolves workflow state and
 * ends by checking leftover unknown markup. TotalScore adds the internal baseScore to a weight
 * computed lazily from LicenseCode and Language.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine
{

    /// <summary> A tag. </summary>
    /// <remarks> 16-03-20. </remarks>

    [XmlRoot("Tag", Namespace = "", IsNullable = false)]
    public sealed class Tag : IActionsHolder
    {
        // ########################################### private members ##############################################
        private string _Key = null;
        private string _Value;
        private string _Language = null;
        /// <summary>
        /// Backs the LicenseCode property, despite the field's name.
        /// </summary>
        private string _LicenseKey = null;
        private bool _ParseTag = false;
        private bool _ParseOnlyOnce;

        [JsonIgnore, XmlIgnore]
        internal string cachedText;

        #region Actions
        private List<ProcessAction> _Actions;
        private string _OnGetValue;

        [JsonIgnore, XmlIgnore]
        internal Boolean scoreFlag = false;

        [JsonIgnore, XmlIgnore]
        internal Int32 baseScore = 0;

        /// <summary>
        /// Cached weight; it stays null until NodeWeight is first read, and no shown setter clears
        /// it, so later changes to Language or LicenseCode do not change the cached value.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        private Int32? _Weight;

        /// <summary>
        /// Collects any XML elements the serializer cannot map; Execute passes them to
        /// CheckDeprecatedMarkup as its final step.
        /// </summary>
        [XmlAnyElement]
        public object[] depreacatedFields;

        /// <summary>
        /// Collects unmapped XML attributes for the same deprecated-markup check.
        /// </summary>
        [XmlAnyAttribute]
        public System.Xml.XmlAttribute[] depreacatedAttributes;

        /// <summary>
        /// Sum of the internally set baseScore and the lazily computed NodeWeight.
        /// </summary>
        [XmlIgnore, JsonIgnore]
        internal Int32 TotalScore {
            get {
                return baseScore + NodeWeight;
            }
        }

        [JsonIgnore, XmlIgnore]
        private Int32 NodeWeight {
            get {
                if (!_Weight.HasValue) {

                    // A license code weighs 2 and a language weighs 1. For example, LicenseCode
                    // "x" with Language "en" gives 3, Language alone gives 1, and neither gives 0.
                    // A tag with only a license code therefore outranks one with only a language.
                    _Weight = ((this.LicenseCode.IsNullOrWhiteSpace() == true) ? 0 : 2) +
                              ((this.Language.IsNullOrWhiteSpace() == true) ? 0 : 1);
                }
                return _Weight.Value;
            }
        }
        #endregion Actions

        #region public properties
        [XmlAttribute]
        public string Key {
            get {
                return _Key;
            }
            set {
                _Key = value;
            }
        }

        [XmlAttribute]
        public string Value {
            get {
                return _Value;
            }
            set {
                _Value = value;
            }
        }

        [XmlAttribute]
        public string Language {
            get {
                return _Language;
            }
            set {
                _Language = value;
            }
        }

        [XmlAttribute]
        public string LicenseCode {
            get {
                return _LicenseKey;
            }
            set {
                _LicenseKey = value;
            }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ParseTagInValue {
            get {
                return _ParseTag;
            }
            set {
                _ParseTag = value;
            }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool ParseOnlyOnce {
            get {
                return _ParseOnlyOnce;
            }
            set {
                _ParseOnlyOnce = value;
            }
        }

        public List<ProcessAction> Actions {
            get {
                return _Actions;
            }
            set {
                _Actions = value;
            }
        }

        [XmlAttribute]
        public string OnGetValue {
            get {
                return _OnGetValue;
            }
            set {
                _OnGetValue = value;
            }
        }
        #endregion public properties

        #region Interface Method
        /// <summary> Validates the tag definition and instantiates its actions. </summary>
        /// <remarks> 16-03-20. </remarks>
        internal IWorkflowResponse Execute(WorkflowContext context)
        {
            IWorkflowResponse _returnValue = null;

            // A null or whitespace Key fails before any other check runs.
            if (Key.IsNullOrWhiteSpace() == true) {
                return new WorkflowResponse() {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"You are using Tag without passing a keyvalue in either element or attribute string. Please use Key={((char)34)}[YourKey]{((char)34)}"
                };
            }

            // This check only logs; it never fails the tag, and it runs only in developer mode.
            if (WorkflowConfiguration.DeveloperMode && StringExtensions.ContainsOpenBrace(Value) && !ParseTagInValue) {
                ((IPlatformSpecificLogger)WorkflowEngine.PlatformSpecific).LogInfo(context, String.Format(CultureInfo.InvariantCulture,
                                                                "Tag {0} has a value containing a brace but ParseTagInValue is not set.",
                                                                Key));
            }

            // A null or empty Actions list skips instantiation entirely.
            if (this.Actions.IsCollectionNullOrEmpty() == false) {                
                foreach (ProcessAction action in this.Actions) {
                     // Actions are instantiated in list order, and the first failing one ends
                     // Execute.
                     var _actionResponse = action.Instantiate(context);
                    if (_actionResponse.Succeeded == false) {
                        _returnValue = _actionResponse;
                        // GetErrorMessage is evaluated as an argument before the property is
                        // assigned, so the action's original error text is embedded in the wrapped
                        // message. The action is named by its DeveloperHint, or by its runtime
                        // type name when the hint is null.
                        _returnValue.UserFriendlyErrorMessage = String.Format(CultureInfo.InvariantCulture,
                                                                "While parsing Action element {0}. " + Environment.NewLine + "Error Details: \"{1}.\".",
                                                                (action.DeveloperHint ?? ReflectionExtensions.GetRuntimeType(action).Name),
                                                                _returnValue.GetErrorMessage(context));
                        return _returnValue;
                    }
                }
            }

            // This runs after the actions are instantiated, so an instantiation failure is
            // reported in preference to this conflict.
            if (this.Actions.IsCollectionNullOrEmpty() == false && OnGetValue.IsNullOrWhiteSpace() == false) {
                return new WorkflowResponse() {
                    Succeeded = false,
                    UserFriendlyErrorMessage = $"You cannot define OnGetValue and multiple actions. Use only one action for each tag element."
                };
            }

            // When OnGetValue is set, it excludes both a non-blank Value and ParseTagInValue.
            if (OnGetValue.IsNullOrWhiteSpace() == false) {
                if (Value.IsNullOrWhiteSpace() == false) {
                    return new WorkflowResponse() {
                        Succeeded = false,
                        UserFriendlyErrorMessage = $"You should use either OnGet attribute or set the Xml Value but not both."
                    };
                }
                if (ParseTagInValue == true) {
                    return new WorkflowResponse() {
                        Succeeded = false,
                        UserFriendlyErrorMessage = $"You cannot use ParseTagInValue with OnGet. Please change value of OnGet to Value"
                    };
                }
            }

            // A failed state resolution is returned as is; on success, the deprecated-markup check
            // supplies the final response.
            var _deprecatedResponse = WorkflowStates.ResolveResponse(this, context);
            if (_deprecatedResponse.Succeeded == false) {
                return _deprecatedResponse;
            }

            return XmlAttributeFilters.CheckDeprecatedMarkup(depreacatedFields, depreacatedAttributes);
        }
        #endregion Interface Method
    }
}
