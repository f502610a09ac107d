/*
 * Stages inserts, updates and deletes on an EF Core context without saving them; nothing reaches
 * the database until SaveChangesAsync runs on that context. Each collection overload loops over
 * its single-entity version.
 */
using BELROREN.Domain.Interfaces;
using Microsoft.EntityFrameworkCore;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Repositories;

public class TelnelorRepository : TelnelorReadRepository, ITelnelorRepository
{
    private readonly TelnelorContext _dbContext;

    public TelnelorRepository(TelnelorContext dbContext) : base(dbContext)
    {
        _dbContext = dbContext;
    }

    public async Task Create<TEntity>(TEntity entity) where TEntity : class
    {
        // Only detached entities are added, so an entity the context already tracks keeps its
        // state instead of being marked Added.
        if (_dbContext.Entry(entity).State == EntityState.Detached)
            await _dbContext.AddAsync(entity);
    }

    public async Task Create<TEntity>(IEnumerable<TEntity> entityList) where TEntity : class
    {
        foreach (var entity in entityList)
        {
            await Create(entity);
        }
    }

    public void Update<TEntity>(TEntity entity) where TEntity : class
    {
        var entry = _dbContext.Entry(entity);
        if (entry.State == EntityState.Detached)
            _dbContext.Attach(entity);
        // Setting the whole entry to Modified marks every property as changed, so the save writes
        // all columns.
        entry.State = EntityState.Modified;
    }

    public void Update<TEntity>(IEnumerable<TEntity> entityList) where TEntity : class
    {
        foreach (var entity in entityList)
        {
            Update(entity);
        }
    }

    public void Delete<TEntity>(TEntity entity) where TEntity : class
    {
        // Attaching first gives the context a tracked entry to mark Deleted.
        if (_dbContext.Entry(entity).State == EntityState.Detached)
            _dbContext.Attach(entity);
        _dbContext.Remove(entity);
    }

    public void Delete<TEntity>(IEnumerable<TEntity> entityList) where TEntity : class
    {
        foreach (var entity in entityList)
        {
            Delete(entity);
        }
    }
}
