/// <summary>
/// Holds one static FlowDictionary from string keys to int values, plus a two-bool nested class.
/// </summary>
internal static class StoreCaches
{
    private static readonly TorreRix.Engine.Core.FlowDictionary<string, int> updateCounts = new TorreRix.Engine.Core.FlowDictionary<string, int>();

    private sealed class FlagPair
    {
        private bool first;

        private bool second;
    }
}
