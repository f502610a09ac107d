/*
 * Turns repository calls into EF Core queries over one shared TelnelorContext. Every read starts
 * from _context.Set<TEntity>() and may add includes, a filter, a projection, sorting or paging.
 * Each read ends in an async EF operator, unless an IQueryable is returned for the caller to
 * finish. ApplyIncludes turns include specifications into real Include and ThenInclude calls
 * through reflection, because their ThenInclude lambdas are typed over object and must be rebuilt
 * against each navigation's actual type. The paging methods share PageQuery for filtering and
 * sorting, and NewPage for the page arithmetic.
 */
using System.Linq.Expressions;
using System.Reflection;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Services;
using BELROREN.Domain.Specifications;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Repositories;

/// <summary>
/// Read side of the repository: every query runs through EF Core over TelnelorContext. Each
/// IncludeSpecificationBase becomes one Include followed by its ThenIncludes, in order.
/// </summary>
public class TelnelorReadRepository : ITelnelorReadRepository
{
    /// <summary>
    /// Shared by every query and open to derived classes; entities returned by the tracking methods
    /// are attached to this context's change tracker.
    /// </summary>
    protected readonly TelnelorContext _context;

    public TelnelorReadRepository(TelnelorContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Nothing runs here; the caller may compose further before enumerating.
    /// </summary>
    public IQueryable<TEntity> GetAllAsQueryable<TEntity>(params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
        => ApplyIncludes(_context.Set<TEntity>(), includes);

    public Task<List<TEntity>> GetAll<TEntity>(params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
        => GetAllAsQueryable(includes).ToListAsync();

    /// <summary>
    /// Takes no includes, so related data appears in the result only if the selector builds it.
    /// </summary>
    public Task<List<TEntity>> GetAll<TEntity>(Expression<Func<TEntity, TEntity>> selector) where TEntity : class
        => _context.Set<TEntity>().Select(selector).ToListAsync();

    /// <summary>
    /// Includes are added before the filter, and the result stays deferred.
    /// </summary>
    public IQueryable<TEntity> SearchAsQueryable<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
        => ApplyIncludes(_context.Set<TEntity>(), includes).Where(specification);

    public Task<List<TEntity>> Search<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
        => SearchAsQueryable(specification, includes).ToListAsync();

    public Task<List<TEntity>> Search<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        Expression<Func<TEntity, TEntity>> selector)
        where TEntity : class
        => _context.Set<TEntity>().Where(specification).Select(selector).ToListAsync();

    /// <summary>
    /// Same query as Search, but the results are not attached to the change tracker, so changes
    /// made to them are not picked up by the context.
    /// </summary>
    public Task<List<TEntity>> SearchNoTracking<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
        => SearchAsQueryable(specification, includes).AsNoTracking().ToListAsync();

    /// <summary>
    /// The filter goes to FirstOrDefaultAsync rather than Where; with no match the task yields null
    /// despite the non-nullable return type.
    /// </summary>
    public Task<TEntity> FirstOrDefault<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
        => ApplyIncludes(_context.Set<TEntity>(), includes).FirstOrDefaultAsync(specification);

    public Task<TEntity> FirstOrDefaultNoTracking<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
        => ApplyIncludes(_context.Set<TEntity>(), includes).AsNoTracking().FirstOrDefaultAsync(specification);

    /// <summary>
    /// Throws when more than one row matches; zero matches yields null.
    /// </summary>
    public Task<TEntity> SingleOrDefault<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
        => ApplyIncludes(_context.Set<TEntity>(), includes).SingleOrDefaultAsync(specification);

    /// <summary>
    /// Filters before projecting, so the uniqueness check counts the rows matched by specification.
    /// </summary>
    public Task<TEntity> SingleOrDefault<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        Expression<Func<TEntity, TEntity>> selector)
        where TEntity : class
        => _context.Set<TEntity>().Where(specification).Select(selector).SingleOrDefaultAsync();

    public Task<TEntity> SingleOrDefaultNoTracking<TEntity>(
        Expression<Func<TEntity, bool>> specification,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
        => ApplyIncludes(_context.Set<TEntity>(), includes).AsNoTracking().SingleOrDefaultAsync(specification);

    /// <summary>
    /// Takes no includes, since only the filter affects whether any row exists.
    /// </summary>
    public Task<bool> Any<TEntity>(Expression<Func<TEntity, bool>> specification) where TEntity : class
        => _context.Set<TEntity>().AnyAsync(specification);

    public Task<int> Count<TEntity>(Expression<Func<TEntity, bool>> specification) where TEntity : class
        => _context.Set<TEntity>().CountAsync(specification);

    /// <summary>
    /// Counts synchronously at call time, while the returned Collection stays a deferred query that
    /// runs only when enumerated.
    /// </summary>
    public PagedQueryable<TEntity> GetPageAsQueryable<TEntity>(int page, int pageSize,
        Expression<Func<TEntity, bool>>? specification = null,
        Expression<Func<TEntity, object>>? sortBy = null,
        SortDirectionEnum sortDirection = SortDirectionEnum.Asc,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
    {
        var query = PageQuery(specification, sortBy, sortDirection, includes);
        var result = NewPage(new PagedQueryable<TEntity>(), page, pageSize, query.Count());
        // Pages are 1-based: page 3 with pageSize 10 skips 20 rows and takes 10.
        result.Collection = query.Skip((page - 1) * pageSize).Take(pageSize);
        return result;
    }

    public async Task<PagedCollection<TEntity>> GetPage<TEntity>(int page, int pageSize,
        Expression<Func<TEntity, bool>>? specification = null,
        Expression<Func<TEntity, object>>? sortBy = null,
        SortDirectionEnum sortDirection = SortDirectionEnum.Asc,
        params IncludeSpecificationBase<TEntity>[] includes)
        where TEntity : class
    {
        var query = PageQuery(specification, sortBy, sortDirection, includes);
        // RowCount covers the whole filtered query before Skip and Take, so it counts every match,
        // not just this page.
        var result = NewPage(new PagedCollection<TEntity>(), page, pageSize, await query.CountAsync());
        result.Collection = await query.Skip((page - 1) * pageSize).Take(pageSize).ToListAsync();
        return result;
    }

    private IQueryable<TEntity> PageQuery<TEntity>(Expression<Func<TEntity, bool>>? specification,
        Expression<Func<TEntity, object>>? sortBy, SortDirectionEnum sortDirection,
        IncludeSpecificationBase<TEntity>[] includes) where TEntity : class
    {
        // Order is includes, then the optional filter, then the optional sort; without sortBy no
        // ordering is applied.
        IQueryable<TEntity> query = ApplyIncludes(_context.Set<TEntity>(), includes);
        if (specification is not null)
            query = query.Where(specification);
        if (sortBy is not null)
            query = sortDirection == SortDirectionEnum.Desc ? query.OrderByDescending(sortBy) : query.OrderBy(sortBy);
        return query;
    }

    /// <summary>
    /// Fills the metadata shared by both paged types and returns the same instance, so the caller
    /// can set Collection afterwards.
    /// </summary>
    private static TPaged NewPage<TPaged>(TPaged paged, int page, int pageSize, int rowCount) where TPaged : Paged
    {
        paged.CurrentPage = page;
        paged.PageSize = pageSize;
        paged.RowCount = rowCount;
        // Rounds up so a partial last page counts: 25 rows at pageSize 10 gives 3 pages, while a
        // pageSize of 0 or less gives 0 instead of dividing by it.
        paged.PageCount = pageSize > 0 ? (int)Math.Ceiling((double)rowCount / pageSize) : 0;
        return paged;
    }

    // --- Includes -------------------------------------------------------------

    private static readonly MethodInfo IncludeMethod = typeof(EntityFrameworkQueryableExtensions)
        .GetMethods().Single(m => m.Name == nameof(EntityFrameworkQueryableExtensions.Include)
            && m.GetGenericArguments().Length == 2);

    /// <summary>
    /// Resolved once per closed type, like IncludeMethod, which picks the expression-based Include
    /// as the only overload with two generic arguments.
    /// </summary>
    private static readonly MethodInfo ThenIncludeAfterReference = ThenIncludeMethod(afterCollection: false);
    private static readonly MethodInfo ThenIncludeAfterCollection = ThenIncludeMethod(afterCollection: true);

    /// <summary>
    /// The reference overload's source is IIncludableQueryable&lt;TEntity, TPreviousProperty&gt;,
    /// whose second argument is a generic parameter. The collection overload's source is
    /// IIncludableQueryable&lt;TEntity, IEnumerable&lt;TPreviousProperty&gt;&gt;, whose second
    /// argument is not. Comparing IsGenericParameter with afterCollection therefore picks one of
    /// the two.
    /// </summary>
    private static MethodInfo ThenIncludeMethod(bool afterCollection) => typeof(EntityFrameworkQueryableExtensions)
        .GetMethods().Single(m => m.Name == nameof(EntityFrameworkQueryableExtensions.ThenInclude)
            && m.GetParameters()[0].ParameterType.GetGenericArguments()[1].IsGenericParameter != afterCollection);

    /// <summary>
    /// Applies each specification as Include(spec.Include) and then every ThenInclude in turn. The
    /// ThenIncludes are typed over object, so each is retyped to the element type of the previous
    /// navigation before it is handed to EF Core (filtered includes such as Where keep working).
    /// </summary>
    protected static IQueryable<TEntity> ApplyIncludes<TEntity>(IQueryable<TEntity> query,
        IncludeSpecificationBase<TEntity>[]? includes) where TEntity : class
    {
        // A null includes array leaves the query unchanged.
        if (includes is null)
            return query;

        foreach (var spec in includes)
        {
            // A null spec, or one without Include, is skipped along with any ThenIncludes it
            // carries.
            if (spec?.Include is null)
                continue;

            // When the lambda returns object, a navigation such as x.Orders arrives wrapped in a
            // cast to object; removing it recovers the real type that Include needs as its
            // property type argument.
            var includeBody = StripConvert(spec.Include.Body);
            var previousType = includeBody.Type;
            // Called through reflection because previousType is known only at run time; current
            // holds the includable query that the ThenIncludes chain onto.
            object current = IncludeMethod.MakeGenericMethod(typeof(TEntity), previousType).Invoke(null, new object[]
            {
                query,
                Expression.Lambda(typeof(Func<,>).MakeGenericType(typeof(TEntity), previousType), includeBody, spec.Include.Parameters)
            })!;

            foreach (var thenInclude in spec.ThenIncludes ?? new List<Expression<Func<object, object>>>())
            {
                // For a collection navigation such as ICollection<Line>, the new parameter must be
                // typed Line; otherwise it keeps the navigation's own type.
                var elementType = ElementType(previousType);
                var parameter = Expression.Parameter(elementType ?? previousType, thenInclude.Parameters[0].Name);
                // Rebinds the object-typed parameter to the typed one, then drops the trailing
                // cast to object, so body.Type is the next navigation's real type.
                var body = StripConvert(new ParameterRetyper(thenInclude.Parameters[0], parameter).Visit(thenInclude.Body));
                var lambda = Expression.Lambda(typeof(Func<,>).MakeGenericType(parameter.Type, body.Type), body, parameter);
                // The collection overload is closed over the element type, the reference overload
                // over the navigation type itself.
                var method = elementType is null
                    ? ThenIncludeAfterReference.MakeGenericMethod(typeof(TEntity), previousType, body.Type)
                    : ThenIncludeAfterCollection.MakeGenericMethod(typeof(TEntity), elementType, body.Type);
                current = method.Invoke(null, new[] { current, lambda })!;
                // Carries the chain forward, so a further ThenInclude is typed against the
                // navigation just added.
                previousType = body.Type;
            }

            // The finished includable query is still an IQueryable<TEntity>, so the next spec
            // builds on it.
            query = (IQueryable<TEntity>)current;
        }

        return query;
    }

    private static Expression StripConvert(Expression expression)
    {
        // Removes only conversions to object, repeatedly, so a cast to any other type, such as a
        // derived entity, stays in place.
        while (expression is UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } unary
               && unary.Type == typeof(object))
            expression = unary.Operand;
        return expression;
    }

    private static Type? ElementType(Type type)
    {
        // string implements IEnumerable<char> but is a scalar, so it is treated as a reference and
        // not as a collection.
        if (type == typeof(string))
            return null;
        // Checked first because an interface type such as IEnumerable<Line> does not list itself
        // among its own interfaces.
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            return type.GetGenericArguments()[0];
        // Null means the type is not a collection, and the caller then uses the reference
        // overload.
        return type.GetInterfaces()
            .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            ?.GetGenericArguments()[0];
    }

    /// <summary>
    /// Swaps the object-typed parameter for one of the real type; a cast of that parameter to its
    /// own type is dropped, a cast to a derived type is kept.
    /// </summary>
    private sealed class ParameterRetyper : ExpressionVisitor
    {
        private readonly ParameterExpression _from;
        private readonly ParameterExpression _to;

        public ParameterRetyper(ParameterExpression from, ParameterExpression to)
        {
            _from = from;
            _to = to;
        }

        protected override Expression VisitParameter(ParameterExpression node)
            => node == _from ? _to : base.VisitParameter(node);

        protected override Expression VisitUnary(UnaryExpression node)
        {
            // Covers Convert, ConvertChecked and TypeAs applied directly to the replaced
            // parameter. For (Line)x where the new parameter is already Line, the cast disappears;
            // a cast to a derived type is rebuilt over the typed parameter.
            if (node.Operand == _from
                && node.NodeType is ExpressionType.Convert or ExpressionType.ConvertChecked or ExpressionType.TypeAs)
                return node.Type == _to.Type ? _to : node.Update(_to);
            return base.VisitUnary(node);
        }
    }
}
