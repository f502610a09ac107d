/*
 * Looks up one ProjectIssue by id and hands it to the output port. A missing id raises "El
 * registro no existe", and the catch below rewraps that error, with any other failure, under its
 * own message.
 */
using MediatR;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.RequestHandlers;

public class ProjectIssueByIdInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ProjectIssueByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override async Task Handle(ProjectIssueByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            ProjectIssue? projectIssue = await _repository.SingleOrDefault<ProjectIssue>(p => p.Id == request.Id);
            if (projectIssue == null)
            {
                throw new GeneralException("El registro no existe");
            }

            request.OutputPort.Handle(projectIssue);
        }
        catch (Exception e)
        {
            // The inner message, including the not-found text, travels as the second argument.
            throw new GeneralException("Error al seleccionar la observación del proyecto", e.Message);
        }
    }
}
