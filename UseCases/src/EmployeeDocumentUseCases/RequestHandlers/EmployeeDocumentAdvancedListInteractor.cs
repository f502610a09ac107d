/*
 * Lists the documents of one employee. Handle asks the read repository for every EmployeeDocument
 * whose EmployeeId matches the request, loading each one's DocumentType. It hands the result to
 * the request's output port rather than returning it, and rethrows any failure as a
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeDocumentUseCases.Requests;

namespace UseCases.EmployeeDocumentUseCases.RequestHandlers;

/// <summary>
/// Interactor para la consulta de los documentos de un colaborador
/// </summary>
public class EmployeeDocumentAdvancedListInteractor : AsyncRequestHandler<EmployeeDocumentAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public EmployeeDocumentAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    /// <summary>
    /// Método que consulta los documentos del colaborador
    /// </summary>
    /// <param name="request"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <exception cref="GeneralException"></exception>
    protected override async Task Handle(EmployeeDocumentAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The employee itself is not looked up, so an unknown id is not rejected, and the
            // output port receives whatever the search returns.
            var list = await _repository.Search<EmployeeDocument>(specification:
                p => p.EmployeeId == request.EmployeeId,
                  includes: new IncludeSpecificationBase<EmployeeDocument>(x => x.DocumentType));
            
            request.OutputPort.Handle(list);
        }
        catch (Exception ex)
        {
            // Only the inner exception's message is kept, passed as the second argument.
            throw new GeneralException("Error al listar documentos del colaborador", ex.Message);
        }

    }
}
