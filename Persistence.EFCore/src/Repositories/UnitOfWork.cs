/*
 * Commits the context's staged changes, returning the number of affected rows, and can detach
 * every tracked entity.
 */
using BELROREN.Domain.Interfaces;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Repositories;

public class UnitOfWork : IUnitOfWork
{
    private readonly TelnelorContext _context;

    public UnitOfWork(TelnelorContext context)
    {
        _context = context;
    }

    public Task<int> SaveChangesAsync() => _context.SaveChangesAsync();

    public void ClearTracking() => _context.ChangeTracker.Clear();
}
