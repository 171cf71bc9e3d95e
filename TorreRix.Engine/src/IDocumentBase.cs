/// <summary>
/// Request settings for a document: URL, HTTP method, timeout, and whether the wait screen can be
/// cancelled.
/// </summary>
internal interface IDocumentBase
{
    string Url { get; set; }

    string HttpMethod { get; set; }

    int TimeoutInSeconds { get; set; }

    bool WaitScreenWithCancelButton { get; set; }
}
