using System.Xml.Serialization;
using TorreRix.Engine.Core.Attributes;

/// <summary>
/// This static class declares no members.
/// </summary>
internal static partial class NameCapture
{
}
