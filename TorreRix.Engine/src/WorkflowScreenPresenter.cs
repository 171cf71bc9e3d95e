using System.Collections.Generic;
using System.Globalization;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.WorkflowDefinition;

/// <summary>
/// Compiles a workflow into a screen: its forms (initialized and checked), its functions
/// (checked), its background workers and view model extensions become the screen's definitions,
/// found by name when the workflow runs.
/// </summary>
internal sealed partial class WorkflowScreenPresenter
{
    /// <summary>
    /// Takes the workflow's style classes and initializes its forms for the screen.
    /// </summary>
    internal void Initialize(WorkflowContext workflowContext)
    {
        styleClasses.Clear();
        if (workflow.StyleClass != null)
            styleClasses.AddRange(workflow.StyleClass);

        if (workflow.Form != null)
        {
            foreach (var form in workflow.Form)
                form.Initialize(workflowContext, false);
        }
    }

    /// <summary>
    /// Checks every form and function and registers them under their names. Two definitions with
    /// the same name, or one that fails its check, fail the compile.
    /// </summary>
    internal IWorkflowResponse Compile(WorkflowContext workflowContext)
    {
        var definitions = new FlowDictionary<string, INamed>();
        var response = Register(definitions, workflow.Form, workflowContext);
        if (!response.Succeeded)
            return response;
        response = Register(definitions, workflow.Function, workflowContext);
        if (!response.Succeeded)
            return response;

        var extensions = new FlowDictionary<string, ViewModelExtension>();
        if (workflow.ViewModelExtension != null)
        {
            foreach (var extension in workflow.ViewModelExtension)
                extensions[extension.Target + "." + extension.PropertyName] = extension;
        }

        screen.SetViewModelExtensions(extensions);
        screen.SetBackgroundWorkers(workflow.BackgroundWorker != null ? new List<BackgroundWorker>(workflow.BackgroundWorker) : new List<BackgroundWorker>());
        screen.SetDefinitions(definitions);
        return new WorkflowResponse(true);
    }

    private static IWorkflowResponse Register<T>(FlowDictionary<string, INamed> definitions, List<T> items, WorkflowContext workflowContext) where T : INamed
    {
        if (items == null)
            return new WorkflowResponse(true);

        foreach (var item in items)
        {
            if (string.IsNullOrWhiteSpace(item.Name))
                return new WorkflowResponse(false) { UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "A {0} of the workflow has no name.", typeof(T).Name) };
            if (definitions.ContainsKey(item.Name))
                return new WorkflowResponse(false) { UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "The name \"{0}\" is defined twice in the workflow.", item.Name) };

            var check = item is TorreRix.Engine.Forms.FormBaseAbstract form ? form.Check(workflowContext) : WorkflowStates.ResolveResponse((object)item, workflowContext);
            if (!check.Succeeded)
                return check;
            definitions[item.Name] = item;
        }

        return new WorkflowResponse(true);
    }
}
