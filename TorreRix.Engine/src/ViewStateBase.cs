using System.Collections.Generic;
using System.Text;

/// <summary>
/// One level of a workflow's run state (the context's variable bag). A state hangs below its
/// parent, which then holds it as its child state: an action that is left and run again (after a
/// dialog, a modal form, a wait) finds its own state there and resumes instead of starting over.
/// </summary>
public abstract class ViewStateBase
{
    private readonly ViewStateBase parent;
    private ViewStateBase child;
    private object dataSource;

    protected ViewStateBase()
    {
    }

    protected ViewStateBase(ViewStateBase parent)
    {
        this.parent = parent;
        if (parent != null)
            parent.child = this;
    }

    internal ViewStateBase GetParent() => parent;

    /// <summary>
    /// The state left below this one by an action that has not finished, or null.
    /// </summary>
    internal ViewStateBase GetChildState() => child;

    internal ViewStateBase GetCurrentState() => child;

    internal ViewStateBase GetCurrentScope() => child;

    internal ViewStateBase GetViewState() => child;

    internal ViewStateBase GetReplayContext() => child;

    internal ViewStateBase GetAutoWaitScreen() => child;

    internal void SetState(ViewStateBase value)
    {
        child = value;
    }

    internal object GetDataSource() => dataSource;

    internal void SetDataSource(object value)
    {
        dataSource = value;
    }

    /// <summary>
    /// The states from the root down to this one, one line each (the flow trace of an error).
    /// </summary>
    internal string ToStrings(bool removeDataPrefix)
    {
        var levels = new List<string>();
        for (var state = this; state != null; state = state.parent)
        {
            var text = state.dataSource == null ? state.GetType().Name : state.GetType().Name + " " + state.dataSource;
            if (removeDataPrefix && state.dataSource != null)
                text = state.dataSource.ToString();
            levels.Insert(0, text);
        }

        var builder = new StringBuilder();
        foreach (var level in levels)
            builder.AppendLine(level);
        return builder.ToString();
    }
}
