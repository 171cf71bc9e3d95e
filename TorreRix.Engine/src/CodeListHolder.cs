/*
 * Sealed wrapper around one private List<string> field, which stays null until something assigns
 * it.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using System.Collections.Generic;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using Newtonsoft.Json;

internal sealed class CodeListHolder
{
    private List<string> fields;
}
