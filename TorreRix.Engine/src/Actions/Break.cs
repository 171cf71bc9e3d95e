using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions
{
  /// <summary>
  /// Action : pause dans le bouclage des actions d'une trame.
  /// </summary>
  [XmlRoot(Namespace = "", IsNullable = false)]
  public sealed class Break : ProcessAction, IScreenAction
  {
    #region Private logic

    /// <summary>
    /// Pauses the frame's action loop by resolving the workflow state with an empty name.
    /// </summary>
    internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
    {
      // Applied before the state is resolved, so the refresh setting is already in force for the
      // response that is built.
      workflowContext.GetRunOptions().PermitFormAutoRefresh(DisableFormAutoRefresh);
      return WorkflowStates.ResolveResponse(string.Empty, workflowContext);
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Arrête le auto refresh du formulaire même si l'utilisateur a fait une action sur celui-ci.
    /// </summary>
    [DefaultValue(false)]
    [XmlAttribute]
    public bool DisableFormAutoRefresh { get; set; }

    #endregion
  }
}
