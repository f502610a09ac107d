/*
 * Removes one supplier legal document file for the logged-in user. It loads the file with its
 * document, supplier and project, and checks that the user is not deleted. It then deletes and
 * saves, and publishes a deletion event with the removed entity and the employee's full name.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierLegalDocumentFileUseCases.Notifications;
using UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.RequestHandlers;

public class SupplierLegalDocumentFileDeleteInteractor : AsyncRequestHandler<SupplierLegalDocumentFileDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierLegalDocumentFileDeleteInteractor(
        ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierLegalDocumentFileDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The file is loaded with its document, then the document's ProjectSupplier, then that
            // supplier's Project. This way the entity keeps these links when it is sent in the
            // event after deletion. Each cast targets the entity from the step before.
            var entity = await _repository.SingleOrDefault<SupplierLegalDocumentFile>(
                p => p.Id == request.SupplierLegalDocumentFileId,
                new IncludeSpecificationBase<SupplierLegalDocumentFile>()
                {
                    Include = p => p.SupplierLegalDocument,
                    ThenIncludes = 
                    {
                        d => ((ProjectSupplierLegalDocument)d).ProjectSupplier,
                        x => ((ProjectSupplier)x).Project
                    }
                });

            if (entity is null)
                throw new GeneralException("El identificador del registro no es válido");

            // A user marked Deleted counts as missing. Employee is loaded for the FullName used in
            // the event.
            var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));

            if (loggedUser is null)
                throw new GeneralException("El usuario autenticado no es válido");

            _repository.Delete(entity);
            await _unitOfWork.SaveChangesAsync();
            // The event runs only after the delete is saved, and it receives the entity object
            // that was already loaded.
            await _mediator.Publish(new SupplierLegalDocumentFileDeleteEvent(entity, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // The not-found errors thrown above are also caught here, and their message is passed
            // on in a new GeneralException.
            throw new GeneralException("Error al eliminar el archivo del contrato del proveedor", ex.Message);
        }
    }
}
