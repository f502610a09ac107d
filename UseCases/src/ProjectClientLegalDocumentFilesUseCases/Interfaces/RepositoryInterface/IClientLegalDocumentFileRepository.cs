/*
 * Persistence contract for client legal document files, used asynchronously: add or remove an
 * entry, fetch one by integer id (possibly null), or list matches.
 */
using System.Linq.Expressions;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.Interfaces.RepositoryInterface
{
    public interface IClientLegalDocumentFileRepository
    {
        Task AddAsync(ClientLegalDocumentFile entry);
        /// <summary>
        /// The filter is an expression tree, not a delegate, and may be omitted.
        /// </summary>
        Task<List<ClientLegalDocumentFile>> FindAllAsync(Expression<Func<ClientLegalDocumentFile, bool>>? filter = null);
        Task RemoveAsync(ClientLegalDocumentFile entry);
        Task<ClientLegalDocumentFile?> FindByIdAsync(int id);
    }
}
