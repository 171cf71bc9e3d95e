/*
 * Lets Json.NET store and restore objects whose type carries SessionObjectAttribute as session
 * snapshots. On write, an object is captured into a RequestTypeHolder using the configured key
 * length and settings, and that holder is serialized. On read, a holder is deserialized and its
 * snapshot is applied to a target object. The same converter also creates workflow contexts,
 * either for the engine it was built with or for the running manager's current engine.
 */
using System;
using System.Diagnostics;
using TorreRix.Engine;
using TorreRix.Engine.Core.Attributes.SessionPreservation;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.SessionPreservation;
using Newtonsoft.Json;

sealed class SessionObjectConverter : JsonConverter, IWorkflowContextFactory
{
    readonly JsonSerializerSettings serializationSetting;
    readonly int? unitaryKeyLength;
    readonly WorkflowEngine engine;

    internal SessionObjectConverter(int? unitaryKeyLength, JsonSerializerSettings settings, WorkflowEngine engine)
    {
        this.unitaryKeyLength = unitaryKeyLength;
        this.serializationSetting = settings;
        this.engine = engine;
    }

    public override bool CanConvert(Type obj)
    {
        return obj.HasAttribute<SessionObjectAttribute>();
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        RequestTypeHolder session = serializer.Deserialize(reader, typeof(RequestTypeHolder)) as RequestTypeHolder;
        // A null or non-holder result leaves existingValue unchanged.
        if (session == null)
            return existingValue;

        // The target is the value Json.NET passed in, if any. Failing that, it is the object the
        // engine's preservation manager holds for the id, and as a last resort a new instance made
        // from the id.
        var newObject = existingValue ?? engine.SessionPreservationManager
                                                .TryGetObject(session.uniqueId)
                                                ?? session.uniqueId.FastCreateInstance();

        SessionPreservationManager.ApplySnapshot(newObject, session, null, serializationSetting);
        return newObject;
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        if (value == null)
        {
            writer.WriteNull();
            return;
        }
        RequestTypeHolder root = SessionPreservationManager.CaptureSnapshot(value, value.GetTypeHandle(), unitaryKeyLength, serializationSetting);
        serializer.Serialize(writer, root);
    }

    [DebuggerHidden]
    public WorkflowContext CreateWorkflowContext()
    {
        // The constructor's engine takes precedence. Without it, the running manager's engine is
        // used; with neither, the method throws.
        if (engine != null)
            return Extension.CreateWorkflowContext(engine, false, engine.ScreenController.Current);

        if (WorkflowManager.IsRunning)
            return Extension.CreateWorkflowContext(WorkflowManager.CurrentEngine, false, WorkflowManager.CurrentEngine.ScreenController.Current);

        throw new InvalidOperationException($"SessionPreservation does not have any {nameof(WorkflowManager)} {nameof(WorkflowEngine)} to create a valid {nameof(WorkflowContext)}");
    }
}
