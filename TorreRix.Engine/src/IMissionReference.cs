/*
 * Pairs a mission from the mobile dispatch API with a reference date.
 */
using System;
using TorreRix.Engine.API.DispatchMobile;

internal interface IMissionReference
{
    DateTime RefDate { get; set; }

    Mission InnerMission { get; set; }
}
