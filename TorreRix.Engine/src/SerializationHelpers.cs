/*
 * Declares a delegate that writes a web service call into a StringBuilder, a code-and-message
 * error holder, and four interfaces. Each interface extends IdentityContract and adds one
 * property, so option classes can mix Enabled, Payload, Schedule and Span.
 */
using System.Text;

internal static partial class SerializationHelpers
{
    /// <summary>
    /// The caller supplies the StringBuilder, and the delegate appends to it rather than returning
    /// text.
    /// </summary>
    internal delegate void TextWriterAction(RequestDispatcher.WebServiceCall call, StringBuilder builder);

    internal sealed partial class ProblemError
    {
        private string code;
        private string message;
    }

    internal interface IToggleable : IdentityContract
    {
        bool Enabled { get; set; }
    }

    internal interface IPayloadHolder : IdentityContract
    {
        object Payload { get; set; }
    }

    internal interface ISchedulable : IdentityContract
    {
        PaginationState Schedule { get; set; }
    }

    internal interface IRanged : IdentityContract
    {
        CodeListHolder Span { get; set; }
    }
}
