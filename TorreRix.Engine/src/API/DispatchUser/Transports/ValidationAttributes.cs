using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
    /// <summary>
    /// The property is required (not null, not an empty string) when the property named
    /// otherProperty holds otherValue. Several on one property combine: it is required when every
    /// one of them holds, e.g. [RequiredIf("Fax", null)][RequiredIf("Phone", null)] requires it when
    /// neither a fax nor a phone is given.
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
            if (value != null && value as string != string.Empty)
                return ValidationResult.Success;
            var property = validationContext.MemberName == null ? null : validationContext.ObjectType.GetProperty(validationContext.MemberName);
            var conditions = property?.GetCustomAttributes<RequiredIfAttribute>().ToList() ?? new[] { this }.ToList();
            if (!conditions.All(condition => Equals(validationContext.ObjectType.GetProperty(condition.OtherProperty)?.GetValue(validationContext.ObjectInstance), condition.OtherValue)))
                return ValidationResult.Success;
            return new ValidationResult($"{validationContext.MemberName} is required when {string.Join(", ", conditions.Select(c => c.OtherProperty))} are {OtherValue ?? "null"}.", new[] { validationContext.MemberName });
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
