/*
 * Wraps a decimal in a nullable reference type so that doubles, floats, integers, strings and
 * boxed objects can be mixed freely, with a null reference standing for a missing or NaN value.
 * Implicit operators convert in and out, and the arithmetic, comparison, IComparable and
 * IConvertible members work on the wrapped decimal. Text enters through TryParseString or the
 * string operator, which read a comma as the decimal point under the invariant culture. Text
 * leaves through the string operator, which ToString, IConvertible.ToString and the JSON converter
 * reuse. TryGetFromObject is the one gate for boxed values, shared by Equals, CompareTo,
 * FromObject and JSON reading.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TorreRix.Engine.Core
{
    /// <summary>
    /// Routes Json.NET through the nested converter, so a value is written as a JSON string
    /// produced by ToString rather than as a JSON number.
    /// </summary>
    [JsonConverter(typeof(FlowNumericJsonConverter))]
    public sealed class FlowNumeric : IComparable, IComparable<FlowNumeric>, IConvertible, IEquatable<FlowNumeric>, IXmlSerializable
    {
        /// <summary>
        /// Zero, MinValue and MaxValue are built through the implicit int and decimal operators, so
        /// MinValue and MaxValue span exactly the decimal range.
        /// </summary>
        public static readonly FlowNumeric Zero = 0;
        public static readonly FlowNumeric MinValue = decimal.MinValue;
        public static readonly FlowNumeric MaxValue = decimal.MaxValue;
        // A decimal has no NaN: a double NaN converts to a null reference.
        public static readonly FlowNumeric NaN = double.NaN;
        public XmlSchema GetSchema()
        {
            // IXmlSerializable allows a null schema; XmlSerializer then relies only on ReadXml and
            // WriteXml.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads the element's text as an xs:decimal and moves the reader past the element, as
            // IXmlSerializable requires of ReadXml.
            Value = reader.ReadElementContentAsDecimal();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteValue(Value);
        }

        [DebuggerHidden]
        public static implicit operator FlowNumeric(short value) { return new FlowNumeric { Value = value }; }
        [DebuggerHidden]
        public static implicit operator FlowNumeric(ushort value) { return new FlowNumeric { Value = value }; }
        [DebuggerHidden]
        public static implicit operator FlowNumeric(uint value) { return new FlowNumeric { Value = value }; }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator FlowNumeric(int value) { return new FlowNumeric { Value = value }; }
        [DebuggerHidden]
        public static implicit operator FlowNumeric(byte value) { return new FlowNumeric { Value = value }; }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator int(FlowNumeric value)
        {
            // The cast truncates toward zero, so 2.7 gives 2 and -2.7 gives -2, and it throws
            // OverflowException outside the int range; a null reference gives 0.
            return value == null ? 0 : (int)value.Value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator FlowNumeric(int? value)
        {
            // A null int? maps to a null reference instead of 0, unlike the conversion to plain
            // int.
            return value == null ? (FlowNumeric)null : new FlowNumeric { Value = value.Value };
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator int?(FlowNumeric value)
        {
            return value == null ? (int?)null : (int)value.Value;
        }
        [DebuggerHidden]
        public static implicit operator short?(FlowNumeric value)
        {
            return value == null ? (short?)null : (short)value.Value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool TryParseString(string value, out FlowNumeric numeric)
        {
            string s = value;
            if (s.IsNullOrWhiteSpace())
            {
                numeric = null;
                return false;
            }
            // A comma is always taken as the decimal point before invariant parsing, so "1,5"
            // parses as 1.5.
            s = s.Replace(',', '.');
            // NumberStyles.Any also admits surrounding whitespace, a sign and an exponent, so "
            // -1e3 " yields -1000.
            if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal dec))
            {
                numeric = dec;
                return true;
            }
            numeric = null;
            return false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator FlowNumeric(string value)
        {
            // Unlike TryParseString, this conversion returns null for blank input but lets
            // decimal.Parse throw FormatException on text that is not a number.
            string s = value;
            if (s.IsNullOrWhiteSpace())
            {
                return null;
            }
            s = s.Replace(',', '.');
            return decimal.Parse(s, NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator string(FlowNumeric value)
        {
            if (value == null)
            {
                return null;
            }
            // Whole values skip the other formatter and use the "0" format, so 5.00M becomes "5"
            // while 2.50M, which has a fraction, goes to ToStringUsingEnglishCulture.
            if (value.HaveFloatingPoint)
            {
                return value.Value.ToStringUsingEnglishCulture();
            }
            return value.Value.ToString("0", CultureInfo.InvariantCulture);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator FlowNumeric(decimal? value)
        {
            return value == null ? (FlowNumeric)null : new FlowNumeric { Value = value.Value };
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator decimal?(FlowNumeric value)
        {
            return value == null ? (decimal?)null : value.Value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator FlowNumeric(decimal value) { return new FlowNumeric { Value = value }; }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator decimal(FlowNumeric value)
        {
            // Conversion to plain decimal is delegated to GetDecimal; the comparison, arithmetic
            // and Compare members all reach the decimal through it.
            return value.GetDecimal();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator FlowNumeric(double value)
        {
            // A decimal cannot hold NaN, so NaN becomes a null reference; infinities and values
            // beyond the decimal range make the cast below throw OverflowException.
            if (double.IsNaN(value))
            {
                return null;
            }
            return new FlowNumeric { Value = (decimal)value };
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator double(FlowNumeric value)
        {
            // A null reference converts to 0 here, so a NaN that went in as null comes back out as
            // 0 rather than NaN.
            return value == null ? 0 : (double)value.Value;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator FlowNumeric(float value)
        {
            if (float.IsNaN(value))
            {
                return null;
            }
            // The float is widened and cast to decimal, so it keeps only the float's precision.
            return new FlowNumeric { Value = (decimal)value };
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public static implicit operator float(FlowNumeric value)
        {
            return value == null ? 0 : (float)value.Value;
        }

        [DebuggerHidden]
        public static bool operator ==(FlowNumeric a, double b) { return b.NearlyEqual(a); }
        [DebuggerHidden]
        public static bool operator !=(FlowNumeric a, double b) { return !b.NearlyEqual(a); }
        [DebuggerHidden]
        public static bool operator ==(FlowNumeric a, float b) { return DoubleExtensions.NearlyEqual(b, a); }
        [DebuggerHidden]
        public static bool operator !=(FlowNumeric a, float b) { return !DoubleExtensions.NearlyEqual(b, a); }

        // An int literal matches the float, double and FlowNumeric operators alike; this one
        // takes it, treating null as 0 like the double and float ones.
        [DebuggerHidden]
        public static bool operator ==(FlowNumeric a, int b) { return a.GetDecimal() == b; }
        [DebuggerHidden]
        public static bool operator !=(FlowNumeric a, int b) { return a.GetDecimal() != b; }

        [DebuggerHidden]
        public static bool operator ==(FlowNumeric a, FlowNumeric b)
        {
            // ReferenceEquals is used so the null checks do not recurse into this operator; two
            // nulls are equal and one null against a value is not.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return ReferenceEquals(a, null) && ReferenceEquals(b, null);
            }
            // Decimal equality is numeric, so 1.0M and 1.00M compare equal despite their different
            // scales.
            return a.Value == b.Value;
        }

        [DebuggerHidden]
        public static bool operator !=(FlowNumeric a, FlowNumeric b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return !ReferenceEquals(a, null) || !ReferenceEquals(b, null);
            }
            return a.Value != b.Value;
        }

        [DebuggerHidden]
        public static bool operator <(FlowNumeric a, FlowNumeric b) { return a.GetDecimal() < b.GetDecimal(); }
        [DebuggerHidden]
        public static bool operator >(FlowNumeric a, FlowNumeric b) { return a.GetDecimal() > b.GetDecimal(); }
        [DebuggerHidden]
        public static bool operator <=(FlowNumeric a, FlowNumeric b) { return a.GetDecimal() <= b.GetDecimal(); }
        [DebuggerHidden]
        public static bool operator >=(FlowNumeric a, FlowNumeric b) { return a.GetDecimal() >= b.GetDecimal(); }

        /// <summary>
        ///  Determines whether the given object holds the same value as this <see cref="FlowNumeric"/>.
        /// </summary>
        /// <param name="obj">Object with which to compare.</param>
        /// <returns>Boolean flag indicating whether the given parameter instance and <see cref="FlowNumeric"/> have same values.</returns>
        [DebuggerHidden]
        public override bool Equals(object obj)
        {
            // A null obj passes TryGetFromObject with a null result, and since this is never null,
            // the comparison below then returns false.
            if (!TryGetFromObject(obj, out FlowNumeric numeric))
            {
                return false;
            }
            return this == numeric;
        }

        [DebuggerHidden]
        public override int GetHashCode()
        {
            // Decimal hashing is consistent with decimal equality, so 1.0M and 1.00M hash alike,
            // matching the == operator that Equals uses.
            return Value.GetHashCode();
        }

        [DebuggerHidden]
        public static FlowNumeric operator +(FlowNumeric a, FlowNumeric b) { return a.GetDecimal() + b.GetDecimal(); }
        [DebuggerHidden]
        public static FlowNumeric operator -(FlowNumeric a, FlowNumeric b) { return a.GetDecimal() - b.GetDecimal(); }
        [DebuggerHidden]
        public static FlowNumeric operator *(FlowNumeric a, FlowNumeric b) { return a.GetDecimal() * b.GetDecimal(); }
        [DebuggerHidden]
        public static FlowNumeric operator /(FlowNumeric a, FlowNumeric b) { return a.GetDecimal() / b.GetDecimal(); }
        [DebuggerHidden]
        public static FlowNumeric operator %(FlowNumeric a, FlowNumeric b) { return a.GetDecimal() % b.GetDecimal(); }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerHidden]
        public override string ToString()
        {
            // Uses the implicit string operator, so a whole value prints without a fraction.
            return this;
        }

        [DebuggerHidden]
        public int CompareTo(object obj)
        {
            // FromObject throws ArgumentException for types TryGetFromObject does not accept, so
            // comparing against such an object throws rather than returning an order.
            return Compare(this, FromObject(obj));
        }

        /// <summary>
        ///  Compares two objects of type FlowNumeric, determines which one is bigger.
        /// </summary>
        /// <param name="a">The first FlowNumeric object.</param>
        /// <param name="b">The second FlowNumeric object.</param>
        /// <returns>Returns 0 if the parameters are equal, 1 if a>b, -1 if a<b.</returns>
        [DebuggerHidden]
        public static int Compare(FlowNumeric a, FlowNumeric b)
        {
            // Both arguments go through the implicit decimal operator, so the result matches the
            // ordering operators.
            return decimal.Compare(a, b);
        }


        /// <summary>
        ///   Converts <see cref="object"/> into <see cref="FlowNumeric"/> or throws <see cref="ArgumentException"/>
        /// </summary>
        /// <param name="obj">Object to convert.</param>
        /// <returns>New instance with specified value.</returns>
        /// <exception cref="ArgumentException"/>
        [DebuggerHidden]
        public static FlowNumeric FromObject(object obj)
        {
            if (!TryGetFromObject(obj, out FlowNumeric numeric))
            {
                // FromObject is the throwing form of TryGetFromObject and is used by
                // CompareTo(object) and JSON reading.
                throw new ArgumentException(l.bf(-714327989));
            }
            return numeric;
        }

        /// <summary>
        ///   Converts <see cref="object"/> into <see cref="FlowNumeric"/>
        /// </summary>
        /// <param name="obj">Object to convert.</param>
        /// <param name="numeric">Output value.</param>
        [DebuggerHidden]
        public static bool TryGetFromObject(object obj, out FlowNumeric numeric)
        {
            // Boxed values must match one of these exact types; a boxed long, for example, is not
            // listed and yields false, which is why the JSON converter handles long itself.
            if (obj == null) numeric = null;
            else if (obj is double) numeric = (double)obj;
            else if (obj is float) numeric = (float)obj;
            else if (obj is decimal) numeric = (decimal)obj;
            else if (obj is int) numeric = (int)obj;
            else if (obj is uint) numeric = (uint)obj;
            else if (obj is short) numeric = (short)obj;
            else if (obj is ushort) numeric = (ushort)obj;
            else if (obj is byte) numeric = (byte)obj;
            else if (obj is FlowNumeric) numeric = (FlowNumeric)obj;
            else if (obj is string) return TryParseString((string)obj, out numeric);
            else
            {
                numeric = null;
                return false;
            }
            return true;
        }

        [DebuggerHidden]
        public int CompareTo(FlowNumeric other)
        {
            return Compare(this, other);
        }

        [DebuggerHidden]
        public TypeCode GetTypeCode()
        {
            return TypeCode.Decimal;
        }

        [DebuggerHidden]
        public bool ToBoolean(IFormatProvider provider)
        {
            // Any non-zero value, including fractions such as 0.1, converts to true.
            return Value != 0.0M;
        }

        [DebuggerHidden]
        public byte ToByte(IFormatProvider provider)
        {
            return (byte)Value;
        }

        [DebuggerHidden]
        public char ToChar(IFormatProvider provider)
        {
            // Goes through int first, so the fraction is truncated before the char cast.
            return (char)(int)Value;
        }

        [DebuggerHidden]
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new NotSupportedException();
        }

        [DebuggerHidden]
        public decimal ToDecimal(IFormatProvider provider)
        {
            return (decimal)this;
        }

        [DebuggerHidden]
        public double ToDouble(IFormatProvider provider)
        {
            return (double)this;
        }

        [DebuggerHidden]
        public short ToInt16(IFormatProvider provider)
        {
            try
            {
                // The signed conversions saturate: a value of 40000 gives short.MaxValue instead
                // of an exception, and fractions are truncated toward zero.
                return (short)Value;
            }
            catch (OverflowException)
            {
                if (Value < 0)
                {
                    return short.MinValue;
                }
                else
                {
                    return short.MaxValue;
                }
            }
        }

        [DebuggerHidden]
        public int ToInt32(IFormatProvider provider)
        {
            try
            {
                return (int)Value;
            }
            catch (OverflowException)
            {
                if (Value < 0)
                {
                    return int.MinValue;
                }
                else
                {
                    return int.MaxValue;
                }
            }
        }

        [DebuggerHidden]
        public long ToInt64(IFormatProvider provider)
        {
            try
            {
                return (long)Value;
            }
            catch (OverflowException)
            {
                if (Value < 0)
                {
                    return long.MinValue;
                }
                else
                {
                    return long.MaxValue;
                }
            }
        }

        [DebuggerHidden]
        public sbyte ToSByte(IFormatProvider provider)
        {
            try
            {
                return (sbyte)Value;
            }
            catch (OverflowException)
            {
                if (Value < 0)
                {
                    return sbyte.MinValue;
                }
                else
                {
                    return sbyte.MaxValue;
                }
            }
        }

        [DebuggerHidden]
        public float ToSingle(IFormatProvider provider)
        {
            return (float)this;
        }

        [DebuggerHidden]
        public string ToString(IFormatProvider provider)
        {
            return (string)this;
        }

        [DebuggerHidden]
        public object ToType(Type conversionType, IFormatProvider provider)
        {
            // Only double, float, decimal and FlowNumeric are supported targets; any other type
            // throws NotSupportedException naming that type.
            if (conversionType == typeof(double))
            {
                return (double)this;
            }
            else if (conversionType == typeof(float))
            {
                return (float)this;
            }
            else if (conversionType == typeof(decimal))
            {
                return this.Value;
            }
            else if (conversionType == typeof(FlowNumeric))
            {
                return this;
            }
            throw new NotSupportedException(conversionType.FullName);
        }

        [DebuggerHidden]
        public ushort ToUInt16(IFormatProvider provider)
        {
            // Unlike the signed conversions, the unsigned ones cast directly and throw
            // OverflowException for negative or too-large values.
            return (ushort)Value;
        }

        [DebuggerHidden]
        public uint ToUInt32(IFormatProvider provider)
        {
            return (uint)Value;
        }

        [DebuggerHidden]
        public ulong ToUInt64(IFormatProvider provider)
        {
            return (ulong)Value;
        }

        [DebuggerHidden]
        public bool Equals(FlowNumeric other)
        {
            return this == other;
        }

        [DebuggerHidden]
        [XmlIgnore, JsonIgnore]
        public FlowNumeric Abs
        {
            get
            {
                // Returns a new instance, leaving this one unchanged; Truncate below does the
                // same.
                return new FlowNumeric { Value = Math.Abs(Value) };
            }
        }

        [DebuggerHidden]
        [XmlIgnore, JsonIgnore]
        public FlowNumeric Truncate
        {
            get
            {
                // Drops the fraction toward zero, so 2.7 gives 2 and -2.7 gives -2.
                return new FlowNumeric { Value = Math.Truncate(Value) };
            }
        }

        [DebuggerHidden]
        [XmlIgnore, JsonIgnore]
        public bool HaveFloatingPoint
        {
            get
            {
                return FloatingPoint(Value);
            }
        }

        /// <summary>
        /// The wrapped number; it is settable so the conversion operators' initializers and ReadXml
        /// can fill it.
        /// </summary>
        public decimal Value { get; set; }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static bool FloatingPoint(decimal a) => a % decimal.One != decimal.Zero;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]        
        internal static FlowNumeric Round(decimal a, int digits)
        {
            // A negative digit count throws ArgumentException.
            if (digits < 0)
            {
                throw new ArgumentException(l.bf(-714327905));
            }
            // The power of ten is computed in double and then cast, which throws OverflowException
            // once it exceeds the decimal range, for instance at 29 digits.
            var pow = (decimal)Math.Pow(10, digits);
            // Math.Round on a decimal rounds halves to even: 2.345 with 2 digits gives 234.5,
            // which rounds to 234 and returns 2.34, whereas 2.355 gives 236 and returns 2.36.
            return Math.Round(a * pow) / pow;
        }

        internal static FlowNumeric RoundRule_IfFirstNumeralAfterPointIsFive(decimal a, int digits)
        {
            // Zero and a digit count below 1 return the input unchanged, so 0 digits performs no
            // rounding here, unlike Round.
            if (a == decimal.Zero || digits < 1)
            {
                return a;
            }
            var pow = (decimal)Math.Pow(10, digits);
            // Adding 0.5 and flooring rounds halves upward toward positive infinity: 2.345 with 2
            // digits becomes 234.5 + 0.5 = 235, giving 2.35, while -2.345 becomes -234.5 + 0.5 =
            // -234, giving -2.34.
            return Math.Floor(a * pow + 0.5M) / pow;
        }

        public class FlowNumericJsonConverter : JsonConverter
        {
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                if (value == null)
                {
                    writer.WriteNull();
                    return;
                }
                // value.ToString dispatches to FlowNumeric.ToString, so the output is the string
                // form from the implicit string operator, such as "5" or a fractional string.
                writer.WriteValue(value.ToString());
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                {
                    return null;
                }
                // Json.NET hands integer tokens over as long, which TryGetFromObject does not
                // accept, so they are converted here before falling back to FromObject.
                if (reader.Value is long)
                {
                    return (FlowNumeric)(decimal)(long)reader.Value;
                }
                // String tokens are parsed by TryParseString and floating tokens take the double
                // branch; any other token, such as a boolean, makes FromObject throw
                // ArgumentException.
                return FromObject(reader.Value);
            }

            public override bool CanWrite
            {
                get { return true; }
            }

            public override bool CanConvert(Type objectType)
            {
                // The converter accepts any type it is asked about, so every conversion it
                // performs goes through ReadJson and WriteJson above.
                return true;
            }
        }
    }
}
