using System;
using System.Linq.Expressions;
using System.Reflection;
using PrideLor.Exceptions;
using PrideLor.ResTrans;

namespace PrideLor.PropertySupport
{
    /// <summary>
    /// Property names taken from expressions, so a renamed property cannot leave a stale name
    /// behind in PropertyChanged or XML attribute names.
    /// </summary>
    public static class XEP_PropertySupport
    {
        /// <summary>
        /// The name of the instance property the expression reads, e.g. "ID" for () => ID.
        /// </summary>
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            XEP_Exceptions.CheckNull<ArgumentNullException>(Language.PROPERTY_EXPRESSION, propertyExpression);

            var memberExpression = propertyExpression.Body as MemberExpression;
            XEP_Exceptions.CheckNull<ArgumentException>(Language.EXPRESSION_IS_NOT_MEMBER, memberExpression);

            var property = memberExpression.Member as PropertyInfo;
            XEP_Exceptions.CheckNull<ArgumentException>(Language.MEMBER_DOES_NOT_ACCESS_PROP, property);
            XEP_Exceptions.CheckBool<ArgumentException>(Language.REFERENCED_PROP_IS_STATIC, property.GetGetMethod(true).IsStatic);

            return property.Name;
        }
    }
}
