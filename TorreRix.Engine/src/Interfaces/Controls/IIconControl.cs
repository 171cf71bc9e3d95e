 
/*
 * Describes an icon by an embedded resource, a data source path or an IconPath, plus auto sizing,
 * horizontal alignment and an int color.
 */
namespace TorreRix.Engine.Interfaces.Controls 
{ 
    public interface IIconControl 
    { 
        EmbeddedMediasEnum IconResource { get; set; } 
        string IconDataSourcePath { get; set; } 
        string IconPath { get; set; }
        bool AutoSizeIcon { get; set; }
        AlignementHorizontalEnum HorizontalIconAlignment { get; set; } 
        int ComputedIconColor { get; } 
        bool IsIconStatic { get; } 
        /// <summary>
        /// Takes a WorkflowContext, so the id it returns can depend on the current workflow.
        /// </summary>
        string GetComputedStaticIconId(WorkflowContext workflowContext); 
    } 


} 
