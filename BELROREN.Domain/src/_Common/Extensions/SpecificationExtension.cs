/*
 * Joins two predicate expressions into one with AND or OR, and keeps the result as an expression
 * tree rather than a compiled delegate. ReplaceExpressionVisitor rewrites each side's own
 * parameter to one shared new parameter, so the combined lambda has a single input.
 */
using System;
using System.Linq.Expressions;

namespace BELROREN.Domain._Common.Extensions;

public static class SpecificationExtensions
{
    public static Expression<Func<T, bool>> AndAlso<T>(this Expression<Func<T, bool>> expr1,
        Expression<Func<T, bool>> expr2)
    {
        // A fresh shared parameter is needed because each input lambda has its own. Without the
        // rewrite, one body would reference a parameter that is not in scope.
        var parameter = Expression.Parameter(typeof(T));

        var leftVisitor = new ReplaceExpressionVisitor(expr1.Parameters[0], parameter);
        var left = leftVisitor.Visit(expr1.Body);

        var rightVisitor = new ReplaceExpressionVisitor(expr2.Parameters[0], parameter);
        var right = rightVisitor.Visit(expr2.Body);

        // Expression.AndAlso short-circuits, so the right side is evaluated only when the left
        // side is true.
        return Expression.Lambda<Func<T, bool>>(
            Expression.AndAlso(left!, right!), parameter);
    }

    public static Expression<Func<T, bool>> OrElse<T>(this Expression<Func<T, bool>> expr1,
        Expression<Func<T, bool>> expr2)
    {
        var parameter = Expression.Parameter(typeof(T));

        var leftVisitor = new ReplaceExpressionVisitor(expr1.Parameters[0], parameter);
        var left = leftVisitor.Visit(expr1.Body);

        var rightVisitor = new ReplaceExpressionVisitor(expr2.Parameters[0], parameter);
        var right = rightVisitor.Visit(expr2.Body);

        // Expression.OrElse evaluates the right side only when the left side is false.
        return Expression.Lambda<Func<T, bool>>(
            Expression.OrElse(left!, right!), parameter);
    }
}


public class ReplaceExpressionVisitor : ExpressionVisitor
{
    private readonly Expression _oldValue;
    private readonly Expression _newValue;

    public ReplaceExpressionVisitor(Expression oldValue, Expression newValue)
    {
        _oldValue = oldValue;
        _newValue = newValue;
    }

    /// <summary>
    /// Matches by reference, so only the exact old ParameterExpression instance is swapped. Any
    /// other node is passed to base.Visit, which goes on into its children.
    /// </summary>
    public override Expression? Visit(Expression? node)
    {
        return node == _oldValue ? _newValue : base.Visit(node);
    }
}
