using System;
using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
    /// <summary>
    /// The property is required (not null, not an empty string) when the property named
    /// otherProperty holds otherValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class RequiredIfAttribute : ValidationAttribute
    {
        public RequiredIfAttribute(string otherProperty, object otherValue)
        {
            OtherProperty = otherProperty;
            OtherValue = otherValue;
        }

        public string OtherProperty { get; }

        public object OtherValue { get; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var other = validationContext.ObjectType.GetProperty(OtherProperty)?.GetValue(validationContext.ObjectInstance);
            if (Equals(other, OtherValue) && (value == null || value as string == string.Empty))
                return new ValidationResult($"{validationContext.MemberName} is required when {OtherProperty} is {OtherValue ?? "null"}.");
            return ValidationResult.Success;
        }
    }

    /// <summary>
    /// An empty string in this property is not validated (it stands for no value).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SkipEmptyStringValidationAttribute : Attribute
    {
    }
}
