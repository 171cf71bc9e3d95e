/*
 * Wraps one key/value comment pair as a numbered view model: the key becomes Label and the value
 * becomes Value, alongside a visibility setting and an editable flag. ConvertToViewModel adapts
 * untyped input to this type, and IsNotEmpty reports whether the comment text has content.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Core.ExtensionMethods;
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine.Core.API;

namespace TorreRix.Engine.ViewModels.Mutualized
{
    public partial class MutualizedCommentViewModel : ViewModelBase, IViewModelConverter<MutualizedCommentViewModel>
    {
        public MutualizedCommentViewModel()
        {
        }

        public MutualizedCommentViewModel(KeyValuePairOfstringstring comment, WorkflowContext workflowContext, int index, CommentStepVisibility visibility, bool editable) : base(workflowContext)
        {
            // Index is zero-based and Number is one-based, so index 0 gives Number 1.
            this.Number = index + 1;
            this.Visibility = visibility;
            // A null comment still gets Number and Visibility, but Label and Value stay null and
            // Editable stays false.
            if (comment != null)
            {
                this.Label = comment.key;
                this.Value = comment.value;
                this.Editable = editable;
            }
        }

        public MutualizedCommentViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            KeyValuePairOfstringstring objectToConvert = toConvert as KeyValuePairOfstringstring;
            // Null input, or input of any other type, yields null.
            if (objectToConvert != null)
            {
                return new MutualizedCommentViewModel(objectToConvert, workflowContext);
            }
            return null;
        }

        public int Number { get; set; }

        public string Label { get; set; }
        public string Value { get; set; }
        public CommentStepVisibility Visibility { get; set; }
        public bool Editable { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        internal FlowBoolean IsNotEmpty => (FlowBoolean)!this.Value.IsNullOrWhiteSpace();
    }
}
