/*
 * Groups entity actions, the entities they apply to and compiled requests into one unit tied to an
 * engine and to a frame position. ApplyActions first realises the frame's own action, then each
 * entity action with a different defined action; every realisation calls ActionRealiserRegistry3
 * once for the operation and once per non-null entity. Entities are cleared at the end. Only
 * compiled requests, the guid, engine guid, insertion time and Prepared flag are serialized;
 * entities, entity actions, Index and SortOrder are not.
 */
using TorreRix.Engine.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.RequestAndOperation
{
   public sealed partial class Operation
   {
      /// <summary>
      /// Starts every list empty and stamps creation time in UTC.
      /// </summary>
      public Operation()
      {
         InsertionDateUtc = DateTime.UtcNow;
         EntityActions = new List< EntityAction >();
         Entities = new List< IEntities >();
         CompiledRequestList = new List< CompiledRequest >();
      }

      /// <summary>
      /// Copies the engine guid and the current frame's sort order and index; context is not
      /// null-checked, so a null context throws when it is first dereferenced.
      /// </summary>
      internal Operation( WorkflowContext context )
         : this()
      {
         EngineGuid = context.Engine.Guid;
         SortOrder = context.GetCurrentFrame().SortOrder;
         Index = context.GetCurrentFrame().Index;
      }

      /// <summary>
      /// Writes one segment per entity action, each prefixed with the entity count and with no
      /// separator between them, e.g. 2 entities and 2 actions give "2 entités, Action (...)2
      /// entités, Action (...)"; with no actions the result is empty. The pooled builder is
      /// returned in finally, even if formatting throws.
      /// </summary>
      public override string ToString()
      {
         var sb = StringBuilderPool.Shared.Get();

         try
         {
            foreach( var action in EntityActions )
            {
               sb.AppendFormat( CultureInfo.InvariantCulture, @"{0} entités, {1}", Entities.Count, action );
            }

            return sb.ToString();
         }
         finally
         {
            StringBuilderPool.Shared.Return( sb );
         }
      }

      /// <summary>
      /// Uses the first entity action's destination when there is one; only without entity actions
      /// does it ask ApiDestinations2 and take its first possible destination.
      /// </summary>
      internal RequestApiDestinationEnum ResolveRequestApiDestination( WorkflowContext context )
      {
         var firstEntityAction = EntityActions.FirstOrDefault();

         if( firstEntityAction != null )
         {
            return firstEntityAction.RequestApiDestination;
         }

         return ApiDestinations2.GetPossibleApiDestinations( context ).SafeFirstItem();
      }

      internal void ApplyActions( WorkflowContext context )
      {
         // The frame's own action runs first, sent to the resolved destination, unless it is
         // NonDefini.
         var scopeActionARealiser = context.GetCurrentFrame().ActionARealiser;

         if( scopeActionARealiser != ActionARealiserEnum.NonDefini )
         {
            InternalCallSendRequestToApiOnEntities( context
                                                  , scopeActionARealiser
                                                  , ResolveRequestApiDestination( context )
                                                  );
         }

         for( var i = 0; i < EntityActions.Count; i++ )
         {
            var action = EntityActions[ i ];

            // Skips null actions, and actions that match the frame's action (already run above) or
            // NonDefini, as tested by Extension.Any. Two entity actions with the same other value
            // are both run.
            if( action == null
                ||
                Extension.Any( action.ActionARealiser, new Enum[] { scopeActionARealiser, ActionARealiserEnum.NonDefini } ) )
            {
               continue;
            }

            InternalCallSendRequestToApiOnEntities( context
                                                  , action.ActionARealiser
                                                  , action.RequestApiDestination
                                                  );
         }

         // Clearing after all realisations means a later ApplyActions has no entities unless they
         // are added again.
         Entities.Clear();
      }

      private void InternalCallSendRequestToApiOnEntities( WorkflowContext context
                                                         , ActionARealiserEnum actionARealiser
                                                         , RequestApiDestinationEnum requestApiDestination
      )
      {
         // The operation-level call, with a null entity, comes before the emptiness check, so it
         // is made even when there are no entities.
         ActionRealiserRegistry3.Realise( this, requestApiDestination, null, actionARealiser, context );

         if( Entities.IsCollectionNullOrEmpty() )
         {
            return;
         }

         for( var i = 0; i < Entities.Count; i++ )
         {
            var entity = Entities[ i ];
            if( entity == null )
            {
               continue;
            }

            ProcessEntity( context, entity, actionARealiser, requestApiDestination );
         }
      }

      /// <summary>
      /// True when any entity action or any compiled request has the given value;
      /// CompiledRequestList is used without a null check.
      /// </summary>
      internal bool HasActionOfRealiser( ActionARealiserEnum actionARealiser )
      {
         return ( !EntityActions.IsCollectionNullOrEmpty()
             && EntityActions.Any( a => a.ActionARealiser == actionARealiser ) )
             || CompiledRequestList.Any( r => r.ActionARealiser == actionARealiser );
      }

      internal void ProcessEntity( WorkflowContext context
                                 , IEntities entity
                                 , ActionARealiserEnum actionARealiser
                                 , RequestApiDestinationEnum requestApiDestination
      )
      {
         ActionRealiserRegistry3.Realise( this, requestApiDestination, entity, actionARealiser, context );
      }

      /// <summary>
      /// Returns a new list, empty when Entities is null or empty, so changes to it do not touch
      /// Entities.
      /// </summary>
      internal List< TEntity > GetEntitiesOfType< TEntity >()
         where TEntity : class, IEntities
      {
         var result = new List< TEntity >();

         if( Entities.IsCollectionNullOrEmpty() )
         {
            return result;
         }

         result.AddRange( Entities.OfType< TEntity >() );

         return result;
      }

      /// <summary>
      /// Created on first read and then kept; setting null makes the next read create a new value.
      /// </summary>
      public string Guid
      {
         get => guid ?? ( guid = PatternMatcher.CreateUniqueString() );
         set => guid = value;
      }

      [XmlIgnore]
      [JsonIgnore]
      internal List< IEntities > Entities { get; set; }

      [XmlIgnore]
      [JsonIgnore]
      internal List< EntityAction > EntityActions { get; set; }

      public List< CompiledRequest > CompiledRequestList { get; set; }

      public DateTime InsertionDateUtc { get; set; }

      public bool Prepared { get; set; }

      public string EngineGuid { get; set; }

      [XmlIgnore]
      [JsonIgnore]
      internal int Index { get; set; }

      [XmlIgnore]
      [JsonIgnore]
      internal int SortOrder { get; set; }

      [JsonIgnore]
      [XmlIgnore]
      private string guid { get; set; }
   }
}
