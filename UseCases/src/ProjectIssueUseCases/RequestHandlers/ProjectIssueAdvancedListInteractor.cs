/*
 * Passes every ProjectIssue of the given project to the output port. There is no status filter and
 * no project check, so an unknown project id simply yields an empty list; any failure is rewrapped
 * in a GeneralException.
 */
using MediatR;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.RequestHandlers;

public class ProjectIssueAdvancedListInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ProjectIssueAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override async Task Handle(ProjectIssueAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var result = await _repository.Search<ProjectIssue>(p => p.ProjectId == request.ProjectId);

            request.OutputPort.Handle(result);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar las observaciones del proyecto", ex.Message);
        }
    }
}
