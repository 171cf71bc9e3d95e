using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Controls.AndroidSpecific;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Services;
using System;

namespace TorreRix.AndroidMobile.Controls
{
  /// <summary>
  ///  Cette classe donne la possibilité de faire un stopPropagation (c.-à-d de reçevoir un seul Event)
  ///  Sans cette class nous obtenons 2 événement DroidATouchListern + MAPXamarin Listern.
  ///  <remarks>Malgré cette modification. il ce peut que dans certain cas nous avons le double evenement.
  ///  Notre condition ce focalise sur le Event ACTION DOWN </remarks>
  ///  
  /// <code language="xml">
  ///  Pour ce faire remplacé le tag  LinearLayout par notre container
  ///   <custom.namespace.MapFragmentContainer
  ///    android:id="@+id/map_container"
  ///    android:layout_width="match_parent"
  ///    android:layout_height="match_parent" />
  /// </code>
  /// 
  ///  Nous observons 2 behavior différent 
  ///  1) premier clic sur une autre partie de l'interface. Le Observable CLICK est déclenché.
  ///  2) double-dique sur les coordonnées GPS de la map. Cela a pour effet de promener le curseur GPS sans 
  ///  aucune perturbation.
  /// </summary>
  /// <remarks>
  ///  Commme variante à cet corrective la class peut s'implementer sans QUAND-MEME pertuber 
  ///  l'event ACTION DOWN. Via la combinaison 
  ///  
  ///  <see cref="global::Android.Widget.LinearLayout.OnInterceptTouchEvent(MotionEvent)"/>
  /// </remarks>
  public class MapFragmentContainer : LinearLayout
  {
    /// <summary>
    /// Shared and settable across all containers; starts at 1000.
    /// </summary>
    public static int StaticIdMapContainer { get; set; } = 1000;

    public MapFragmentContainer(Context context) : base(context)
    {

    }

    /// <summary>
    /// Needed by Xamarin to wrap an existing Java instance.
    /// </summary>
    public MapFragmentContainer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {

    }

    /// <summary>
    /// Needed for inflating from XML layouts, where the attributes come from the layout tag.
    /// </summary>
    public MapFragmentContainer(Context context, IAttributeSet attributes) : base(context, attributes)
    {

    }

    public MapFragmentContainer(Context context, IAttributeSet attributes, int styleAttribute) : base(context, attributes, styleAttribute)
    {

    }

    /// <summary>
    /// Double Event ACTION_DOWN .. une tentative muette pour la root
    /// </summary>
    /// <param name="motionEvent"></param>
    /// <returns></returns>
    public override bool OnInterceptTouchEvent(MotionEvent motionEvent)
    {
      // On each new touch the parent is asked not to intercept the rest of the gesture, so drags
      // and pans stay on the map instead of scrolling the form.
      if (motionEvent.ActionMasked == MotionEventActions.Down)
      {
        // sans le return false le stopPropagation fonctionne mais pas le OnTouch
        Parent?.RequestDisallowInterceptTouchEvent(true);
      }
      // Always false: this container never takes the touch itself, so the map and its listeners
      // still get every event, including the down.
      return false;
    }
  }
}
