/*
 * Edits an existing supplier legal document. The handler loads the document by the id in the
 * update data, with its Supplier, and checks that the logged-in user exists and is not marked
 * Deleted. It then copies the new values onto the loaded instance and calls SaveChangesAsync,
 * without a separate repository update call. After the save it publishes an update event naming
 * the user's employee. Any failure is rethrown as one GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using BELROREN.Domain.POCOEntities;
using UseCases.SupplierLegalDocumentUseCases.Notifications;
using UseCases.SupplierLegalDocumentUseCases.Requests;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.SupplierInvoice;

namespace UseCases.SupplierLegalDocumentUseCases.RequestHandlers;

public class SupplierLegalDocumentUpdateInteractor : AsyncRequestHandler<SupplierLegalDocumentUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierLegalDocumentUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierLegalDocumentUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var supplierLegalDocument = await _repository.SingleOrDefault<SupplierLegalDocument>(p => p.Id == request.UpdateData.Id,
                new IncludeSpecificationBase<SupplierLegalDocument>(x => x.Supplier));

            if (supplierLegalDocument == null)
            {
                throw new GeneralException("El registro no existe");
            }
            
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // A null or empty FileName keeps the current file. In that case FilePath is also left
            // alone, even if a new path was sent.
            if (!string.IsNullOrEmpty(request.UpdateData.FileName))
            {
                supplierLegalDocument.FileName = request.UpdateData.FileName;
                // FilePath is copied as sent whenever FileName is given, even if the path itself
                // is empty.
                supplierLegalDocument.FilePath = request.UpdateData.FilePath;
            }
            
            // These two fields are always overwritten, so the caller must send their current
            // values even when they do not change.
            supplierLegalDocument.PaymentDays = request.UpdateData.PaymentDays;
            supplierLegalDocument.OrderId = request.UpdateData.OrderId;

            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new SupplierLegalDocumentUpdateEvent(supplierLegalDocument, loggedUser.Employee.FullName), cancellationToken);

        }
        catch (Exception e)
        {
            // The not-found and invalid-user errors end up here as well, with their text passed as
            // the second argument.
            throw new GeneralException("Error al actualizar el registro",  e.Message);
        }
    }
}
