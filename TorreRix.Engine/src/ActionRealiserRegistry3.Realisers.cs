using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile.Request;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using TorreRix.Engine.Tools;

/// <summary>
/// The DispatchMobile realisers: each turns the entity of a closed transaction (or the step itself,
/// for the single actions: absence, working time, messages) into the API/ request DTOs of its action,
/// compiled into the operation's CompiledRequestList, which WorkflowBackgroundWorker sends later
/// (route = DispatchApiRoutes.RouteOf(DTO)). A realiser returns the route it queued, or null.
/// </summary>
internal sealed partial class ActionRealiserRegistry3
{
    /// <summary>
    /// What a realiser is given: the operation to fill, the entity (null for the step-level call)
    /// and the destination.
    /// </summary>
    internal sealed class RealiseCall
    {
        internal Operation Operation;

        internal IEntities Entity;

        internal RequestApiDestinationEnum Destination;
    }

    /// <summary>
    /// The last request realised in a frame, with its destination (EntityAction.CreateFromContext).
    /// </summary>
    internal sealed class RequestState
    {
        private readonly CompiledRequest request;

        private readonly RequestApiDestinationEnum destination;

        internal RequestState(CompiledRequest request, RequestApiDestinationEnum destination)
        {
            this.request = request;
            this.destination = destination;
        }

        internal CompiledRequest GetCompiledRequest() => request;

        internal RequestApiDestinationEnum GetRequestApiDestination() => destination;
    }

    private static readonly ConditionalWeakTable<Frame, RequestState> CurrentRequests = new ConditionalWeakTable<Frame, RequestState>();

    /// <summary>
    /// Realises one action of an operation on one entity (or on the step when entity is null).
    /// Only DispatchMobile requests are realised here; an action with no realiser sends nothing.
    /// </summary>
    internal static string Realise(Operation operation, RequestApiDestinationEnum destination, IEntities entity, ActionARealiserEnum action, WorkflowContext context)
    {
        RequestHandlerBase.ObjectContextResolver realiser;
        if (destination != RequestApiDestinationEnum.DispatchMobile || !ActionRealisers.TryGetValue(action, out realiser))
        {
            return null;
        }

        return realiser(new RealiseCall { Operation = operation, Entity = entity, Destination = destination }, context);
    }

    internal static RequestState TryGetCurrentRequestState(WorkflowContext context)
    {
        RequestState state;
        return CurrentRequests.TryGetValue(context.GetCurrentFrame(), out state) ? state : null;
    }

    /// <summary>
    /// An action with no destination takes the first API of the session.
    /// </summary>
    internal static void TrySetDefaultValuesInEntityAction(EntityAction action, WorkflowContext context)
    {
        if (action.RequestApiDestination == RequestApiDestinationEnum.NotSet)
        {
            action.RequestApiDestination = context.GetApiDestinations().FirstOrDefault();
        }
    }

    internal RequestDispatcher GetDispatcher(WorkflowContext context)
    {
        return new RequestDispatcher(new RequestDispatcher.ServiceParameter { Mode = RequestApiDestinationEnum.DispatchMobile, Debug = context.Engine.Options.Diagnostic.Debug });
    }

    internal RequestDispatcher CreateDispatchMobileApiInstance(WorkflowContext context) => GetDispatcher(context);

    internal RequestDispatcher ListOfMissionFilesServiceUrl(WorkflowContext context) => GetDispatcher(context);

    internal override RequestDispatcher ResolveRequest(WorkflowContext context, string name) => GetDispatcher(context);

    /// <summary>
    /// Reads an answer as the response DTO of the named action (ResponseType when it has none).
    /// </summary>
    internal override IWorkflowResponseData ResolveRequest(string name, object data, IWorkflowResponse<IHttpResponseWrapper<string>> response, IWebServiceParameter parameter, WorkflowContext context)
    {
        RequestHandlerBase.TypeResolver resolver;
        Type type = name != null && NamedRealisers.TryGetValue(name, out resolver) ? resolver(true) : typeof(ResponseType);
        if (response == null || !response.Succeeded || response.Data == null)
        {
            return new WorkflowResponse<object> { Succeeded = false, IsNetworkError = response == null || response.IsNetworkError, UserFriendlyErrorMessage = response?.UserFriendlyErrorMessage };
        }

        string content = response.Data.Content;
        return new WorkflowResponse<object> { Succeeded = true, Data = string.IsNullOrWhiteSpace(content) ? null : JsonConvert.DeserializeObject(content, type), ApiResponse = content };
    }

    /// <summary>
    /// The answer of a queued request: a ResponseTypeBase for a RequestTypeBase, else a ResponseType.
    /// </summary>
    internal override Type ResolveRequest(CompiledRequest request) => request.UseResponseTypeBase ? typeof(ResponseTypeBase) : typeof(ResponseType);

    private sealed partial class RegistryHolder
    {
        // Transport state changes (one request per transport of the entity).
        internal string RealiseAccepterOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => SetAction(m, value, RequestMissionSetAction.EnumState.AcceptMission, context));

        internal string RealiseRefuserOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => SetAction(m, value, RequestMissionSetAction.EnumState.RejectMission, context));

        internal string RealiseEnleverOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => SetAction(m, value, RequestMissionSetAction.EnumState.PickupMission, context));

        internal string RealiseLivrerOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => SetAction(m, value, RequestMissionSetAction.EnumState.DeliverMission, context));

        internal string RealiseChangerSousEtatOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => new RequestMissionSetSubstate
        {
            IdOT = m.InternalMissionID,
            Barcode = Entity(value).BarcodeRaw,
            Substate = Substate(context),
            Comment = Text(ElementMetierEnum.CommentaireDivers, context),
            Date = DateTime.Now,
            DateUtc = DateTime.UtcNow
        });

        internal string RealiseAnomalieOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => new RequestMissionSetAnomaly
        {
            IdOT = m.InternalMissionID,
            Barcode = Entity(value).BarcodeRaw,
            IsPickupAnomaly = Direction(context) == EnlevementLivraisonEnum.Enlevement,
            IsDeliveryAnomaly = Direction(context) == EnlevementLivraisonEnum.Livraison,
            AnomalyCode = Text(ElementMetierEnum.CodeAnomalie, context),
            AnomalyComment = Text(ElementMetierEnum.CommentaireAnomalie, context),
            DateUtc = DateTime.UtcNow
        });

        internal string RealiseModifierCommentaireOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => new RequestMissionSetComment
        {
            IdOT = m.InternalMissionID,
            Barcode = Entity(value).BarcodeRaw,
            Comment1 = Text(ElementMetierEnum.CommentaireDivers, context)
        });

        internal string RealiseEnvoyerFichierOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => Upload(m, value, ElementMetierEnum.CheminFichierDivers, ElementMetierEnum.CodeCategorieFichier, context));

        internal string RealiseEnvoyerPhotoOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => Upload(m, value, ElementMetierEnum.CheminFichierPhoto, ElementMetierEnum.CodeCategoriePhoto, context));

        internal string RealiseEnvoyerSignatureOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => Upload(m, value, ElementMetierEnum.CheminFichierSignature, ElementMetierEnum.CodeCategorieSignature, context));

        // Packages (one request per package of the entity).
        internal string RealiseEnleverColis(object value, WorkflowContext context) => ForEachPackage(value, context, ElementMetierEnum.CodeEtatHistoriqueColisEnlevement);

        internal string RealiseLivrerColis(object value, WorkflowContext context) => ForEachPackage(value, context, ElementMetierEnum.CodeEtatHistoriqueColisLivraison);

        internal string RealiseChangerEtatColis(object value, WorkflowContext context) => ForEachPackage(value, context, ElementMetierEnum.CodeEtatHistoriqueColisDivers);

        internal string RealiseAjouterColisOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => MissionPackages(m, value, false));

        internal string RealiseModifierColisOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => MissionPackages(m, value, false));

        internal string RealiseSupprimerColisOrdre(object value, WorkflowContext context) => ForEachMission(value, context, m => MissionPackages(m, value, true));

        // Transport fields.
        internal string RealiseModifierRecepisse(object value, WorkflowContext context) => ForEachMission(value, context, m => Fields(m, RequestUpdateMissionFields.MissionFieldEnum.Receipt, r => r.Receipt = Text(ElementMetierEnum.Recepisse, context)));

        internal string RealiseModifierReference1(object value, WorkflowContext context) => ForEachMission(value, context, m => Fields(m, RequestUpdateMissionFields.MissionFieldEnum.Reference1, r => r.Reference1 = Text(ElementMetierEnum.Reference1, context)));

        internal string RealiseModifierReference2(object value, WorkflowContext context) => ForEachMission(value, context, m => Fields(m, RequestUpdateMissionFields.MissionFieldEnum.Reference2, r => r.Reference2 = Text(ElementMetierEnum.Reference2, context)));

        internal string RealiseModifierReference3(object value, WorkflowContext context) => ForEachMission(value, context, m => Fields(m, RequestUpdateMissionFields.MissionFieldEnum.Reference3, r => r.Reference3 = Text(ElementMetierEnum.Reference3, context)));

        internal string RealiseModifierNotes(object value, WorkflowContext context) => ForEachMission(value, context, m => Fields(m, RequestUpdateMissionFields.MissionFieldEnum.Notes, r => r.Notes = Text(ElementMetierEnum.AttributNotes, context)));

        internal string RealiseModifierCommentaireEnlevement(object value, WorkflowContext context) => ForEachMission(value, context, m => Fields(m, RequestUpdateMissionFields.MissionFieldEnum.PickupComment, r => r.PickupComment = Text(ElementMetierEnum.CommentaireEnlevementLivraison, context)));

        internal string RealiseModifierCommentaireLivraison(object value, WorkflowContext context) => ForEachMission(value, context, m => Fields(m, RequestUpdateMissionFields.MissionFieldEnum.DeliveryComment, r => r.DeliveryComment = Text(ElementMetierEnum.CommentaireEnlevementLivraison, context)));

        internal string RealiseModifierEmargeEnlevement(object value, WorkflowContext context) => ForEachMission(value, context, m => Fields(m, RequestUpdateMissionFields.MissionFieldEnum.PickupSigner, r => r.PickupSigner = Text(ElementMetierEnum.Emarge, context)));

        internal string RealiseModifierEmargeLivraison(object value, WorkflowContext context) => ForEachMission(value, context, m => Fields(m, RequestUpdateMissionFields.MissionFieldEnum.DeliverySigner, r => r.DeliverySigner = Text(ElementMetierEnum.Emarge, context)));

        // Single actions: realised once, on the step (no entity).
        internal string RealiseDeclarerAbsence(object value, WorkflowContext context) => ForStep(value, context, () => new RequestSetAbsence
        {
            Absence = new Absence
            {
                ReasonCode = Text(ElementMetierEnum.CodeTypeAbsence, context),
                Begin = Date(ElementMetierEnum.DateDebutAbsence, context),
                BeginUtc = Date(ElementMetierEnum.DateDebutAbsence, context)?.ToUniversalTime(),
                End = Date(ElementMetierEnum.DateFinAbsence, context),
                EndUtc = Date(ElementMetierEnum.DateFinAbsence, context)?.ToUniversalTime()
            }
        });

        internal string RealiseDeclarerEvenementTDS(object value, WorkflowContext context) => ForStep(value, context, () => Declaration(context));

        internal string RealiseDeclarerValeurTDS(object value, WorkflowContext context) => ForStep(value, context, () => Declaration(context));

        internal string RealiseEnvoyerUnMessage(object value, WorkflowContext context) => ForStep(value, context, () => new RequestSendMessage
        {
            Content = Text(ElementMetierEnum.Message, context),
            Date = DateTime.Now,
            DateUtc = DateTime.UtcNow
        });

        internal string RealiseEnvoyerUnMessageViaChat(object value, WorkflowContext context) => ForStep(value, context, () => new RequestSendChatMessage
        {
            Text = Text(ElementMetierEnum.Message, context),
            TargetId = ParsingTools.ParseNullableInt32(Text(ElementMetierEnum.IdDestinataireChat, context), false, context),
            Date = DateTime.Now,
            DateUtc = DateTime.UtcNow
        });

        // Actions whose request fields this version's code does not give (see notes): nothing is sent.
        internal string RealiseLitigeOrdre(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.LitigeOrdre, value, context);

        internal string RealiseModifierStatutLectureOrdre(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierStatutLectureOrdre, value, context);

        internal string RealiseModifierAdresseEnlevement(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierAdresseEnlevement, value, context);

        internal string RealiseModifierAdresseLivraison(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierAdresseLivraison, value, context);

        internal string RealiseModifierContactEnlevement(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierContactEnlevement, value, context);

        internal string RealiseModifierContactLivraison(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierContactLivraison, value, context);

        internal string RealiseModifierEncombrementOrdre(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierEncombrementOrdre, value, context);

        internal string RealiseModifierStatutTransportSecurise(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierStatutTransportSecurise, value, context);

        internal string RealiseModifierHorairePrevuEnlevement(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierHorairePrevuEnlevement, value, context);

        internal string RealiseModifierHorairePrevuLivraison(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierHorairePrevuLivraison, value, context);

        internal string RealiseWaypointFinDeTracking(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.WaypointFinDeTracking, value, context);

        internal string RealiseWaypointAnomalieColis(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.WaypointAnomalieColis, value, context);

        internal string RealiseWaypointLivraisonColis(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.WaypointLivraisonColis, value, context);

        internal string RealiseWaypointEnlevementColis(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.WaypointEnlevementColis, value, context);

        internal string RealiseWaypointCommentaire(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.WaypointCommentaire, value, context);

        internal string RealiseWaypointSignature(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.WaypointSignature, value, context);

        internal string RealiseWaypointAnomalie(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.WaypointAnomalie, value, context);

        internal string RealiseWaypointTracking(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.WaypointTracking, value, context);

        internal string RealiseAttributionVehicule(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.AttributionVehicule, value, context);

        internal string RealiseModifierParametreEDIOrdre(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierParametreEDIOrdre, value, context);

        internal string RealiseCreerMission(object value, WorkflowContext context) => ForEachMission(value, context, m => m.InternalMissionID > 0 ? null : new CreateMissionRequest { Mission = WithPoints(m, context), AssignToDriver = true });

        internal string RealiseModifierVehiculeOrdre(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierVehiculeOrdre, value, context);

        internal string RealiseModifierTypesVehiculeDisponibles(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierTypesVehiculeDisponibles, value, context);

        internal string RealiseModifierEmailIndividu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierEmailIndividu, value, context);

        internal string RealiseModifierFaxIndividu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierFaxIndividu, value, context);

        internal string RealiseModifierTelephone1Individu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierTelephone1Individu, value, context);

        internal string RealiseModifierTelephone2Individu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierTelephone2Individu, value, context);

        internal string RealiseModifierTelephone3Individu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierTelephone3Individu, value, context);

        internal string RealiseModifierNote1Individu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierNote1Individu, value, context);

        internal string RealiseModifierNote2Individu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierNote2Individu, value, context);

        internal string RealiseModifierNote3Individu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierNote3Individu, value, context);

        internal string RealiseModifierNote4Individu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierNote4Individu, value, context);

        internal string RealiseModifierNote5Individu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierNote5Individu, value, context);

        internal string RealiseModifierNote6Individu(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierNote6Individu, value, context);

        internal string RealiseModifierDistanceOrdre(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierDistanceOrdre, value, context);

        internal string RealiseModifierSousPrestationOrdre(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierSousPrestationOrdre, value, context);

        internal string RealiseModifierConsignesOrdre(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.ModifierConsignesOrdre, value, context);

        internal string RealiseCompenserConsignesAdresses(object value, WorkflowContext context) => NotRealised(ActionARealiserEnum.CompenserConsignesAdresses, value, context);

        // The named table's overloads: the request DTO type, or its answer's type when response is true.
        internal Type RealiseModifierStatutLectureOrdre(bool response) => response ? typeof(ResponseType) : typeof(SetTransportReadStatusRequest);

        internal Type RealiseDeclarerAbsence(bool response) => response ? typeof(ResponseType) : typeof(RequestSetAbsence);

        internal Type RealiseModifierAdresseEnlevement(bool response) => response ? typeof(ResponseType) : typeof(RequestUpdateMissionFields);

        internal Type RealiseModifierAdresseLivraison(bool response) => response ? typeof(ResponseType) : typeof(RequestUpdateMissionFields);

        internal Type RealiseModifierContactEnlevement(bool response) => response ? typeof(ResponseType) : typeof(RequestUpdateMissionFields);

        internal Type RealiseModifierContactLivraison(bool response) => response ? typeof(ResponseType) : typeof(RequestUpdateMissionFields);

        internal Type RealiseModifierEncombrementOrdre(bool response) => response ? typeof(ResponseType) : typeof(RequestUpdateMissionFields);

        internal Type RealiseModifierCommentaireEnlevement(bool response) => response ? typeof(ResponseType) : typeof(RequestUpdateMissionFields);

        internal Type RealiseModifierCommentaireLivraison(bool response) => response ? typeof(ResponseType) : typeof(RequestUpdateMissionFields);

        internal Type RealiseModifierEmargeEnlevement(bool response) => response ? typeof(ResponseType) : typeof(RequestUpdateMissionFields);

        internal Type RealiseModifierEmargeLivraison(bool response) => response ? typeof(ResponseType) : typeof(RequestUpdateMissionFields);

        private static DispatchMobileEntities Entity(object value) => (value as RealiseCall)?.Entity as DispatchMobileEntities;

        private static string Text(ElementMetierEnum tag, WorkflowContext context)
        {
            var response = context.GetCurrentFrame().GetValue(context, tag);
            return response.Succeeded && response.Data != null ? Convert.ToString(response.Data, CultureInfo.InvariantCulture) : null;
        }

        private static DateTime? Date(ElementMetierEnum tag, WorkflowContext context)
        {
            DateTime date;
            var text = Text(tag, context);
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }

        private static EnlevementLivraisonEnum Direction(WorkflowContext context)
        {
            EnlevementLivraisonEnum direction;
            return Enum.TryParse(Text(ElementMetierEnum.EnlevementLivraison, context), out direction) ? direction : EnlevementLivraisonEnum.NonDefini;
        }

        private static string Substate(WorkflowContext context)
        {
            var direction = Direction(context);
            return Text(direction == EnlevementLivraisonEnum.Enlevement ? ElementMetierEnum.CodeSousEtatEnlevement : direction == EnlevementLivraisonEnum.Livraison ? ElementMetierEnum.CodeSousEtatLivraison : ElementMetierEnum.CodeSousEtatDivers, context);
        }

        private static RequestMissionSetAction SetAction(Mission mission, object value, RequestMissionSetAction.EnumState state, WorkflowContext context)
        {
            return new RequestMissionSetAction
            {
                IdOT = mission.InternalMissionID,
                Barcode = Entity(value).BarcodeRaw,
                State = state,
                Signature = Text(ElementMetierEnum.Emarge, context),
                Receipt = Text(ElementMetierEnum.Recepisse, context),
                Comment = Text(ElementMetierEnum.CommentaireDivers, context),
                DisputeCode = Text(ElementMetierEnum.CodeLitige, context),
                AnomalyCode = Text(ElementMetierEnum.CodeAnomalie, context),
                AnomalyComment = Text(ElementMetierEnum.CommentaireAnomalie, context),
                Substate = Substate(context),
                Date = DateTime.Now,
                DateUtc = DateTime.UtcNow
            };
        }

        private static RequestMissionUploadFile Upload(Mission mission, object value, ElementMetierEnum pathTag, ElementMetierEnum categoryTag, WorkflowContext context)
        {
            var path = Text(pathTag, context);
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return null;
            }

            return new RequestMissionUploadFile
            {
                IdOT = mission.InternalMissionID,
                Barcode = Entity(value).BarcodeRaw,
                Data = File.ReadAllBytes(path),
                FileName = Path.GetFileName(path),
                Category = Text(categoryTag, context),
                Signer = Text(ElementMetierEnum.Emarge, context),
                Comment = Text(ElementMetierEnum.CommentaireDivers, context)
            };
        }

        private static UpdateMissionPackagesRequest MissionPackages(Mission mission, object value, bool delete)
        {
            var packages = Entity(value).Packages.Where(p => p != null && p.TransportId == mission.InternalMissionID).ToList();
            return packages.Count == 0 ? null : new UpdateMissionPackagesRequest { InternalMissionId = mission.InternalMissionID, Packages = packages, DeletePackages = delete };
        }

        private static RequestUpdateMissionFields Fields(Mission mission, RequestUpdateMissionFields.MissionFieldEnum field, Action<RequestUpdateMissionFields> set)
        {
            var request = new RequestUpdateMissionFields
            {
                InternalOrderId = mission.InternalMissionID,
                ListOfUpdateToApply = new List<RequestUpdateMissionFields.MissionFieldEnum> { field }
            };
            set(request);
            return request;
        }

        private static RequestSetWorkingTimesDeclaration Declaration(WorkflowContext context)
        {
            return new RequestSetWorkingTimesDeclaration
            {
                Declaration = new Declaration
                {
                    CodeTdsType = Text(ElementMetierEnum.CodeTDS, context),
                    EventIsCompleted = true,
                    EventUtcDate = DateTime.UtcNow
                }
            };
        }

        private static string ForEachPackage(object value, WorkflowContext context, ElementMetierEnum stateTag)
        {
            var entities = Entity(value);
            if (entities == null)
            {
                return null;
            }

            string route = null;
            foreach (var package in entities.Packages.Where(p => p != null))
            {
                route = Queue(value, new RequestChangePackageState
                {
                    PackageId = package.Id,
                    State = Text(stateTag, context),
                    Barcode = entities.BarcodeRaw,
                    Comment = Text(ElementMetierEnum.CommentaireDivers, context),
                    Date = DateTime.Now,
                    DateUtc = DateTime.UtcNow
                }, context) ?? route;
            }

            return route;
        }

        private static string ForEachMission(object value, WorkflowContext context, Func<Mission, object> build)
        {
            var entities = Entity(value);
            if (entities == null)
            {
                return null;
            }

            string route = null;
            foreach (var mission in entities.Missions.Where(m => m != null))
            {
                route = Queue(value, build(mission), context) ?? route;
            }

            return route;
        }

        /// <summary>
        /// The mission being created takes the pickup and delivery address the frame holds (name, street number,
        /// street, postal code, city), where one is given.
        /// </summary>
        private static Mission WithPoints(Mission mission, WorkflowContext context)
        {
            mission.PickedUpPoint = WithAddress(mission.PickedUpPoint, context, ElementMetierEnum.NomEnlevement, ElementMetierEnum.NumeroRueEnlevement, ElementMetierEnum.RueEnlevement, ElementMetierEnum.CodePostalEnlevement, ElementMetierEnum.VilleEnlevement);
            mission.DeliveryPoint = WithAddress(mission.DeliveryPoint, context, ElementMetierEnum.NomLivraison, ElementMetierEnum.NumeroRueLivraison, ElementMetierEnum.RueLivraison, ElementMetierEnum.CodePostalLivraison, ElementMetierEnum.VilleLivraison);
            return mission;
        }

        private static Point WithAddress(Point point, WorkflowContext context, params ElementMetierEnum[] tags)
        {
            var values = tags.Select(t => Text(t, context)).ToArray();
            if (values.All(string.IsNullOrEmpty))
            {
                return point;
            }

            point = point ?? new Point();
            point.Name = values[0] ?? point.Name;
            point.StreetNumber = values[1] ?? point.StreetNumber;
            point.Street = values[2] ?? point.Street;
            point.PostalCode = values[3] ?? point.PostalCode;
            point.City = values[4] ?? point.City;
            return point;
        }

        private static string ForStep(object value, WorkflowContext context, Func<object> build)
        {
            var call = value as RealiseCall;
            return call == null || call.Entity != null ? null : Queue(value, build(), context);
        }

        private static string NotRealised(ActionARealiserEnum action, object value, WorkflowContext context)
        {
            WorkflowEngine.PlatformSpecific.LogWarn(context, string.Format(CultureInfo.InvariantCulture, "No DispatchMobile request is realised for {0}.", action));
            return null;
        }

        /// <summary>
        /// Compiles one request into the operation: the driver's credential, the frame's action
        /// fields, the route from the DTO's name, and the JSON kept for the saved queue.
        /// </summary>
        private static string Queue(object value, object request, WorkflowContext context)
        {
            var call = value as RealiseCall;
            if (call == null || request == null)
            {
                return null;
            }

            var typed = request as IRequestTypeBase;
            var driver = MobileDispatchHelpers.GetDriverContext(context);
            if (typed != null && typed.Credential == null && driver != null)
            {
                typed.Credential = driver.ApiCredential;
            }

            var frame = context.GetCurrentFrame();
            var action = new EntityAction
            {
                ActionARealiser = frame.ActionARealiser,
                SensActionARealiser = frame.SensAction,
                RequestApiDestination = call.Destination,
                Formulaire = context.Screen.FormName,
                Process = context.Screen.ProcessName,
                Action = context.Screen.ActionName,
                ActionBeforeSendingRequest = frame.ActionBeforeSendingRequest,
                ActionAfterSendingRequest = frame.ActionAfterSendingRequest,
                Request = request
            };
            var compiled = new CompiledRequest(context, action, request) { JsonRequest = JsonTools.Serialize(request, context) };
            call.Operation.CompiledRequestList.Add(compiled);
            CurrentRequests.AddOrUpdate(frame, new RequestState(compiled, call.Destination));
            return compiled.Method;
        }
    }
}
