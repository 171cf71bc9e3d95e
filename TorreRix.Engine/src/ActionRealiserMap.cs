/*
 * Maps action kinds to mapping delegates, and response names to response types, with both tables
 * fixed once at type initialisation. ActionMappers binds each listed ActionARealiserEnum value to
 * the Map method of the same name on the single ActionRealiserHolder instance, so any state that
 * holder keeps is shared by every mapped action. ResponseTypes pairs strings from
 * StreamStateHolder.GetString with response classes, so other code in the assembly can pick a Type
 * by name.
 */
using System;
using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchWeb.Response;

namespace TorreRix.Engine;

internal sealed partial class ActionRealiserMap : RequestHandlerBase
{
    /// <summary>
    /// Private to this partial class. An action not listed here has no entry in this table, for
    /// example ModifierStatutLectureOrdre, which only ActionRealiserRegistry3 binds.
    /// </summary>
    private static readonly Dictionary<ActionARealiserEnum, RequestHandlerBase.ObjectContextResolver> ActionMappers;

    /// <summary>
    /// Internal, so code outside this class reads it. The keys are strings built at run time, and
    /// the default string comparer makes each lookup exact and case-sensitive.
    /// </summary>
    internal static readonly Dictionary<string, Type> ResponseTypes;

    private static RequestDispatcher.IRequestExecutor Executor;

    /// <summary>
    /// Runs once, before the first use of either table. An exception from any Add, such as one for
    /// a duplicate key, leaves the type unusable: every later access throws
    /// TypeInitializationException.
    /// </summary>
    static ActionRealiserMap()
    {
        // The collection initialiser calls Add for each pair, so a repeated enum key would throw
        // ArgumentException here. Every delegate is bound to ActionRealiserHolder.Instance, which
        // the runtime creates when the nested type is first touched.
        ActionMappers = new Dictionary<ActionARealiserEnum, RequestHandlerBase.ObjectContextResolver>
        {
            {
                ActionARealiserEnum.ModifierParametreEDIOrdre,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierParametreEDIOrdre)
            },
            {
                ActionARealiserEnum.CreerMission,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapCreerMission)
            },
            {
                ActionARealiserEnum.ModifierEncombrementOrdre,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierEncombrementOrdre)
            },
            {
                ActionARealiserEnum.ModifierRecepisse,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierRecepisse)
            },
            {
                ActionARealiserEnum.ModifierReference1,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierReference1)
            },
            {
                ActionARealiserEnum.ModifierReference2,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierReference2)
            },
            {
                ActionARealiserEnum.ModifierReference3,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierReference3)
            },
            {
                ActionARealiserEnum.ModifierContactEnlevement,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierContactEnlevement)
            },
            {
                ActionARealiserEnum.ModifierContactLivraison,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierContactLivraison)
            },
            {
                ActionARealiserEnum.ModifierAdresseEnlevement,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierAdresseEnlevement)
            },
            {
                ActionARealiserEnum.ModifierAdresseLivraison,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierAdresseLivraison)
            },
            {
                ActionARealiserEnum.AjouterColisOrdre,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapAjouterColisOrdre)
            },
            {
                ActionARealiserEnum.ModifierColisOrdre,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierColisOrdre)
            },
            {
                ActionARealiserEnum.SupprimerColisOrdre,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapSupprimerColisOrdre)
            },
            {
                ActionARealiserEnum.ModifierCommentaireOrdre,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierCommentaireOrdre)
            },
            {
                ActionARealiserEnum.ModifierHorairePrevuEnlevement,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierHorairePrevuEnlevement)
            },
            {
                ActionARealiserEnum.ModifierHorairePrevuLivraison,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapModifierHorairePrevuLivraison)
            },
            {
                ActionARealiserEnum.CreatePackageCare,
                new RequestHandlerBase.ObjectContextResolver(ActionRealiserHolder.Instance.MapCreatePackageCare)
            }
        };
        // If GetString returned the same string for two of these numbers, the second Add would
        // throw and type initialisation would fail. The values are Type objects, not instances, so
        // a caller has to create or deserialise the response itself.
        ResponseTypes = new Dictionary<string, Type>()
        {
            { StreamStateHolder.GetString(-2037947066), typeof(SetCustomParametersResponse) },
            { StreamStateHolder.GetString(-2037944472), typeof(CreateShipmentResponse) },
            { StreamStateHolder.GetString(-2037944553), typeof(UpdateShipmentResponse) },
            { StreamStateHolder.GetString(-2037944539), typeof(GetAddressFromExternCodeResponse) }
        };
    }

    [global::System.Serializable]
    private sealed partial class ActionRealiserHolder
    {
        /// <summary>
        /// The only holder instance created in this file, and the target of every mapper delegate
        /// above.
        /// </summary>
        public static readonly ActionRealiserHolder Instance = new ActionRealiserHolder();
    }
}
