using System;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine;
using TorreRix.Engine.Core;

namespace TorreRix.AndroidMobile.Controls
{
  /// <summary>
  /// L'Interface native implement onMapReady que <see cref="OnMapReadyCallbackClass"/> va 
  /// implementer pour avoir acces au Google Map Events
  /// </summary>
  /// <remarks>
  ///  <see href="https://developers.google.com/android/reference/com/google/android/gms/maps/OnMapReadyCallback"/>
  ///  <see href="https://github.com/xamarin/GooglePlayServicesComponents/issues/177"/>
  /// </remarks>
  internal class OnMapReadyCallbackClass : Java.Lang.Object, IOnMapReadyCallback, GoogleMap.IOnInfoWindowClickListener, IDisposable
  {
    /// <summary>
    /// Contient les métodes necessaire pour acceder aux Map events.
    /// Il contient aussi des propriétés pour en plus pour géré notre carte
    /// personnalisé dans notre <see cref="TorreRix.Engine.WorkflowEngine"/>
    /// </summary>
    private readonly IGoogleMapControl map;

    private readonly TorreRix.AndroidMobile.Controls.Map mapControl;

    public OnMapReadyCallbackClass()
    {
    }

    /// <summary>
    /// Needed by Xamarin to wrap an existing Java instance.
    /// </summary>
    public OnMapReadyCallbackClass(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public OnMapReadyCallbackClass(IGoogleMapControl mapControl)
    {
      map = mapControl ?? throw new ArgumentNullException(nameof(mapControl));
    }

    public OnMapReadyCallbackClass(AndroidMobile.Controls.Map mapControl)
    {
      this.mapControl = mapControl ?? throw new ArgumentNullException(nameof(mapControl));
    }

    /// <summary>
    /// Il s'agit d'un callback  qui sera appelé lors qu'on travail avec un Google Map disponible.
    /// </summary>
    /// <param name="googleMap"></param>
    public void OnMapReady(GoogleMap googleMap)
    {
      try
      {
        if (googleMap == null)
          return;

        // The Map given to the constructor is used first, then the IGoogleMapControl; a callback
        // built with the parameterless or JNI constructor has neither and ignores the ready map.
        IGoogleMapControl mapControl = this.mapControl ?? map;

        if (mapControl == null)
          return;

        mapControl.InitGoogleMap(googleMap);

      }
      catch (Exception ex)
      {
        // Errors are logged rather than thrown back into the Maps callback.
        WorkflowEngine.PlatformSpecific.LogError(null, nameof(OnMapReadyCallbackClass) + "::" + nameof(OnMapReady), ex);
      }
    }

    /// <summary>
    /// Lancer des action ou méthodes supplementaires.
    /// </summary>
    /// <param name="marker"></param>
    public void OnInfoWindowClick(Marker marker)
    {
      // Only a callback built from a Map can act on info-window clicks; it needs a configured
      // action and a point list.
      if (string.IsNullOrWhiteSpace(mapControl?.ActionClicPointDePassage) || mapControl.Points == null)
        return;

      // Each marker's Tag must hold a boxed int id; any other tag makes this cast throw.
      int transportId = (int)marker.Tag;

      // The crossing-point action runs off the UI thread with a fresh workflow context.
      MiscTools.RunTask(() =>
      {
        MapAbstract.DoCrossingPointClick(transportId, mapControl.ActionClicPointDePassage,
          mapControl.engine.CreateWorkflowContext());
      }, "MapMarkerInfoClickAction");
    }

    void IDisposable.Dispose()
    {
    }
  }
}
