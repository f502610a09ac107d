/*
 * Declares the read side of a generic repository for any reference-type entity, with queries
 * narrowed by expression predicates and widened by include specifications. Members returning
 * IQueryable or PagedQueryable hand back a query that the caller can keep composing, while
 * Task-returning members give materialized lists, single entities, flags, counts or pages.
 * Overloads taking a selector project each row into a TEntity in place of includes, and NoTracking
 * variants stand apart from the tracked ones of the same shape.
 */
using System.Linq.Expressions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Services;
using BELROREN.Domain.Specifications;

namespace BELROREN.Domain.Interfaces;

public interface ITelnelorReadRepository
{
    /// <summary>
    /// Because includes is a params array, callers may pass no include specifications at all, which
    /// yields an empty array.
    /// </summary>
    IQueryable<TEntity> GetAllAsQueryable<TEntity>(params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;
    Task<List<TEntity>> GetAll<TEntity>(params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;
    Task<List<TEntity>> GetAll<TEntity>(Expression<Func<TEntity, TEntity>> selector) where TEntity : class;

    IQueryable<TEntity> SearchAsQueryable<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;
    Task<List<TEntity>> Search<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;
    /// <summary>
    /// A selector overload takes no includes, because the selector itself decides which members are
    /// filled.
    /// </summary>
    Task<List<TEntity>> Search<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        Expression<Func<TEntity, TEntity>> selector)
        where TEntity : class;
    Task<List<TEntity>> SearchNoTracking<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;

    Task<TEntity> FirstOrDefault<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;
    Task<TEntity> FirstOrDefaultNoTracking<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;

    Task<TEntity> SingleOrDefault<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;
    Task<TEntity> SingleOrDefault<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        Expression<Func<TEntity, TEntity>> selector)
        where TEntity : class;
    Task<TEntity> SingleOrDefaultNoTracking<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;

    /// <summary>
    /// Any and Count take only a predicate, since neither returns entities that related data could
    /// be loaded into.
    /// </summary>
    Task<bool> Any<TEntity>(Expression<Func<TEntity, bool>> specification) where TEntity : class;
    Task<int> Count<TEntity>(Expression<Func<TEntity, bool>> specification) where TEntity : class;

    /// <summary>
    /// sortBy is typed to object so that one parameter type can hold a sort key of any member type,
    /// and sortDirection defaults to ascending when omitted.
    /// </summary>
    PagedQueryable<TEntity> GetPageAsQueryable<TEntity>(int page, int pageSize, Expression<Func<TEntity, bool>>? specification = null,    // optional filter / specification to be applied to query
        Expression<Func<TEntity, object>>? sortBy = null,       // optional sorting specification
        SortDirectionEnum sortDirection = SortDirectionEnum.Asc,      // optional sort direction (asc/desc)
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;

    /// <summary>
    /// Takes exactly the same parameters as GetPageAsQueryable, but returns an awaited
    /// PagedCollection instead of a query that is still open to composition.
    /// </summary>
    Task<PagedCollection<TEntity>> GetPage<TEntity>(
        int page,   // the page we want to return
        int pageSize, // the number of items to be return per page
        Expression<Func<TEntity, bool>>? specification = null,    // optional filter / specification to be applied to query
        Expression<Func<TEntity, object>>? sortBy = null,       // optional sorting specification
        SortDirectionEnum sortDirection = SortDirectionEnum.Asc,      // optional sort direction (asc/desc)
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class;
}
