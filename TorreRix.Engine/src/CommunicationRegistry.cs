using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;

#region CommunicationRegistry
internal sealed partial class CommunicationRegistry
{
    /// <summary>
    /// The cache is keyed by conversation id, so each conversation holds at most one cached
    /// template entry, and a later entry under the same id takes that single slot.
    /// </summary>
    private static readonly FlowDictionary<int, CachedTemplate> m_ConversationIdToGenerators = new FlowDictionary<int, CachedTemplate>();

    /// <summary>
    /// Each placeholder key maps to the renderer that produces its text. The keys are read through
    /// StreamStateHolder when the class initializes, and Dictionary rejects a repeated key there,
    /// so two entries resolving to the same text stop the whole class from loading.
    /// </summary>
    private static readonly Dictionary<string, GeneratorEntry> m_TagToGenerators = new Dictionary<string, GeneratorEntry>()
    {
#if OTHER_VERSION // RenderTag01..45 / RenderNestedContent (SMS placeholders keyed by hidden strings) exist nowhere: no placeholder is known
        { StreamStateHolder.GetString(-2037968773), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag01)) },
        { StreamStateHolder.GetString(-2037968797), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag02)) },
        { StreamStateHolder.GetString(-2037968882), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag03)) },
        { StreamStateHolder.GetString(-2037968841), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag04)) },
        { StreamStateHolder.GetString(-2037968864), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag05)) },
        { StreamStateHolder.GetString(-2037968434), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag06)) },
        { StreamStateHolder.GetString(-2037968389), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag07)) },
        { StreamStateHolder.GetString(-2037968414), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag08)) },
        { StreamStateHolder.GetString(-2037968507), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag09)) },
        { StreamStateHolder.GetString(-2037968468), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag10)) },
        { StreamStateHolder.GetString(-2037968554), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag11)) },
        { StreamStateHolder.GetString(-2037968517), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag12)) },
        { StreamStateHolder.GetString(-2037968540), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag13)) },
        { StreamStateHolder.GetString(-2037968625), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag14)) },
        { StreamStateHolder.GetString(-2037968582), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag15)) },
        { StreamStateHolder.GetString(-2037968597), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag16)) },
        { StreamStateHolder.GetString(-2037968166), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag17)) },
        { StreamStateHolder.GetString(-2037968185), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag18)) },
        { StreamStateHolder.GetString(-2037968141), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag19)) },
        { StreamStateHolder.GetString(-2037968225), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag20)) },
        { StreamStateHolder.GetString(-2037968246), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag21)) },
        { StreamStateHolder.GetString(-2037968211), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag22)) },
        { StreamStateHolder.GetString(-2037968221), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag23)) },
        { StreamStateHolder.GetString(-2037968304), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag24)) },
        { StreamStateHolder.GetString(-2037968259), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderNestedContent)) },
        { StreamStateHolder.GetString(-2037968285), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag25)) },
        { StreamStateHolder.GetString(-2037968361), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag26)) },
        { StreamStateHolder.GetString(-2037968373), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag27)) },
        { StreamStateHolder.GetString(-2037968321), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderContent)) },
        { StreamStateHolder.GetString(-2037967916), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag28)) },
        { StreamStateHolder.GetString(-2037967925), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag29)) },
        { StreamStateHolder.GetString(-2037967874), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag30)) },
        { StreamStateHolder.GetString(-2037967891), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag31)) },
        { StreamStateHolder.GetString(-2037967904), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag32)) },
        { StreamStateHolder.GetString(-2037967977), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag33)) },
        { StreamStateHolder.GetString(-2037967990), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag34)) },
        { StreamStateHolder.GetString(-2037967943), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag35)) },
        { StreamStateHolder.GetString(-2037967956), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag36)) },
        { StreamStateHolder.GetString(-2037968034), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag37)) },
        { StreamStateHolder.GetString(-2037968056), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag38)) },
        { StreamStateHolder.GetString(-2037968010), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag39)) },
        { StreamStateHolder.GetString(-2037968104), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag40)) },
        { StreamStateHolder.GetString(-2037968067), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag41)) },
        { StreamStateHolder.GetString(-2037968087), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag42)) },
        { StreamStateHolder.GetString(-2037965611), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag43)) },
        { StreamStateHolder.GetString(-2037965571), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag44)) },
        { StreamStateHolder.GetString(-2037965599), new GeneratorEntry(new GeneratorEntry.TemplateRenderer(RenderTag45)) }
#endif
    };

    #region CachedTemplate
    /// <summary>
    /// A cache entry ties a conversation to the mobile login, shipment contract reference, document
    /// type and workflow engine it was built with.
    /// </summary>
    private sealed class CachedTemplate
    {
        private int ConversationId;
        private string MobileLogin;
        private string ShipmentContractReference;
        private CommunicationDocumentTypeEnum CommunicationDocumentType;
        private WorkflowEngine WorkflowEngine;
    }
    #endregion

    #region GeneratorEntry
    private sealed partial class GeneratorEntry
    {
        /// <summary>
        /// Never null once construction finishes, because the constructor rejects a null renderer
        /// before storing it.
        /// </summary>
        private TemplateRenderer m_Renderer;

        public GeneratorEntry(TemplateRenderer a_Renderer)
        {
            // Checking here makes a missing renderer fail while the placeholder table is being
            // built, not later when a message is rendered.
            if (a_Renderer == null)
            {
                throw new ArgumentNullException(StreamStateHolder.GetString(-2037968735));
            }
            this.SetRenderer(a_Renderer);
        }

        /// <summary>
        /// A renderer gets the workflow context, the mission and the culture, and returns the text
        /// that replaces its placeholder; the culture is passed in so the renderer can format for
        /// it.
        /// </summary>
        public delegate string TemplateRenderer(WorkflowContext a_Context, Mission a_Mission, CultureInfo a_Culture);
    }
    #endregion

    #region SmsContentGenerator
    public sealed partial class SmsContentGenerator : IStringContentGenerator
    {
        private string ShipmentContractReference;
        private string MobileLogin;
        private Mission Mission;
        private CommunicationDocumentTypeEnum CommunicationDocumentType;
        private SmsTemplate SmsTemplate;

        /// <summary>
        /// The template is fetched first and then rendered with this generator's mission and
        /// culture; the final true is passed to RenderContent on every call from here.
        /// </summary>
        public string Generate(WorkflowContext a_Context)
        {
            SmsTemplate smsTemplate = GetSmsTemplate();
            return RenderContent(a_Context, smsTemplate, GetMission(), GetCulture(), true);
        }
    }
    #endregion

    #region CommunicationSession
    /// <summary>
    /// A session carries the shipment contract reference, mobile login, mission and communication
    /// context for one exchange.
    /// </summary>
    internal sealed partial class CommunicationSession
    {
        private string ShipmentContractReference;
        private string MobileLogin;
        private Mission Mission;
        private CommunicationContext CommunicationContext;
    }
    #endregion
}
#endregion

#region AddressTypeFilters
internal static partial class AddressTypeFilters
{
    /// <summary>
    /// The request executor is static, so every caller of these filters shares one instance.
    /// </summary>
    private static RequestDispatcher.IRequestExecutor s_RequestExecutor;

    /// <summary>
    /// The address types are held as strings read through StreamStateHolder when the class
    /// initializes. The list keeps insertion order and does not reject duplicates.
    /// </summary>
    private static readonly ICollection<string> s_AddressTypes = new List<string>()
    {
        StreamStateHolder.GetString(-2038029583), StreamStateHolder.GetString(-2038029592), StreamStateHolder.GetString(-2038029597),
        StreamStateHolder.GetString(-2038029670), StreamStateHolder.GetString(-2038029683), StreamStateHolder.GetString(-2038029692),
        StreamStateHolder.GetString(-2038029633), StreamStateHolder.GetString(-2038029642), StreamStateHolder.GetString(-2038029655),
        StreamStateHolder.GetString(-2038029664), StreamStateHolder.GetString(-2038029733), StreamStateHolder.GetString(-2038029742),
        StreamStateHolder.GetString(-2038029755), StreamStateHolder.GetString(-2038029700), StreamStateHolder.GetString(-2038029705),
        StreamStateHolder.GetString(-2038029714), StreamStateHolder.GetString(-2038029727), StreamStateHolder.GetString(-2037958731),
        StreamStateHolder.GetString(-2038029800), StreamStateHolder.GetString(-2038029805), StreamStateHolder.GetString(-2038029814),
        StreamStateHolder.GetString(-2038029763), StreamStateHolder.GetString(-2038029772), StreamStateHolder.GetString(-2038029777),
        StreamStateHolder.GetString(-2038029786), StreamStateHolder.GetString(-2038029351), StreamStateHolder.GetString(-2038029360),
        StreamStateHolder.GetString(-2038029365), StreamStateHolder.GetString(-2038029374), StreamStateHolder.GetString(-2038029323),
        StreamStateHolder.GetString(-2038029332), StreamStateHolder.GetString(-2038029337), StreamStateHolder.GetString(-2038029410),
        StreamStateHolder.GetString(-2038029423), StreamStateHolder.GetString(-2038029432), StreamStateHolder.GetString(-2038029437),
        StreamStateHolder.GetString(-2038029382), StreamStateHolder.GetString(-2038029395), StreamStateHolder.GetString(-2038029404),
        StreamStateHolder.GetString(-2038029473), StreamStateHolder.GetString(-2038029482), StreamStateHolder.GetString(-2038029495),
        StreamStateHolder.GetString(-2038029504), StreamStateHolder.GetString(-2038029445), StreamStateHolder.GetString(-2038029454),
        StreamStateHolder.GetString(-2038029467), StreamStateHolder.GetString(-2038029540), StreamStateHolder.GetString(-2038029545),
        StreamStateHolder.GetString(-2038029554), StreamStateHolder.GetString(-2038029567), StreamStateHolder.GetString(-2038029512),
        StreamStateHolder.GetString(-2038029517), StreamStateHolder.GetString(-2038029526), StreamStateHolder.GetString(-2038027043),
        StreamStateHolder.GetString(-2038027052), StreamStateHolder.GetString(-2038027057), StreamStateHolder.GetString(-2038027066)
    };
}
#endregion

internal static class ProcessActionFilters
{
}

#region RequestApiRegistry
internal static partial class RequestApiRegistry
{
    /// <summary>
    /// The mobile, web, quai and orderer destinations each map to their own response provider; a
    /// destination without an entry here has no provider in this table, so adding a
    /// RequestApiDestinationEnum value needs a matching row.
    /// </summary>
    private static readonly FlowDictionary<RequestApiDestinationEnum, ResponseProvider> s_ResponseProviders = new FlowDictionary<RequestApiDestinationEnum, ResponseProvider>()
    {
#if OTHER_VERSION // the driver session holds no customer code of its own
        { RequestApiDestinationEnum.DispatchMobile, new ResponseProvider(CachedDelegates.GetMobileResponse) },
#endif
        { RequestApiDestinationEnum.DispatchWeb, new ResponseProvider(CustomerViewCache.GetWebResponse) },
#if OTHER_VERSION // the quai session holds no customer code
        { RequestApiDestinationEnum.DispatchQuai, new ResponseProvider(TextClosureHolder.GetQuaiResponse) },
#endif
        { RequestApiDestinationEnum.DispatchOrderer, new ResponseProvider(CustomerQueries.GetOrdererResponse) }
    };

#if OTHER_VERSION // resolvers whose holders (CachedDelegates, CustomerViewCache, TextClosureHolder, CustomerQueries, UserQueries) exist nowhere; nothing reads these tables
    private static readonly FlowDictionary<RequestApiDestinationEnum, OrdererResolver> s_OrdererResolvers = new FlowDictionary<RequestApiDestinationEnum, OrdererResolver>()
    {
        { RequestApiDestinationEnum.DispatchMobile, new OrdererResolver(CachedDelegates.ResolveMobileOrderer) },
        { RequestApiDestinationEnum.DispatchWeb, new OrdererResolver(CustomerViewCache.ResolveWebOrderer) },
        { RequestApiDestinationEnum.DispatchQuai, new OrdererResolver(TextClosureHolder.GetQuaiResponse) },
        { RequestApiDestinationEnum.DispatchOrderer, new OrdererResolver(CustomerQueries.ResolveOrderer) }
    };

    /// <summary>
    /// Only the user and orderer destinations resolve users, and the orderer destination is the
    /// only one present in the response, orderer and user tables alike.
    /// </summary>
    private static readonly FlowDictionary<RequestApiDestinationEnum, UserResolver> s_UserResolvers = new FlowDictionary<RequestApiDestinationEnum, UserResolver>()
    {
        { RequestApiDestinationEnum.DispatchUser, new UserResolver(UserQueries.ResolveUser) },
        { RequestApiDestinationEnum.DispatchOrderer, new UserResolver(CustomerQueries.ResolveUser) }
    };

    /// <summary>
    /// Mobile resolution exists for the mobile destination alone; every other destination has no
    /// entry here.
    /// </summary>
    private static readonly FlowDictionary<RequestApiDestinationEnum, MobileResolver> s_MobileResolvers = new FlowDictionary<RequestApiDestinationEnum, MobileResolver>()
    {
        { RequestApiDestinationEnum.DispatchMobile, new MobileResolver(CachedDelegates.ResolveMobile) }
    };
#endif

    /// <summary>
    /// Resolvers take a raw value plus the workflow context and return the resolved string, while a
    /// response provider takes only the context and returns a WorkflowResponse wrapping a string.
    /// </summary>
    internal delegate WorkflowResponse<string> ResponseProvider(WorkflowContext a_Context);
    internal delegate string MobileResolver(string a_Value, WorkflowContext a_Context);
    internal delegate string UserResolver(string a_Value, WorkflowContext a_Context);
    internal delegate string OrdererResolver(string a_Value, WorkflowContext a_Context);
}
#endregion

internal static partial class ShipmentReferenceConversion
{
}

internal static partial class MissionCleanup
{
}

#region HandlerRegistry
#if OTHER_VERSION // handler delegate type DestinationHandlerRegistry exists nowhere, Handle absent, no caller: see notes/engine-core-2.md
internal static partial class HandlerRegistry
{
    /// <summary>
    /// The handler table maps a string key to its handler delegate. It is static readonly, so the
    /// table object is fixed after initialization, although its entries are not protected by that.
    /// </summary>
    internal static readonly FlowDictionary<string, DestinationHandlerRegistry.HandlerDelegate> Handlers = new FlowDictionary<string, DestinationHandlerRegistry.HandlerDelegate>()
    {
        { StreamStateHolder.GetString(-2037944958), new DestinationHandlerRegistry.HandlerDelegate(Handle) }
    };
}
#endif
#endregion

internal static class StringCombiners
{
}

internal static partial class PackageRequestFilters
{
}
