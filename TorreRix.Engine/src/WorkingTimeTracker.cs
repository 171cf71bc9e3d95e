/*
 * Sealed, non-partial class of private fields only: an isAlreadyInitialized flag that starts
 * false, an activity code, three TimeManagementType-based fields and a Declaration. All of them
 * hold their defaults until assigned.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.Core;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.Attributes.SessionPreservation;

internal sealed class WorkingTimeTracker
{
    private bool isAlreadyInitialized;
    private string activityCode;
    private TimeManagementType activityType;
    private TimeManagementType intervaleType;
    private List<TimeManagementType> pauseTypes;
    private Declaration declaration;
}
