/*
 * Describes one action to send to an API: form, process and action names, what to perform and in
 * which direction, behaviour flags, hooks, and the request object itself. The request and the
 * before-sending command live in members hidden from serializers and reach XML only through
 * SerializationWrapper properties, whose setters rebuild the objects on load. CreateFromContext
 * builds an instance from the current workflow frame and screen, but only when the context holds a
 * compiled request; otherwise it returns null.
 */
using TorreRix.Engine.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace TorreRix.Engine.RequestAndOperation
{
   public sealed class EntityAction
      : IDispatchRequest
   {
      /// <summary>
      /// Defaults the destination to DispatchMobile; CreateFromContext overwrites it with the
      /// destination from the request state.
      /// </summary>
      public EntityAction()
      {
         InsertionDateUtc = DateTime.UtcNow;
         RequestApiDestination = RequestApiDestinationEnum.DispatchMobile;
      }

      /// <summary>
      /// Formats with the invariant culture, so the text is the same on every machine, e.g. "Action
      /// (Realiser: X - Sens: Y)".
      /// </summary>
      public override string ToString()
      {
         return string.Format( CultureInfo.InvariantCulture, "Action (Realiser: {0} - Sens: {1})", ActionARealiser, SensActionARealiser );
      }

      public bool Drop { get; set; }

      public string Formulaire { get; set; }

      public string Action { get; set; }

      public string Process { get; set; }

      public ActionARealiserEnum ActionARealiser { get; set; }

      public SensActionARealiserEnum SensActionARealiser { get; set; }

      public DateTime InsertionDateUtc { get; set; }

      public bool CreateEntityInDispatchIfNotFound { get; set; }

      public bool DelegateActionToAssignedPerson { get; set; }

      public bool UseActionClosingDate { get; set; }

      public RequestApiDestinationEnum RequestApiDestination { get; set; }

      public string ActionBeforeSendingRequest { get; set; }

      public string ActionAfterSendingRequest { get; set; }

      [EditorBrowsable( EditorBrowsableState.Never )]
      public SerializationWrapper RequestWrapper
      {
         get
         {
            return SerializationWrapper.Create( Request, false );
         }

         set
         {
            if( value != null )
            {
               Request = value.GetObject();
            }
         }
      }

      /// <summary>
      /// Throws when no request is set, unlike TryGetAndCastRequest, which returns null instead.
      /// </summary>
      public object GetRequest()
      {
         if( Request == null )
         {
            throw new InvalidOperationException( "'RequestWrapper' objet n'étant pas défini" );
         }

         return Request;
      }

      /// <summary>
      /// Returns null both when no request is set and when the request is not a T, so callers
      /// cannot tell these cases apart.
      /// </summary>
      public T TryGetAndCastRequest< T >() where T : class
      {
         return Request as T;
      }

      /// <summary>
      /// Separates the two failures: InvalidOperationException when no request is set,
      /// InvalidCastException naming the request's runtime type and T when the type does not match.
      /// </summary>
      public T GetAndCastRequest< T >() where T : class
      {
         if( Request == null )
         {
            throw new InvalidOperationException( "'RequestWrapper' objet n'étant pas défini" );
         }

         if( !( Request is T ) )
         {
            throw new InvalidCastException( string.Format( CultureInfo.InvariantCulture
                                                         , "Impossible de convertir {0} en {1}"
                                                         , ReflectionExtensions.GetRuntimeType< object >( Request ).FullName
                                                         , typeof( T ).FullName )
                                          );
         }

         return ( T ) Request;
      }

      /// <summary>
      /// Hidden from serializers; RequestWrapper carries it across serialization.
      /// </summary>
      [XmlIgnore]
      [JsonIgnore]
      internal object Request { get; set; }

      /// <summary>
      /// Same pattern as RequestWrapper for the before-sending command: null is ignored, and
      /// otherwise the wrapped object is unwrapped as IBeforeSendingRequestCommand.
      /// </summary>
      [EditorBrowsable( EditorBrowsableState.Never )]
      public SerializationWrapper BeforeSendingRequestCommandWrapper
      {
         get
         {
            return SerializationWrapper.Create( beforeSendingRequestCommand, false );
         }

         set
         {
            if( value == null )
            {
               return;
            }

            beforeSendingRequestCommand = value.GetObject< IBeforeSendingRequestCommand >();
         }
      }

      [XmlIgnore]
      [JsonIgnore]
      private IBeforeSendingRequestCommand beforeSendingRequestCommand { get; set; }

      public void SetBeforeSendingRequestCommand( IBeforeSendingRequestCommand command )
      {
         beforeSendingRequestCommand = command;
      }

      public IBeforeSendingRequestCommand GetBeforeSendingRequestCommand()
      {
         return beforeSendingRequestCommand;
      }

      /// <summary>
      /// Returns null rather than throwing when there is no current request state or it has no
      /// compiled request. Otherwise the request and destination come from that state, the action,
      /// direction, flags and hook names from the current frame, and the form, process and action
      /// names from the screen.
      /// </summary>
      internal static EntityAction CreateFromContext( WorkflowContext context )
      {
         if( context == null )
         {
            throw new ArgumentNullException( nameof( context ) );
         }

         var dispatchCallState = ActionRealiserRegistry3.TryGetCurrentRequestState( context );

         if( dispatchCallState == null || dispatchCallState.GetCompiledRequest() == null )
         {
            return null;
         }

         var result = new EntityAction
         {
            Request = dispatchCallState.GetCompiledRequest(),

            RequestApiDestination = dispatchCallState.GetRequestApiDestination(),

            ActionARealiser = context.GetCurrentFrame().ActionARealiser,

            SensActionARealiser = context.GetCurrentFrame().SensAction,

            Formulaire = context.Screen.FormName,

            Process = context.Screen.ProcessName,

            Action = context.Screen.ActionName,

            CreateEntityInDispatchIfNotFound = ( bool ) context.GetCurrentFrame().CreateEntityInDispatchIfNotFound,

            DelegateActionToAssignedPerson = ( bool ) context.GetCurrentFrame().DelegateActionToAssignedPerson,

            UseActionClosingDate = ( bool ) context.GetCurrentFrame().UseActionClosingDate,

            ActionBeforeSendingRequest = context.GetCurrentFrame().ActionBeforeSendingRequest,

            ActionAfterSendingRequest = context.GetCurrentFrame().ActionAfterSendingRequest
         };

         // Runs after every field has been copied, so the registry receives the fully populated
         // action.
         ActionRealiserRegistry3.TrySetDefaultValuesInEntityAction( result, context );

         return result;
      }
   }
}
