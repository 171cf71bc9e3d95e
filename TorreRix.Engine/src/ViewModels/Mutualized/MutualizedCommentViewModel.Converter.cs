using TorreRix.Engine.Core.API;
using TorreRix.Engine.Enums;

namespace TorreRix.Engine.ViewModels.Mutualized
{
    public partial class MutualizedCommentViewModel
    {
        /// <summary>
        /// A lone comment converted without its list: number 1, visibility Unknown, read-only.
        /// </summary>
        internal MutualizedCommentViewModel(KeyValuePairOfstringstring comment, WorkflowContext workflowContext)
            : this(comment, workflowContext, 0, CommentStepVisibility.Unknown, false)
        {
        }
    }
}
