/*
 * Maps each workflow action, paired with the API destination a request is bound for, to the
 * handler that produces follow-up compiled requests. The table is a two-level dictionary built
 * once by a static initializer: the outer key is the action, the inner key is the destination, and
 * the value is a RouteHandler delegate. Mobile handlers come from DispatchMobileHelpers and web
 * handlers from IntListHolder, and many actions share one handler. The private delegate type fixes
 * the signature that every registered method must match.
 */
using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.Core;

// ReSharper disable once CheckNamespace
internal static class ActionRouter
{
  /// <summary>
  /// Two-level routing table, action first and destination second, filled by collection
  /// initializers when the type is first initialized. An action lists only the destinations it
  /// routes. For example, CancelSellReply has only a DispatchMobile entry, so its inner table holds
  /// no DispatchWeb handler, while ProductSoldReply has only a DispatchWeb entry. Several actions
  /// reuse one method: SetTicketSoldStateReply, TicketReopenedReply and InitialStateReopenSaleReply
  /// all map to cuj on mobile. Likewise, FinishSaleSalesflowActionReply uses ebk on web, while the
  /// other FinishSale replies use ebl. To add a route, add an inner entry under the right action,
  /// or a new outer entry if the action is absent, naming a method whose signature matches
  /// RouteHandler.
  /// </summary>
  private static readonly FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, RouteHandler>> HandlersByAction = new FlowDictionary<ActionARealiserEnum, FlowDictionary<RequestApiDestinationEnum, RouteHandler>>()
  {
    {
      ActionARealiserEnum.UpdatedLanguageCustom, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuv}
      }
    },
    {
      ActionARealiserEnum.SoldClientChangedReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cut}
      }
    },
    {
      ActionARealiserEnum.CashRegisterInfoReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cui}
      }
    },
    {
      ActionARealiserEnum.SetTicketSoldStateReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuj}
      }
    },
    {
      ActionARealiserEnum.TicketReopenedReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuj}
      }
    },
    {
      ActionARealiserEnum.InitialStateReopenSaleReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuj}
      }
    },
    {
      ActionARealiserEnum.RemoveCurrentClientReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuk}
      }
    },
    {
      ActionARealiserEnum.CancelSellReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuq}
      }
    },
    {
      ActionARealiserEnum.CancelAditionalActionReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuq}
      }
    },
    {
      ActionARealiserEnum.FinishSaleSalesProgramsActionReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuq}
      }
    },
    {
      ActionARealiserEnum.FinishSaleSalesflowActionReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuf},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebk}
      }
    },
    {
      ActionARealiserEnum.FinishSalePaymentMethodsActionReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cum},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.FinishSaleMovementsActionReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cum},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.FinishSaleReceiptActionReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cum},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.LockStockChanged, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.GetClientReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.ClientChanged, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.SetClientBarcodeReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.ClientCreatedReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.SetDocumentToAffinityReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.GetClientHistoricReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.ClientHistoricChanged, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.UpdatedClientReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.ReviseClientReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.FinishSellReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cup},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.OpenCashierReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug}
      }
    },
    {
      ActionARealiserEnum.CashierOpened, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug}
      }
    },
    {
      ActionARealiserEnum.EnsureClosingReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.ReopenCashierReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.CashierClosedReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.AllProductIndicatorsChanged, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.GetAllProductIndicatorsReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cug},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebl}
      }
    },
    {
      ActionARealiserEnum.InsertCashierMovementReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cur}
      }
    },
    {
      ActionARealiserEnum.CheckNewCredentialsReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cus}
      }
    },
    {
      ActionARealiserEnum.ItemNoLongerAvailableValidationReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cul}
      }
    },
    {
      ActionARealiserEnum.LoyaltyCardBarcodeValidationReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cul}
      }
    },
    {
      ActionARealiserEnum.CouponRequestValidationReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cul}
      }
    },
    {
      ActionARealiserEnum.GetSkusReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cun}
      }
    },
    {
      ActionARealiserEnum.GetImageReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cun}
      }
    },
    {
      ActionARealiserEnum.GetFullImageReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cun}
      }
    },
    {
      ActionARealiserEnum.GetProductsReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cun}
      }
    },
    {
      ActionARealiserEnum.AddLoyaltyCardBarcodeReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuo}
      }
    },
    {
      ActionARealiserEnum.UpdatedMessageOptionCustom, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuu}
      }
    },
    {
      ActionARealiserEnum.UpdatedSalesMotiveCustom, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuw}
      }
    },
    {
      ActionARealiserEnum.UpdatedThemeCustom, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cux}
      }
    },
    {
      ActionARealiserEnum.UpdatedProductCustom, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuy}
      }
    },
    {
      ActionARealiserEnum.ValidatedCardBarcodesNotSoldReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchMobile, DispatchMobileHelpers.cuh},
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebm}
      }
    },
    {
      ActionARealiserEnum.ProductSoldReply, new FlowDictionary<RequestApiDestinationEnum, RouteHandler>()
      {
        {RequestApiDestinationEnum.DispatchWeb, IntListHolder.ebj}
      }
    }
  };

  /// <summary>
  /// Signature shared by every handler in the table. Each method group in the initializer is
  /// converted to this delegate, so a handler must take the context, the dispatch request, the
  /// entities and the bool, and must return a WorkflowResponse wrapping a list of CompiledRequest.
  /// A method whose signature does not fit will not compile as a table entry.
  /// </summary>
  private delegate WorkflowResponse<List<TorreRix.Engine.RequestAndOperation.CompiledRequest>> RouteHandler(WorkflowContext context, IDispatchRequest request, IEntities entities, bool flag);
}
