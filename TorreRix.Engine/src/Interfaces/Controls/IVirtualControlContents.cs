namespace TorreRix.Engine.Interfaces.Controls 
{ 
    /// <summary> 
    /// This Container control can have some or all of its content virtualized. 
    /// Usefull on list that can have a huge number of items 
    /// It's a way of having a controller on a list control to handle list pagination and content loadings. 
    /// 
    /// This interface provide a callback calls mechanism for the control to add its next content on demand. 
    /// 
    /// The virtualization is used to quicken the display and avoid freezing the application display or to avoid memory leaks 
    /// crashes caused by too huge workflows. 
    /// 
    /// Use 'Virtualize' property to ask the container to activate its control virtualization (no virtualization by default). 
    /// </summary> 
    public interface IVirtualControlContents 
    { 
        /// <summary>
        /// Called each time the control needs its next batch of items; the result reports the
        /// change in workflow state.
        /// </summary>
        WorkflowStateChangeResult LoadNextControls(); 
        /// <summary>
        /// Read-only here; when false, the container loads all of its content at once.
        /// </summary>
        bool Virtualize { get; } 
    } 
}
