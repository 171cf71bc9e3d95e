/*
 * Three sealed RequestHandlerBase subclasses, each holding its own private static
 * RequestDispatcher.IRequestExecutor field.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239

internal sealed partial class PrimaryRequestHandler : RequestHandlerBase
{
    /// <summary>
    /// Static, so one value is shared by every PrimaryRequestHandler instance but not by the other
    /// two handler classes.
    /// </summary>
    private static RequestDispatcher.IRequestExecutor executor;
}

internal sealed partial class SecondaryRequestHandler : RequestHandlerBase
{
    private static RequestDispatcher.IRequestExecutor executor;
}

internal sealed partial class TertiaryRequestHandler : RequestHandlerBase
{
    private static RequestDispatcher.IRequestExecutor executor;
}
