using System.IO;
using System.Text;

/// <seealso cref="System.IO.StringWriter" />
internal sealed class Utf8StringWriter : StringWriter {
    /// <summary>
    /// When overridden in a derived class, returns the <see cref="T:System.Text.Encoding" /> in which the output is written.
    /// </summary>
    /// <value>
    /// The encoding.
    /// </value>
    public override Encoding Encoding {
        // Always reports UTF-8 instead of the base writer's UTF-16, so XML written through it
        // declares encoding="utf-8".
        get { return Encoding.UTF8; }
    }
}
