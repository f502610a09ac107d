/*
 * Removes one ProjectIssue by id. The issue and a non-deleted acting user must exist before the
 * deletion is staged and saved; failures are rewrapped in a GeneralException.
 */
using MediatR;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using UseCases.ProjectIssueUseCases.Requests;

namespace UseCases.ProjectIssueUseCases.RequestHandlers;

public class ProjectIssueDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork) : AsyncRequestHandler<ProjectIssueDeleteInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;

    protected override async Task Handle(ProjectIssueDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            ProjectIssue? projectIssue = await _repository.SingleOrDefault<ProjectIssue>(p => p.Id == request.ProjectIssueId);
            if (projectIssue == null)
            {
                throw new GeneralException("El registro no existe");
            }

            // A deleted or missing user stops the operation before anything is staged.
            User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted);
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            _repository.Delete(projectIssue);

            await _unitOfWork.SaveChangesAsync();
        }
        catch (Exception e)
        {
            throw new GeneralException("Error al eliminar la observación del proyecto", e.Message);
        }
    }
}
