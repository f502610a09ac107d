/*
 * Extends the read contract with create, update and delete for one entity or for a sequence.
 * IUnitOfWork is a separate contract holding SaveChangesAsync and ClearTracking, so the write
 * members here do not include a save.
 */
using System.Linq.Expressions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Services;
using BELROREN.Domain.Specifications;

namespace BELROREN.Domain.Interfaces;

public interface ITelnelorRepository : ITelnelorReadRepository
{
    // --- Write --------------------------------------------------------------
    Task Create<TEntity>(TEntity entity) where TEntity : class;
    Task Create<TEntity>(IEnumerable<TEntity> entityList) where TEntity : class;

    /// <summary>
    /// Unlike Create, Update and Delete return void and cannot be awaited.
    /// </summary>
    void Update<TEntity>(TEntity entity) where TEntity : class;
    void Update<TEntity>(IEnumerable<TEntity> entityList) where TEntity : class;

    void Delete<TEntity>(TEntity entity) where TEntity : class;
    void Delete<TEntity>(IEnumerable<TEntity> entityList) where TEntity : class;
}

public interface IUnitOfWork
{
    Task<int> SaveChangesAsync();
    void ClearTracking();
}
