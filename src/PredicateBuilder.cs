/*
 * Composes Expression<Func<T, bool>> predicates for LINQ filters. True and False give constant
 * starting predicates, and And and Or join a second lambda to the first by invoking it with the
 * first lambda's parameter. They use Expression.And and Expression.Or, which evaluate both sides.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CydaNix {
    public static class PredicateBuilder {
        /// <summary>
        /// Seed for an And chain; its parameter f is never used in the body.
        /// </summary>
        public static Expression<System.Func<T, bool>> True<T>() {
            ParameterExpression param = Expression.Parameter(typeof(T), "f");
            Expression<Func<T, bool>> finalExpr = Expression.Lambda<Func<T, bool>>(Expression.Constant(true), param);
            return finalExpr;
        }

        public static Expression<Func<T, bool>> False<T>() {
            ParameterExpression param = Expression.Parameter(typeof(T), "f");
            Expression<Func<T, bool>> finalExpr = Expression.Lambda<Func<T, bool>>(Expression.Constant(false), param);
            return finalExpr;
        }

        /// <summary>
        /// The result keeps expr1's parameters, e.g. False&lt;T&gt;().Or(p =&gt; p.X == 1) gives f
        /// =&gt; false | Invoke(p =&gt; p.X == 1, f).
        /// </summary>
        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2) {
            InvocationExpression invokedExpr = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());
            Expression<Func<T, bool>> finalExpr = Expression.Lambda<Func<T, bool>>(Expression.Or(expr1.Body, invokedExpr), expr1.Parameters);
            return finalExpr;
        }

        /// <summary>
        /// Start from True&lt;T&gt;() so the first And leaves the added condition as the only real
        /// test.
        /// </summary>
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2) {
            InvocationExpression invokedExpr = Expression.Invoke(expr2, expr1.Parameters.Cast<Expression>());
            Expression<Func<T, bool>> finalExpr = Expression.Lambda<Func<T, bool>>(Expression.And(expr1.Body, invokedExpr), expr1.Parameters);
            return finalExpr;
        }
    }
}
