/*
 * Pairs one Include expression on TEntity with a list of follow-on ThenIncludes typed on object,
 * describing related data to load. Both constructors create an empty ThenIncludes list, and the
 * parameterless one leaves Include null.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace BELROREN.Domain.Specifications;

public class IncludeSpecificationBase<TEntity>
{
    public IncludeSpecificationBase()
    {
        ThenIncludes = new List<Expression<Func<object, object>>>();
    }

    public IncludeSpecificationBase(Expression<Func<TEntity, object>> include)
    {
        Include = include;
        ThenIncludes = new List<Expression<Func<object, object>>>();
    }

    public Expression<Func<TEntity, object>> Include { get; set; }

    public List<Expression<Func<object, object>>> ThenIncludes { get; set; }
}
