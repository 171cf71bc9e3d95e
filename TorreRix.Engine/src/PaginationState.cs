/*
 * Sealed partial class holding three int indexes that start at 0 and two string lists that start
 * null.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Collections.Generic;

internal sealed partial class PaginationState
{
    private int firstIndex;
    private int secondIndex;
    private int thirdIndex;
    private List<string> firstValues;
    private List<string> secondValues;
}
