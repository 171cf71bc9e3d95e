/*
 * Maps workflow actions and request destinations to handler methods through static lookup tables
 * built once, when the class is initialised. Each table is keyed first by a request destination,
 * or in the larger table by an action kind and then a destination. The stored value is a delegate
 * bound to a method on MobileFilterCaches or ShipmentPredicates. A caller picks a handler by
 * looking up the action, then the destination, and invokes the result with the entities, the
 * dispatch request and the workflow context. Handlers are shared heavily across keys, so editing
 * one target method changes behaviour for every key that points at it.
 */
using TorreRix.Engine;
using TorreRix.Engine.Core;

/// <summary>
/// Static and internal, so the tables exist once per process and are visible only inside this
/// assembly. Both fields are static readonly: the field references cannot be reassigned after
/// initialisation, but that alone does not stop the dictionaries' contents from being changed.
/// </summary>
internal static class ActionRealiserRegistry2{

        /// <summary>
        /// Handler shape used by the destination-only table: the workflow context comes first and
        /// the entities second. A method group converts to this delegate only when a method with
        /// exactly these parameter types, in this order, and a void return can be found.
        /// </summary>
        private delegate void WorkflowAction(WorkflowContext wfContext, TorreRix.Engine.IEntities iEntities);

        /// <summary>
        /// Keyed only by destination, with a single entry for DispatchMobile.
        /// MobileFilterCaches.dip is also stored below as an EntityRealiser, which has a different
        /// parameter list. For both uses to compile, the method group named dip must resolve to a
        /// suitable overload for each delegate type.
        /// </summary>
        private static readonly FlowDictionary<RequestApiDestinationEnum,WorkflowAction> InvocarLlistatAddressesActions
            = new FlowDictionary<RequestApiDestinationEnum,WorkflowAction>{
                {RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dip},
            };

        /// <summary>
        /// Handler shape for the action table. The parameter order (entities, dispatch request,
        /// workflow context) differs from WorkflowAction. A target method written for one delegate
        /// therefore cannot be placed in the other table unless an overload with the matching
        /// signature exists.
        /// </summary>
        private delegate void EntityRealiser(TorreRix.Engine.IEntities iEntities,IDispatchRequest dispatchRequest,WorkflowContext wfContext);


/// <summary>
/// Two-level table: the action kind selects an inner table, and the destination selects the handler
/// within it. Each inner table is a separate instance even where two actions share the same
/// handlers. For example, CancellarComanda and RetornarAOrdre both resolve to
/// MobileFilterCaches.djk for DispatchMobile and to ShipmentPredicates.erk for DispatchWeb. Most
/// actions list only DispatchMobile, so a lookup of Terminat with DispatchWeb finds no entry in its
/// inner table. DeterminarCostWeb and ConfirmarOrdreYComandaCreadesAAppointment are the reverse and
/// list only DispatchWeb. ShipmentPredicates.erh is the web handler for most assignment-style
/// actions and for those two web-only actions, so changing erh reaches all of them. On the mobile
/// side, AssignarComandaAltres uses djh where its neighbours use dji.
/// </summary>
private static readonly FlowDictionary<ActionARealiserEnum,FlowDictionary<RequestApiDestinationEnum,EntityRealiser>> CrearAppointmentAOrdreActions
= new FlowDictionary<ActionARealiserEnum,FlowDictionary<RequestApiDestinationEnum,EntityRealiser>>{
{ActionARealiserEnum.ToolBarProra,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djb}}},
{ActionARealiserEnum.Normal,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dix}}},
{ActionARealiserEnum.TecnicAssignTallAcabatReobert,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dix}}},
{ActionARealiserEnum.TecnicAssignAcabatReobertTancat,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dix}}},
{ActionARealiserEnum.TecnicReobertInici,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dix}}},
{ActionARealiserEnum.TecnicInici,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dix}}},
{ActionARealiserEnum.TecnicReobert,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dix}}},
{ActionARealiserEnum.ConfirmarCapServei,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dix}}},
{ActionARealiserEnum.TecnicAssignTeoricTancat,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dix}}},
{ActionARealiserEnum.AssignarAOrdreRetornat,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djg}}},
{ActionARealiserEnum.AssignarAComandaReobert,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djg}}},
{ActionARealiserEnum.AssignarAvaria,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djg}}},
{ActionARealiserEnum.CancellarComanda,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djk},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erk}}},
{ActionARealiserEnum.RetornarAOrdre,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djk},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erk}}},
{ActionARealiserEnum.AssignarAOrdreCancel,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djl},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erl}}},
{ActionARealiserEnum.Terminat,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.diq}}},
{ActionARealiserEnum.TancarSenseVisita,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dir}}},
{ActionARealiserEnum.SolventarAvaria,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dis}}},
{ActionARealiserEnum.SolventarNecesitaTecnicReobert,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dit}}},
{ActionARealiserEnum.ReobrirTancat,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.diy}}},
{ActionARealiserEnum.AssignarATecnic,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.diy}}},
{ActionARealiserEnum.InterromprTreballTecnic,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.diy}}},
{ActionARealiserEnum.AssignarOrdre,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.diu}}},
{ActionARealiserEnum.Assignar,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dip},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.eri}}},
{ActionARealiserEnum.AssignarAOrdre,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djj},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erj}}},
{ActionARealiserEnum.AssignarAOrdreReobert,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarAOrdreAcabat,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarComandaReobertTecnic,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarAComandaReobertAcabat,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarTecnicIComandaReobert,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarTecnicIReobrir,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarComandaReobert,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarPTRTecnic,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarAReobert,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarTecnicTeoric,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarComandaAltres,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djh},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarTecnicReobert,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.AssignarTecnic,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.InterromprTreballOrdre,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dji},{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.ConfirmarReobertAlServei,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dje}}},
{ActionARealiserEnum.ReobrirTecnic,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djd}}},
{ActionARealiserEnum.ReobrirTecnic2,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.diz}}},
{ActionARealiserEnum.AssignarAOrdreTancat,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.dja}}},
{ActionARealiserEnum.InteromprTreballComanda,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djc}}},
{ActionARealiserEnum.ReobrirTreballTecnic,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.djf}}},
{ActionARealiserEnum.Nul,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchMobile,MobileFilterCaches.diw}}},
{ActionARealiserEnum.DeterminarCostWeb,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
{ActionARealiserEnum.ConfirmarOrdreYComandaCreadesAAppointment,new FlowDictionary<RequestApiDestinationEnum,EntityRealiser>{
{RequestApiDestinationEnum.DispatchWeb,ShipmentPredicates.erh}}},
};
}
