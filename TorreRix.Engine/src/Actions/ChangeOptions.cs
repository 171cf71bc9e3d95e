using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Exceptions;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
  /// <summary>
  /// Switches device options from tag-resolved boolean values and reports whether any of them
  /// changed.
  /// </summary>
  [System.Xml.Serialization.XmlRoot(Namespace = "", IsNullable = false)]
  public sealed class ChangeOptions : UpdateWorkflowProcessActionBase
  {
    #region Protected properties

    /// <summary>
    /// Each option is written only when its resolved value differs from the current one, so Data is
    /// true only if something really changed.
    /// </summary>
    protected override IWorkflowResponse<bool> UpdateWorkflow(WorkflowContext workflowContext, Workflow workflow)
    {
      // Indique si le workflow a été modifié.
      bool modify = false;

      // Désactivation du bip sonore au click.
      FlowBoolean data = (FlowBoolean)WorkflowEngine.ReplaceTagsInternal(workflowContext, DisableClickSound,DataSource);
      // A null result leaves the option as it is; a resolved value that is not a FlowBoolean makes
      // the cast throw InvalidCastException.
      if (data != null)
      {
        if (workflow.Options.DesactiverBipSonoreAuClick != data.Value)
        {
          workflow.Options.DesactiverBipSonoreAuClick = data.Value;
          modify = true;
        }
      }

      // Flash forcé lors du scan via la caméra.
      data = (FlowBoolean)WorkflowEngine.ReplaceTagsInternal(workflowContext, ForceFlashlightDuringScanUsingCamera, DataSource);
      if (data != null)
      {
        if (workflow.Options.BarcodeReader.ForcerFlashSiScanViaPhoto != data.Value)
        {
          workflow.Options.BarcodeReader.ForcerFlashSiScanViaPhoto = data.Value;
          modify = true;
        }
      }

      // Activation mode debug.
      data = (FlowBoolean)WorkflowEngine.ReplaceTagsInternal(workflowContext, Debug, DataSource);
      // Same rule as above: a null value is skipped and an equal value is not counted as a change.
      if (data != null && workflow.Options.Diagnostic.Debug != data.Value)
      {
        workflow.Options.Diagnostic.Debug = data.Value;
        modify = true;
      }

      // Activation des logs GPS avancés.
      data = (FlowBoolean)WorkflowEngine.ReplaceTagsInternal(workflowContext, AdvancedGeolocationLogs, DataSource);
      if (data != null && workflow.Options.DispatchGeoloc.GPSLog != data.Value)
      {
        workflow.Options.DispatchGeoloc.GPSLog = data.Value;
        modify = true;
      }

      // Activation gps.
      data = (FlowBoolean)WorkflowEngine.ReplaceTagsInternal(workflowContext, EnableGps, DataSource);
      if (data != null && workflow.Options.DispatchGeoloc.ActiverGPS != data.Value)
      {
        workflow.Options.DispatchGeoloc.ActiverGPS = data.Value;
        modify = true;
      }

      // Success is always true here; Data tells the caller whether the workflow was modified.
      return new WorkflowResponse<bool> { Succeeded = true, Data = modify };
    }

    #endregion

    #region Public properties

    /// <summary>
    /// Active le GPS si true.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute]
    public string EnableGps { get; set; }

    /// <summary>
    /// Active les logs avancees de geloc en mode debug.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute]
    public string AdvancedGeolocationLogs { get; set; }

    /// <summary>
    /// Active le mode debug si true.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute]
    public string Debug { get; set; }

    /// <summary>
    /// Force le flash pour le scan via camera.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute]
    public string ForceFlashlightDuringScanUsingCamera { get; set; }

    /// <summary>
    /// Désactive le bip lors du click.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute]
    public string DisableClickSound { get; set; }

    #endregion
  }
}
