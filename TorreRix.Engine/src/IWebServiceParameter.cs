/*
 * Web service endpoint settings with two relay access keys. Debug is the only settable property,
 * and SwapAzureSharedAccessKey is the only method that changes state.
 */
namespace TorreRix.Engine
{
    public interface IWebServiceParameter
    {
        RequestApiDestinationEnum ApiIdentifier { get; }
        string BaseUrl { get; }
        string EndPoint { get; }
        bool Debug { get; set; }

        string AzureRelayPrimarySharedAccessKey { get; }

        string AzureRelaySecondarySharedAccessKey { get; }

        string AzureRelayBaseUrl { get; }

        void SwapAzureSharedAccessKey();
    }
}
