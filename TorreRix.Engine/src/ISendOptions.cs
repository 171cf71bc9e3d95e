/*
 * Executable action with two send flags. SendOperationsImmediately also appears on
 * IActionSettings, so a class implementing both needs only one such property.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Core.Attributes;

internal interface ISendOptions : IExecutableAction
{
    bool SendOperationsImmediately { get; set; }

    bool UpdateParentLastEntities { get; set; }
}
