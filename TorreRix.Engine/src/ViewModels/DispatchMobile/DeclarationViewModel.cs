/*
 * Turns one Declaration record into display strings for a break declaration. The internal
 * constructor copies the code, id and completion flag, resolves the start and end codes through a
 * time-management type lookup, and then fills either a translated "not started" text or the
 * local-time dates, a label and the joined value strings. The Declaration is kept so that
 * DeclaredValues can convert its social value list on first read and cache the result. The
 * parameterless constructor leaves every field at its default. ConvertToViewModel builds through
 * the internal constructor with the header turned off.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using Core;
    using Core.Interfaces;
    using ExtensionMethods;
    using Newtonsoft.Json;
    using Core.ExtensionMethods;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml.Serialization;
    using Tools;
    using API.DispatchMobile;

    public class DeclarationViewModel : ViewModelBase, IViewModelConverter<DeclarationViewModel>
    {
        private bool eventIsCompleted;
        private int id;
        private string code, codeStart, codeEnd;
        private bool hasValues;
        private bool hasDeclaration;
        /// <summary>
        /// These strings stay null unless a constructor step assigns them, so consumers must accept
        /// null for any of them.
        /// </summary>
        private string header, declarationDate, fullDeclarationDate, label, valueNames, values;
        private List<WorkingTimeValueDeclarationViewModel> declaredValues;

        public DeclarationViewModel()
        {
        }

        /// <summary>
        /// Passing a null d is allowed. HasDeclaration then becomes false, DeclarationDate gets the
        /// "not started" text, and every other field keeps its default.
        /// </summary>
        internal DeclarationViewModel(Declaration d, bool header, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            Declaration = d;
            this.HasDeclaration = this.Declaration != null;

            if (Declaration != null)
            {
                this.code = d.CodeTdsType;
                // A declaration without an id yields 0 here, so Id alone cannot tell a missing id
                // from a real 0.
                this.id = d.DeclarationId.GetValueOrDefault();
                this.eventIsCompleted = d.EventIsCompleted;
                // The codes are resolved before the dates and label, and they depend only on d and
                // the lookup.
                this.SetStartAndEndCodes(d, workflowContext);
            }

            // Header is filled only when the caller asks for it, a declaration exists and
            // EventUtcDate has a value. Otherwise it stays null.
            if (header == true && Declaration != null)
            {
                if (Declaration.EventUtcDate != null)
                {
                    // The UTC event time is moved to local time through the workflow context and
                    // always formatted with the French culture, whatever the user's language.
                    this.Header = (Declaration.EventUtcDate.Value.UtcToLocal(workflowContext)).ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
                }
            }

            if (!this.HasDeclaration)
            {
                // Label, DeclarationDate's full form and the value strings stay null on this
                // branch.
                this.DeclarationDate = EmbeddedLocalization.GetTranslation(Resources.DeclarationBreakNotStarted, workflowContext);
            }
            else
            {
                this.SetStartAndEnd(workflowContext);
                this.SetLabel(workflowContext);
                // SetDeclaredValues runs only for a non-empty list. HasValues still ends up true
                // only if at least one entry passes its filter.
                if (this.Declaration != null && !this.Declaration.SocialValueDeclarationList.IsCollectionNullOrEmpty())
                    this.SetDeclaredValues();
            }
        }

        /***********************************************************
         * Methods                                                 *
         ***********************************************************/

        private FlowDictionary<string, string> GetDeclarationValues()
        {
            // Keys each Code to its Value. Entries that are null, have a blank Value, or carry the
            // DeclarationBreak code are skipped. A null or empty list gives an empty dictionary.
            // Declaration must be non-null, because its list is read before any check.
            SocialValueDeclaration v = null;
            var dictionary = new FlowDictionary<string, string>();

            if (Declaration.SocialValueDeclarationList.IsCollectionNullOrEmpty())
            {
                return dictionary;
            }

            foreach (var value in Declaration.SocialValueDeclarationList)
            {
                v = value;
                if (v != null)
                {
                    if (!v.Value.IsNullOrWhiteSpace() && v.Code != Resources.DeclarationBreak)
                    {
                        dictionary[v.Code] = v.Value;
                    }
                }

            }

            return dictionary;
        }

        /// <summary>
        /// If the lookup succeeds with data, both codes come from the type and the method returns.
        /// Otherwise only one code is set from CodeTdsType and the other stays null. For example, a
        /// failed lookup on a completed event of type "X" gives CodeEnd "X" and CodeStart null.
        /// </summary>
        private void SetStartAndEndCodes(Declaration d, WorkflowContext workflowContext)
        {
            var typeResponse = TimeManagementTypeLookup.GetTimeManagementType(d.CodeTdsType, workflowContext);
            if (typeResponse.Succeeded)
            {
                if (typeResponse.Data != null)
                {
                    this.CodeStart = typeResponse.Data.CodeStart;
                    this.CodeEnd = typeResponse.Data.CodeEnd;
                    return;
                }
            }

            // The completion flag decides the side: a finished event counts as an end code, an
            // open one as a start code.
            if (d.EventIsCompleted)
            {
                this.CodeEnd = d.CodeTdsType;
            }
            else
            {
                this.CodeStart = d.CodeTdsType;
            }
        }

        /// <summary>
        /// DeclarationDate gets the short local time and FullDeclarationDate the full local date
        /// and time. With no EventUtcDate, both stay null.
        /// </summary>
        private void SetStartAndEnd(WorkflowContext workflowContext)
        {
            var startDate = Declaration.EventUtcDate;
            if (startDate != null)
            {
                var date = startDate.Value.UtcToLocal(workflowContext);
                this.DeclarationDate = date.ToString(DateTimeTools.ShortTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
                date = startDate.Value.UtcToLocal(workflowContext);
                this.FullDeclarationDate = date.ToString(DateTimeTools.FullDateAndTimeFormat, EmbeddedLocalization.FrenchCultureInfo);
            }
        }

        /// <summary>
        /// The translated BreakEnded or BreakStarted text is used as the composite format, and
        /// DeclarationLabel fills its placeholders. The translation's braces must therefore form a
        /// valid format, or string.Format throws.
        /// </summary>
        private void SetLabel(WorkflowContext workflowContext)
        {
            this.Label = string.Format(CultureInfo.InvariantCulture, Declaration.EventIsCompleted ? EmbeddedLocalization.GetTranslation(Resources.BreakEnded, workflowContext) : EmbeddedLocalization.GetTranslation(Resources.BreakStarted, workflowContext), Declaration.DeclarationLabel);
        }

        /// <summary>
        /// Builds two parallel strings from pooled builders: lb holds values and lb2 holds codes,
        /// both joined by ImageSeparatorAndSpace. The filter matches GetDeclarationValues. For
        /// example, entries (A,"1"), (DeclarationBreak,"2") and (C,"3") give ValueNames "A" +
        /// separator + "C" and Values "1" + separator + "3".
        /// </summary>
        private void SetDeclaredValues()
        {
            var lb = StringBuilderPool.Shared.Get();
            var lb2 = StringBuilderPool.Shared.Get();
            try
            {
                for (var i = 0; i < Declaration.SocialValueDeclarationList.Count; i++)
                {
                    var v = Declaration.SocialValueDeclarationList[i];
                    if (v != null)
                    {
                        if (!v.Value.IsNullOrWhiteSpace() && v.Code != Resources.DeclarationBreak)
                        {
                            // A separator is added only after the first kept entry, so neither
                            // string starts with one.
                            if (lb2.Length > 0)
                            {
                                lb2.Append(Resources.ImageSeparatorAndSpace);
                            }
                            if (lb.Length > 0)
                            {
                                lb.Append(Resources.ImageSeparatorAndSpace);
                            }
                            lb.Append(v.Value);
                            lb2.Append(v.Code);
                            this.HasValues = true;
                        }
                    }
                }
                // When nothing passes the filter, ValueNames and Values keep their previous
                // values, which are null on a new instance.
                if (lb2.Length > 0)
                    this.ValueNames = lb2.ToString();
                if (lb.Length > 0)
                    this.Values = lb.ToString();
            }
            finally
            {
                StringBuilderPool.Shared.Return(lb2);
                StringBuilderPool.Shared.Return(lb);
            }
        }

        /// <summary>
        /// The `as` cast turns a null or non-Declaration argument into null instead of throwing,
        /// which produces an empty model with HasDeclaration false. The current instance's state is
        /// not used.
        /// </summary>
        public DeclarationViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new DeclarationViewModel(toConvert as Declaration, false, workflowContext);
        }

        /// <summary>
        /// A declaration with no id never matches, even when Id is 0.
        /// </summary>
        private bool Selector(Declaration item)
        {
            return item.DeclarationId.HasValue && item.DeclarationId.GetValueOrDefault() == Id;
        }

        /***********************************************************
         * Properties                                              *
         ***********************************************************/

        public bool EventIsCompleted
        {
            get
            {
                return this.eventIsCompleted;
            }
            set
            {
                this.eventIsCompleted = value;
            }
        }

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets code
        /// </summary>
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }

        /// <summary>
        /// Gets or sets code start
        /// </summary>
        public string CodeStart
        {
            get
            {
                return this.codeStart;
            }
            set
            {
                this.codeStart = value;
            }
        }

        /// <summary>
        /// Gets or sets code end
        /// </summary>
        public string CodeEnd
        {
            get
            {
                return this.codeEnd;
            }
            set
            {
                this.codeEnd = value;
            }
        }

        public bool HasValues
        {
            get
            {
                return this.hasValues;
            }
            set
            {
                this.hasValues = value;
            }
        }

        public bool HasDeclaration
        {
            get
            {
                return this.hasDeclaration;
            }
            set
            {
                this.hasDeclaration = value;
            }
        }

        public string Header
        {
            get
            {
                return this.header;
            }
            set
            {
                this.header = value;
            }
        }

        public string DeclarationDate
        {
            get
            {
                return this.declarationDate;
            }
            set
            {
                this.declarationDate = value;
            }
        }

        public string FullDeclarationDate
        {
            get
            {
                return this.fullDeclarationDate;
            }
            set
            {
                this.fullDeclarationDate = value;
            }
        }

        public string Label
        {
            get
            {
                return this.label;
            }
            set
            {
                this.label = value;
            }
        }

        public string ValueNames
        {
            get
            {
                return this.valueNames;
            }
            set
            {
                this.valueNames = value;
            }
        }

        public string Values
        {
            get
            {
                return this.values;
            }
            set
            {
                this.values = value;
            }
        }

        /// <summary>
        /// Both serializers skip this property, so serializing the model does not trigger the
        /// conversion below.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public List<WorkingTimeValueDeclarationViewModel> DeclaredValues
        {
            get
            {
                // The converted list is built once and reused on later reads. Later changes to the
                // underlying list are not reflected.
                if (declaredValues != null)
                    return this.declaredValues;

                // The null result is not cached, so each read repeats this check.
                if (Declaration == null || Declaration.SocialValueDeclarationList.IsCollectionNullOrEmpty())
                    return null;

                declaredValues = Declaration.SocialValueDeclarationList
                                            .ConvertAll(v => {
                                                var model = new WorkingTimeValueDeclarationViewModel(v);
                                                // Each item gets its flags from this model through a
                                                // fresh workflow context created per item.
                                                SetViewModelFlags(CreateWorkflowContext(), model, this);
                                                return model;
                                            });
                return declaredValues;
            }
        }

        /// <summary>
        /// Set only by the internal constructor. It is null on instances made with the
        /// parameterless constructor, which makes DeclaredValues return null.
        /// </summary>
        internal Declaration Declaration { get; private set; }
    }
}
