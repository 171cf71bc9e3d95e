/*
 * Comparison settings: string LeftOperand and RightOperand, a CompareMode, an OperandType and a
 * single char OperandSeparator that holds exactly one character.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine;
using TorreRix.Engine.Core.Attributes;

internal interface IOperandComparison
{
    string LeftOperand { get; set; }

    CompareMode CompareMode { get; set; }

    string RightOperand { get; set; }

    char OperandSeparator { get; set; }

    OperandType OperandType { get; set; }
}
