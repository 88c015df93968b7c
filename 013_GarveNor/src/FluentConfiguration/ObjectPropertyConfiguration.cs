/*
 * Describes one property of a configured type, built from a lambda such as x => x.Name. The lambda
 * is compiled into a getter and its PropertyInfo is kept for writes. The non-generic base lets
 * callers get and set values on untyped instances. SetPropertyValue coerces loosely typed input,
 * such as strings and Json.NET tokens, to the property's type before assigning. Equality and
 * hashing rest only on the PropertyInfo.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using GarveNor.CodeContracts;
using GarveNor.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GarveNor.FluentConfiguration
{
    public abstract class ObjectPropertyConfiguration : IObjectPropertyConfiguration
    {
        public abstract object GetPropertyValue(object instance);
        public abstract void SetPropertyValue(object instance, object value);
        public abstract Type PropertyType { get; }
        public abstract string PropertyName { get; }
        public abstract string PropertyExpression { get; }
    }

    public abstract class ObjectPropertyConfiguration<T, TValue, TConfiguration> : ObjectPropertyConfiguration, IEquatable<ObjectPropertyConfiguration<T, TValue, TConfiguration>> where T : class
    {
        protected readonly Func<T, TValue> get;
        protected readonly PropertyInfo propertyInfo;
        protected readonly TConfiguration objectConfiguration;

        private string propertyExpression;

        protected ObjectPropertyConfiguration(Expression<Func<T, TValue>> expression)
        {
            Guard.IsNotNull(expression, nameof(expression));

            (get, propertyInfo) = DissectExpression(expression);
            propertyExpression = expression.GetExpressionPathAsString();
        }

        protected ObjectPropertyConfiguration(Expression<Func<T, TValue>> expression, TConfiguration objectConfiguration) : this(expression)
        {
            this.objectConfiguration = objectConfiguration;
        }

        protected static (Func<TObject, TObjectValue> get, PropertyInfo propertyInfo) DissectExpression<TObject, TObjectValue>(Expression<Func<TObject, TObjectValue>> expression)
        {
            Guard.IsNotNull(expression, nameof(expression));

            // Only a direct member access is accepted. A method call or a conversion such as x =>
            // (object)x.Id is rejected.
            if (!(expression.Body is MemberExpression member)) throw new ArgumentException("Invalid expression", nameof(expression));

            var get = expression.Compile();
            // This is null when the member is a field rather than a property.
            var propertyInfo = member.Member as PropertyInfo;

            return (get, propertyInfo);
        }

        public override object GetPropertyValue(object instance)
        {
            Guard.IsNotNull(instance, nameof(instance));
            Guard.IsOfType<T>(instance, nameof(instance));
            return get((T) instance);
        }

        public override void SetPropertyValue(object instance, object value)
        {
            Guard.IsNotNull(instance, nameof(instance));
            Guard.IsOfType<T>(instance, nameof(instance));

            // A nullable property such as int? is handled as its underlying type, here int.
            Type propertyType = GetPropertyType(propertyInfo.PropertyType);

            // A string written to a Guid or Guid? property is parsed, so malformed text throws
            // FormatException.
            if (propertyType == typeof(Guid) && value is string)
            {
                value = Guid.Parse(value.ToString());
            }
            else if (value is JArray)
            {
                //Skip assigning complex types
                return;
            }
            else if (value is JObject)
            {
                // Deserializes to the declared type, keeping a Nullable wrapper if there is one.
                value = JsonConvert.DeserializeObject(value.ToString(), propertyInfo.PropertyType);
            }
            else if (propertyType.IsEnum)
            {
                // The enum branch is checked before the general null branch, so a null enum value
                // is still written as null. Non-null values are converted by number, so 2 becomes
                // the member worth 2.
                if (value != null)
                {
                    value = Enum.ToObject(propertyType, value);
                }
                else
                {
                    propertyInfo.SetValue(instance, null);
                    return;
                }
            }
            else if (value == null)
            {
                propertyInfo.SetValue(instance, null);
                return;
            }
            else if (propertyType == typeof(object))
            {
                propertyInfo.SetValue(instance, value);
                return;
            }

            // A value of the same runtime type is assigned as is, and anything else goes through
            // Convert.ChangeType. Example: a long 5 for an int? property becomes int 5.
            propertyInfo.SetValue(instance, propertyType == value.GetType() ? value : Convert.ChangeType(value, propertyType));
        }

        public TConfiguration FinishPropertyConfiguration()
        {
            // Returns the parent configuration for fluent chaining. It is default(TConfiguration)
            // when the one-argument constructor was used.
            return objectConfiguration;
        }

        public override Type PropertyType
        {
            get
            {
                return GetPropertyType(propertyInfo.PropertyType);
            }
        }

        private Type GetPropertyType(Type t)
        {
            return Nullable.GetUnderlyingType(t) ?? t;
        }

        public override string PropertyName
        {
            get
            {
                return propertyInfo.Name;
            }
        }

        public override string PropertyExpression
        {
            get { return propertyExpression; }
        }

        public bool Equals(ObjectPropertyConfiguration<T, TValue, TConfiguration> other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Two configurations of the same property are equal even when their parent
            // configurations differ.
            return propertyInfo.Equals(other.propertyInfo);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Instances of different concrete subclasses are never equal, even for the same
            // property.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((ObjectPropertyConfiguration<T, TValue, TConfiguration>) obj);
        }

        public override int GetHashCode()
        {
            return propertyInfo.GetHashCode();
        }
    }
}
