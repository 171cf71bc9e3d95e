/*
 * Partial class tagged [SessionObject] that holds three nullable Int64 values. Null marks a value
 * as unset, distinct from 0, and a set value can span the full long range.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System;
using System.Runtime.CompilerServices;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Attributes.SessionPreservation;

[SessionObject]
internal sealed partial class SessionTimestamps
{
    private Int64? _lastTransportNumberInScreen;
    private Int64? _currentTransportNumberInScreen;
    private Int64? _nextTransportNumberInScreen;
}
