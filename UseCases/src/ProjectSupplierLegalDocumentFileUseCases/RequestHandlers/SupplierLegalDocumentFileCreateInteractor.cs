/*
 * Attaches a new file record to an existing supplier legal document for the logged-in user. It
 * loads the parent document and checks that the user is not deleted. It then creates and links the
 * file, saves through the unit of work, and publishes a creation event with the new entity and the
 * employee's full name.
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

public class SupplierLegalDocumentFileCreateInteractor : AsyncRequestHandler<SupplierLegalDocumentFileCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierLegalDocumentFileCreateInteractor(
        ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierLegalDocumentFileCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The include chain loads ProjectSupplier and then its Project, so the document linked
            // to the new file carries both into the event. The cast is needed because each
            // ThenIncludes step starts from the entity included before it.
            var supplierLegalDocument = await _repository.SingleOrDefault<ProjectSupplierLegalDocument>(
                p => p.Id == request.SupplierLegalDocumentId,
                new IncludeSpecificationBase<ProjectSupplierLegalDocument>()
                {
                    Include = x => x.ProjectSupplier,
                    ThenIncludes = {x => ((ProjectSupplier)x).Project}
                });

            if (supplierLegalDocument is null)
                throw new GeneralException("El contrato no es válido");

            // A user whose status is Deleted counts as missing. Employee is included because its
            // FullName goes into the event.
            var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee));

            if (loggedUser is null)
                throw new GeneralException("El usuario autenticado no es válido");

            var createEntity = new SupplierLegalDocumentFile()
            {
                FileName = request.DocumentFile.FileName,
                FilePath = request.DocumentFile.FilePath,
                Comments = request.DocumentFile.Comments
            };
            await _repository.Create(createEntity);
            // The parent link is set after Create but before SaveChangesAsync, so it is stored in
            // the same save.
            createEntity.SupplierLegalDocument = supplierLegalDocument;
            await _unitOfWork.SaveChangesAsync();

            // Publishing happens only after the save succeeds, so a failed save raises no event.
            await _mediator.Publish(new SupplierLegalDocumentFileCreateEvent(createEntity, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Every exception is caught and rewrapped, including the two validation errors above,
            // and only the inner message is passed on.
            throw new GeneralException("Error al registrar el archivo del contrato del proveedor", ex.Message);
        }
    }
}
