using System.Collections.Generic;
using System.Linq.Expressions;

namespace GarveNor.Extensions
{
    public static class ExpressionExtensions
    {
        /// <summary>
        /// The member path of a lambda such as x => x.Section.Name, written as "Section.Name".
        /// </summary>
        public static string GetExpressionPathAsString(this LambdaExpression expression)
        {
            var names = new Stack<string>();
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            while (body is MemberExpression member)
            {
                names.Push(member.Member.Name);
                body = member.Expression;
            }

            return string.Join(".", names);
        }
    }
}
