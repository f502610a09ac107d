/*
 * Marks a ProjectIssue as solved once the issue and a non-deleted acting user are both found.
 * Repeating the call is harmless: an issue that is already solved is left alone with no write and
 * no error.
 */
using MediatR;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.RequestHandlers;

public class ProjectIssueSolveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork) : AsyncRequestHandler<ProjectIssueSolveInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;

    protected override async Task Handle(ProjectIssueSolveInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            ProjectIssue? projectIssue = await _repository.SingleOrDefault<ProjectIssue>(p => p.Id == request.ProjectIssueId);
            if (projectIssue == null) { throw new GeneralException("El registro no existe"); }

            User? logged = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted);
            if (logged == null) { throw new GeneralException("El usuario registrado no existe"); }

            // SaveChangesAsync runs only on the false-to-true transition, so already solved issues
            // cause no database round trip.
            if (projectIssue.Solved == false)
            {
                projectIssue.Solved = true;
                await _unitOfWork.SaveChangesAsync();
            }
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al actualizar como resuelto la observación del proyecto", ex.Message);
        }
    }
}
