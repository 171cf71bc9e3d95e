using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorreRix.Engine;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using TorreRix.Engine.ViewModels;

/// <summary>
/// The entry point Foreach (and the controls iterating through it) calls, and the places this
/// version keeps each source's data: the driver's MobileCache, the current frame's entities, the
/// orderer session of the destination, the GPS controller.
/// </summary>
static partial class IteratorSourceRegistry
{
    /// <summary>
    /// The file sources read the file named by dataSourcePath (CSV with or without a header row:
    /// one TableLineViewModel a line; UTF-8: one string a line). Any other source runs its factory,
    /// with useContext as auto and the iterated item as selector; a source with no factory fails.
    /// </summary>
    internal static WorkflowResponse<List<object>> GetCollection(WorkflowContext context, IterateurSourceEnum source, object item, string dataSourcePath, bool useContext, RequestApiDestinationEnum destination)
    {
        if (source == IterateurSourceEnum.FichierCsvAvecEntete || source == IterateurSourceEnum.FichierCsvSansEntete || source == IterateurSourceEnum.FichierUtf8)
        {
            var bytes = WorkflowEngine.PlatformSpecific.GetFileContents(dataSourcePath, context);
            var text = bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
            if (source == IterateurSourceEnum.FichierUtf8)
                return Items(text.Split('\n').Select(line => line.TrimEnd('\r')));
            return Items(new TableViewModel(text, source == IterateurSourceEnum.FichierCsvAvecEntete, ';').Lignes);
        }

        SourceResponseFactory factory;
        if (!workflowGetter.TryGetValue(source, out factory))
            return new WorkflowResponse<List<object>> { Succeeded = false, UserFriendlyErrorMessage = "No data for the iterator source " + source };
        return factory(useContext, context, item, destination);
    }

    /// <summary>
    /// A sequence gives its items, a single value a one-item list, null an empty list.
    /// </summary>
    private static WorkflowResponse<List<object>> Items(object value)
    {
        var list = new List<object>();
        if (value is IEnumerable items && !(value is string))
            list.AddRange(items.Cast<object>());
        else if (value != null)
            list.Add(value);
        return new WorkflowResponse<List<object>> { Succeeded = true, Data = list };
    }

    private static MobileCache Cache(WorkflowContext wfc) => MobileDispatchHelpers.GetDriverContext(wfc)?.Cache;

    private static DispatchMobileEntities Entities(WorkflowContext wfc) => wfc.LastActEntity as DispatchMobileEntities;

    private static OrdererContext Orderer(WorkflowContext wfc, RequestApiDestinationEnum destination)
        => wfc.Engine.GetLocalizationService().GetCurrentApiServer(destination) as OrdererContext;

    /// <summary>
    /// The transport of the current entity (its first), 0 when there is none.
    /// </summary>
    private static int CurrentMissionId(WorkflowContext wfc) => Entities(wfc)?.Missions?.FirstOrDefault()?.InternalMissionID ?? 0;
}
