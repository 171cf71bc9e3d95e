/*
 * Executable action that exposes, read-only, a ConditionEnum and a FlowBoolean LastResult.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core;

internal interface IConditionEvaluator : IExecutableAction
{
    FlowBoolean LastResult { get; }

    ConditionEnum Condition { get; }
}
