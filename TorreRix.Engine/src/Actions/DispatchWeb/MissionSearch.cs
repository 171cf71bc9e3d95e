using System;
using System.Collections.Generic;
using System.Globalization;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb.Request;
using TorreRix.Engine.API.DispatchWeb.Response;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Enums.DispatchWeb;

/// <summary>
/// A search's paging and sort: page index, page size and the server's page count; the sort columns,
/// and those of them sorted descending.
/// </summary>
internal sealed partial class PaginationState
{
    internal int GetPageIndex() => firstIndex;

    internal void SetPageIndex(int value) => firstIndex = value;

    internal int GetPageSize() => secondIndex;

    internal void SetPageSize(int value) => secondIndex = value;

    internal int GetPageCount() => thirdIndex;

    internal void SetPageCount(int value) => thirdIndex = value;

    internal List<string> GetOrderColumns() => firstValues ?? (firstValues = new List<string>());

    internal List<string> GetDescendingColumns() => secondValues ?? (secondValues = new List<string>());
}

internal static partial class DispatchWebModels
{
    internal sealed partial class ShipmentSearchCriteria
    {
        private Search search;

        internal Search GetSearch() => search ?? (search = new Search());

        internal PaginationState GetPaginationState() => pagination ?? (pagination = new PaginationState());

        internal bool GetLoadHistory() => flag;

        internal void SetLoadHistory(bool value) => flag = value;

        /// <summary>
        /// The search request: the criteria, the page asked for and the first sort column.
        /// </summary>
        internal SearchRequest ToRequest()
        {
            var paging = GetPaginationState();
            var request = new SearchRequest { SearchParams = GetSearch(), PageNumber = paging.GetPageIndex(), ResultLimit = paging.GetPageSize(), LoadShipmentHistory = flag };
            if (paging.GetOrderColumns().Count > 0)
            {
                request.SortField = paging.GetOrderColumns()[0];
                request.SortOrder = paging.GetDescendingColumns().Contains(request.SortField) ? "DESC" : "ASC";
            }
            return request;
        }
    }

    /// <summary>
    /// The dashboard's search: the same criteria, its answer comes as rows of values by column.
    /// </summary>
    internal sealed class DashboardSearchCriteria
    {
        internal DashboardSearchCriteria(ShipmentSearchCriteria criteria)
        {
            Criteria = criteria;
        }

        internal ShipmentSearchCriteria Criteria { get; }

        internal PaginationState GetPaginationState() => Criteria.GetPaginationState();
    }

    /// <summary>
    /// A page index and the page count the server gave.
    /// </summary>
    internal sealed partial class IntPairHolder
    {
        internal IntPairHolder(int pageIndex, int pageCount)
        {
            first = pageIndex;
            second = pageCount;
        }

        internal int GetPageIndex() => first;

        internal int GetPageCount() => second;
    }

    internal sealed partial class ShipmentListHolder
    {
        internal ShipmentListHolder(List<Shipment> shipments, IntPairHolder range)
        {
            this.shipments = shipments ?? new List<Shipment>();
            this.range = range;
        }

        /// <summary>
        /// The shipments in the order of the search's results.
        /// </summary>
        internal List<Shipment> OrderedShipmentsBySearchIndex() => shipments;

        internal List<Shipment> PayloadsBySearchIndex() => shipments;

        internal IntPairHolder GetRange() => range;
    }

    internal sealed partial class ShipmentRowSet
    {
        internal ShipmentRowSet(List<Dictionary<string, object>> rows, IntPairHolder range)
        {
            this.rows = rows ?? new List<Dictionary<string, object>>();
            this.range = range;
        }

        internal List<Dictionary<string, object>> GetQueryResults() => rows;

        internal IntPairHolder GetSearchParameters() => range;
    }

    /// <summary>
    /// One page of the orderer's shipments matching the criteria (Search).
    /// </summary>
    internal static WorkflowResponse<ShipmentListHolder> DownloadMissions(bool autoWaitScreen, ShipmentSearchCriteria criteria, WorkflowContext context)
    {
        var request = criteria.ToRequest();
        var response = Execute<SearchResponse>(request, autoWaitScreen, context);
        if (!response.Succeeded)
        {
            return new WorkflowResponse<ShipmentListHolder>(response) { Succeeded = false };
        }
        var total = response.Data?.Pagination == null ? 0 : response.Data.Pagination.TotalCount;
        var pageCount = request.ResultLimit > 0 ? (total + request.ResultLimit - 1) / request.ResultLimit : (total > 0 ? 1 : 0);
        return new WorkflowResponse<ShipmentListHolder> { Succeeded = true, Data = new ShipmentListHolder(response.Data?.ShipmentList, new IntPairHolder(request.PageNumber, pageCount)), ApiRequest = response.ApiRequest, ApiResponse = response.ApiResponse };
    }

    /// <summary>
    /// One page of the dashboard: the same search, answered as rows of values by column (RawDataSearch).
    /// </summary>
    internal static WorkflowResponse<ShipmentRowSet> DownloadMissions(bool autoWaitScreen, DashboardSearchCriteria criteria, WorkflowContext context)
    {
        var request = criteria.Criteria.ToRequest();
        var orderer = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb) as OrdererContext;
        if (request.Credential == null && orderer != null)
        {
            request.Credential = orderer.ApiCredential;
        }
        var response = DispatchApiRoutes.Send<RawDataSearchResponse>(RequestApiDestinationEnum.DispatchWeb, request, typeof(RawDataSearchResponse), autoWaitScreen, context);
        if (!response.Succeeded || response.Data == null || response.Data.Status != ResponseStatus.OK)
        {
            return new WorkflowResponse<ShipmentRowSet>(response)
            {
                Succeeded = false,
                IsServerError = response.IsServerError || response.Data != null,
                IsBadCredentialError = response.IsBadCredentialError || response.Data != null && response.Data.Status == ResponseStatus.Unauthorized,
                UserFriendlyErrorMessage = response.Data != null && response.Data.Errors != null ? string.Join("\n", response.Data.Errors) : response.UserFriendlyErrorMessage
            };
        }
        return new WorkflowResponse<ShipmentRowSet> { Succeeded = true, Data = new ShipmentRowSet(response.Data.Data, new IntPairHolder(response.Data.PageNumber, response.Data.PageCount)), ApiRequest = response.ApiRequest, ApiResponse = response.ApiResponse };
    }
}

internal static partial class ShipmentReferenceConversion
{
    /// <summary>
    /// The search criteria of a transport search action (tags replaced against dataSource): lists
    /// separated by ¤, dates in the workflow's format, order states and reference dates by name.
    /// </summary>
    internal static DispatchWebModels.ShipmentSearchCriteria GetBindingsData(ITransportSearchCriteria action, object dataSource, WorkflowContext context)
    {
        Func<string, string> text = value => WorkflowEngine.ReplaceTagsInternal(context, value, dataSource);
        Func<string, List<string>> list = value => text(value).SplitStrings('¤', true, true);
        Func<string, bool> option = value => !text(value).IsNullOrWhiteSpace() && (bool)TorreRix.Engine.Core.FlowBoolean.FromString(text(value));
        Func<string, List<int>> ids = value => list(value).ConvertAll(id => int.Parse(id, NumberStyles.Integer, CultureInfo.InvariantCulture));

        var criteria = new DispatchWebModels.ShipmentSearchCriteria();
        var search = criteria.GetSearch();
        search.FromDate = text(action.DateDebut).ToDateTime(context) ?? DateTime.MinValue;
        search.ToDate = text(action.DateFin).ToDateTime(context) ?? DateTime.MinValue;
        search.IdList = ids(action.IdOm);
        search.ReceiptNumberList = list(action.Recepisse);
        search.Reference1 = text(action.Reference1);
        search.Reference2 = text(action.Reference2);
        search.Reference3 = text(action.Reference3);
        search.ClientList = list(action.CodeClients);
        search.BarCodes = list(action.CodesABarresColis);
        search.TrackIdList = list(action.TrackIds);
        search.PackageReference1 = text(action.ReferenceColis1);
        search.PickUpName = text(action.NomEnlevement);
        search.DeliveryName = text(action.NomLivraison);
        search.FromPostalCodeList = list(action.CodesPostauxEnlevement);
        search.FromCityList = list(action.VillesEnlevement);
        search.FromCityIdList = ids(action.IdsVillesEnlevement);
        search.ToPostalCodeList = list(action.CodesPostauxLivraison);
        search.ToCityList = list(action.VillesLivraison);
        search.ToCityIdList = ids(action.IdsVillesLivraison);
        search.Quote = option(action.RechercherUnDevis);
        search.ValidateQuote = option(action.RechercherUnDevisArchive);
        search.QuoteIsApprobation = option(action.RechercherUnDevisEnApprobation);
        search.StatusList = new List<Status>();
        foreach (var code in list(action.CodesEtatOrdre))
        {
            Status status;
            if (code.TryParseEnum(out status))
                search.StatusList.Add(status);
        }
        search.BaseDate = new List<BaseActionDate>();
        foreach (var code in list(action.DatesDeReference))
        {
            ShipmentReferenceDate date;
            if (code.TryParseEnum(out date))
                search.BaseDate.Add((BaseActionDate)date);
        }

        criteria.SetLoadHistory(action.ChargerHistorique);
        var paging = criteria.GetPaginationState();
        paging.SetPageIndex(text(action.PageIndex).ToNullableInt32(context) ?? 0);
        paging.SetPageSize(text(action.MaxResultsPerPage).ToNullableInt32(context) ?? 0);
        paging.GetOrderColumns().AddRange(list(action.Sort));
        paging.GetDescendingColumns().AddRange(list(action.FieldsWithDescendingSort));
        return criteria;
    }

    internal static DispatchWebModels.DashboardSearchCriteria InjectData(ITransportSearchCriteria action, object dataSource, WorkflowContext context)
    {
        return new DispatchWebModels.DashboardSearchCriteria(GetBindingsData(action, dataSource, context));
    }

    /// <summary>
    /// The page the server answered and its page count go back onto the criteria, so the next page
    /// follows it.
    /// </summary>
    internal static void InjectData(ITransportSearchCriteria action, DispatchWebModels.DashboardSearchCriteria criteria, DispatchWebModels.IntPairHolder searchParameters, WorkflowContext context)
    {
        if (searchParameters == null)
            return;
        criteria.GetPaginationState().SetPageIndex(searchParameters.GetPageIndex());
        criteria.GetPaginationState().SetPageCount(searchParameters.GetPageCount());
    }

    /// <summary>
    /// With LoadDriver, each shipment's driver (name, phones, photo) joins the orderer's drivers,
    /// by track id; a driver that cannot be read is logged and skipped.
    /// </summary>
    internal static void ExecuteMethodWithBindingsData(TorreRix.Engine.Actions.DispatchWeb.DownloadMissions action, DispatchWebModels.ShipmentSearchCriteria data, List<Shipment> shipments, WorkflowContext context)
    {
        var orderer = context.Engine.GetLocalizationService().GetCurrentApiServer(RequestApiDestinationEnum.DispatchWeb) as OrdererContext;
        if (!action.LoadDriver || orderer == null || orderer.Drivers == null)
            return;
        foreach (var shipment in shipments)
        {
            if (shipment == null || shipment.TrackId.IsNullOrWhiteSpace())
                continue;
            var driver = DispatchWebModels.Execute<GetDriverInformationResponse>(new GetDriverInformationRequest { IdTrack = shipment.TrackId, Index = 0 }, action.EcranAttente, context);
            if (!driver.Succeeded || driver.Data == null)
            {
                driver.LogAsWarn(context);
                continue;
            }
            orderer.Drivers[shipment.TrackId] = new TorreRix.Engine.Context.API.DispatchWeb.DriverCache { Name = driver.Data.Name, PhoneNumber1 = driver.Data.PhoneNumber1, PhoneNumber2 = driver.Data.PhoneNumber2, PhoneNumber3 = driver.Data.PhoneNumber3, Photo = driver.Data.Photo };
        }
    }
}
