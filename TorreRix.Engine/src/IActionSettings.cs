/*
 * Configuration contract for an executable action. It extends IExecutableAction, so any
 * implementer must satisfy that interface as well as these read-write settings.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine;
using TorreRix.Engine.Core.Attributes;

internal interface IActionSettings : IExecutableAction
{
    ActionARealiserEnum Action { get; set; }

    SensActionARealiserEnum ApplyOn { get; set; }

    bool DisableInheritance { get; set; }

    bool CreateEntityInDestinationSoftwareIfNotFound { get; set; }

    bool DelegateActionToAssignedUser { get; set; }

    bool CreateCheckpoint { get; set; }

    int SortIndex { get; set; }

    bool UseTransactionCloseDateAsActionDate { get; set; }

    bool UseLocalCredentials { get; set; }

    bool SendOperationsImmediately { get; set; }

    /// <summary>
    /// OnBeforeRequestSending and OnRequestSent are typed as string, not as delegates or events, so
    /// implementers hold them only as text.
    /// </summary>
    string OnBeforeRequestSending { get; set; }

    string OnRequestSent { get; set; }

    bool KeepParentLastEntities { get; set; }
}
