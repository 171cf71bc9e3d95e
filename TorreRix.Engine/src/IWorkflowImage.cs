using TorreRix.Engine.API.DispatchQuai;
using TorreRix.Engine.Controllers;

namespace TorreRix.Engine
{
    /// <summary>
    /// Image source contract: a resource, a data source path or a file path, plus a color filter.
    /// Computed values take a WorkflowContext.
    /// </summary>
    public interface IWorkflowImage
    {
        string ImageResource { get; }

        string DataSourcePath { get; }

        string ImagePath { get; }

        string ColorFilter { get; }

        /// <summary>
        /// ColorFilter is a string, while the computed filter is a nullable int, so it can be
        /// absent.
        /// </summary>
        int? GetComputedColorFilter(WorkflowContext workflowContext);

        bool IsImageStatic { get; }

        string GetComputedStaticImageId(WorkflowContext workflowContext);

        string GetPngFileName(WorkflowContext workflowContext);

        byte[] GetByteArray(WorkflowContext workflowContext);

        EmbeddedMediasEnum GetImageType(WorkflowContext workflowContext);
    }
}
