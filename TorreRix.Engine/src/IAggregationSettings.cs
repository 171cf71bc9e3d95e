/*
 * Aggregation settings contract that extends IIteratorSettings, so every implementer also exposes
 * IteratorSource. Most of its members are strings; the rest are four bools and two sort enums.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using TorreRix.Engine;

internal interface IAggregationSettings : IIteratorSettings
{
    string FilterBy { get; set; }

    /// <summary>
    /// Included and excluded values are separate properties, so both can be set at once, and the
    /// interface sets no precedence between them.
    /// </summary>
    string FilteredValuesIncluded { get; set; }

    string FilteredValuesExcluded { get; set; }

    string GroupBy { get; set; }

    bool ExcludeEmptyGroupName { get; set; }

    string MinMaxDefault { get; set; }

    string SumBy { get; set; }

    string MinBy { get; set; }

    string MaxBy { get; set; }

    string AvgBy { get; set; }

    string SortBy { get; set; }

    string MergeBy { get; set; }

    bool SkipEmptyMerge { get; set; }

    string FromCollection { get; set; }

    string MergeSeparator { get; set; }

    SortDirectionEnum SortOrder { get; set; }

    TorreRix.Engine.Enums.SortTypeEnum SortType { get; set; }

    string OnBeforeFilteringItems { get; set; }

    bool ReturnItemCount { get; set; }

    bool UseContainsForFilter { get; set; }
}
