/*
 * Deletes one file attached to a client legal document. The handler loads the file with its
 * ClientLegalDocument and that document's Project, and loads the logged-in user with its Employee.
 * It rejects a missing file, or a user who is missing or marked Deleted. It then removes the file,
 * saves through the unit of work, and publishes a deletion event with the removed entity and the
 * employee's full name. Failures are rewrapped into a single GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectClientLegalDocumentFilesUseCases.Notifications;
using UseCases.ProjectClientLegalDocumentFilesUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.RequestHandlers;

public class ClientLegalDocumentFileDeleteInteractor : AsyncRequestHandler<ClientLegalDocumentFileDeleteInputPort>
{
    #region Injection

    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ClientLegalDocumentFileDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    #endregion

    protected override async Task Handle(ClientLegalDocumentFileDeleteInputPort request,
        CancellationToken cancellationToken)
    {
        try
        {
            // ThenIncludes casts the included navigation to ProjectClientLegalDocument to reach
            // its Project, so the deleted entity still carries its document and project when it is
            // handed to the event.
            var file = await _repository.SingleOrDefault<ClientLegalDocumentFile>(
                p => p.Id == request.ClientLegalDocumentFileId,
                new IncludeSpecificationBase<ClientLegalDocumentFile>
                {
                    Include = p => p.ClientLegalDocument,
                    ThenIncludes = { d => (d as ProjectClientLegalDocument).Project }
                }
            );

            if (file is null)
            {
                throw new GeneralException("El identificador del registro no es válido");
            }

            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser is null)
            {
                throw new GeneralException(
                    "El usuario autenticado no es válido");
            }

            // Delete is not awaited; only the following save commits the removal. Publishing comes
            // last, so no event is raised if either lookup or the save fails.
            _repository.Delete(file);
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(
                new ClientLegalDocumentFileDeleteEvent(file, loggedUser.Employee.FullName),
                cancellationToken);
        }
        catch (Exception e)
        {
            throw new GeneralException(
                $"Error al eliminar el archivo del contrato del cliente",
                e.Message);
        }
    }
}
