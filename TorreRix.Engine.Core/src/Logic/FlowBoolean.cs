using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Globalization;

namespace TorreRix.Engine.Core
{
    /// <summary>
    /// Boolean value of the engine. It converts to and from bool, bool? and text; a null reference
    /// stands for an unset value and converts to false.
    /// </summary>
    public sealed class FlowBoolean : IEquatable<FlowBoolean>
    {
        private const string TrueString = "True";
        public const string FalseString = "False";

        // New instances each time, since Value can be set.
        public static FlowBoolean True { get { return new FlowBoolean { Value = true }; } }
        public static FlowBoolean False { get { return new FlowBoolean { Value = false }; } }
        public static FlowBoolean TrueValue { get { return True; } }

        public bool Value { get; set; }

        [DebuggerHidden]
        public static implicit operator FlowBoolean(bool value) { return new FlowBoolean { Value = value }; }

        [DebuggerHidden]
        public static implicit operator bool(FlowBoolean value) { return value != null && value.Value; }

        [DebuggerHidden]
        public static implicit operator FlowBoolean(bool? value) { return value == null ? (FlowBoolean)null : new FlowBoolean { Value = value.Value }; }

        [DebuggerHidden]
        public static implicit operator bool?(FlowBoolean value) { return value == null ? (bool?)null : value.Value; }

        /// <summary>
        /// Blank text gives a null reference; text that is no boolean throws FormatException.
        /// </summary>
        [DebuggerHidden]
        public static implicit operator FlowBoolean(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            if (!TryParse(value, out bool result))
            {
                throw new FormatException(value);
            }
            return result;
        }

        [DebuggerHidden]
        public static implicit operator string(FlowBoolean value)
        {
            return value == null ? null : (value.Value ? TrueString : FalseString);
        }

        [DebuggerHidden]
        public static FlowBoolean operator !(FlowBoolean value) { return !(bool)value; }

        [DebuggerHidden]
        public static bool operator ==(FlowBoolean a, FlowBoolean b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return ReferenceEquals(a, null) && ReferenceEquals(b, null);
            }
            return a.Value == b.Value;
        }

        [DebuggerHidden]
        public static bool operator !=(FlowBoolean a, FlowBoolean b) { return !(a == b); }

        /// <summary>
        /// "true"/"false" in any case and "1"/"0", surrounding spaces ignored.
        /// </summary>
        private static bool TryParse(string value, out bool result)
        {
            string s = value.Trim();
            if (bool.TryParse(s, out result))
            {
                return true;
            }
            if (s == "1" || s == "0")
            {
                result = s == "1";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Blank or unreadable text gives false.
        /// </summary>
        public static FlowBoolean FromString(string value)
        {
            return FromString(value, false);
        }

        /// <summary>
        /// Blank or unreadable text gives defaultValue.
        /// </summary>
        public static FlowBoolean FromString(string value, FlowBoolean defaultValue)
        {
            if (!string.IsNullOrWhiteSpace(value) && TryParse(value, out bool result))
            {
                return result;
            }
            return defaultValue;
        }

        /// <summary>
        /// Converts a FlowBoolean, bool, text or number; null gives a null reference. Any other type
        /// throws ArgumentException.
        /// </summary>
        public static FlowBoolean FromObject(object obj)
        {
            if (obj == null) return null;
            if (obj is FlowBoolean) return (FlowBoolean)obj;
            if (obj is bool) return (bool)obj;
            if (obj is string) return (FlowBoolean)(string)obj;
            if (obj is FlowNumeric) return ((FlowNumeric)obj).Value != 0;
            if (obj is IConvertible && obj.GetType().IsPrimitive) return Convert.ToBoolean(obj, CultureInfo.InvariantCulture);
            throw new ArgumentException(obj.GetType().FullName);
        }

        public bool Equals(FlowBoolean other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            if (obj is FlowBoolean || obj is bool)
            {
                return this == FromObject(obj);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public override string ToString()
        {
            return this;
        }
    }
}
