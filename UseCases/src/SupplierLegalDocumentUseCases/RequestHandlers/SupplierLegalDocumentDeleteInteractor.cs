/*
 * Deletes a supplier legal document once three checks pass. The document must exist, and its
 * Supplier is loaded with it. The logged-in user must exist and not be marked Deleted. No
 * SupplierInvoiceDetail may point to the document. The removal is then committed through the unit
 * of work, and a deletion event naming the user's employee is published. Any failure, including
 * these checks, is rethrown under one generic message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using BELROREN.Domain.POCOEntities;
using UseCases.SupplierLegalDocumentUseCases.Notifications;
using UseCases.SupplierLegalDocumentUseCases.Requests;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;

namespace UseCases.SupplierLegalDocumentUseCases.RequestHandlers;

public class SupplierLegalDocumentDeleteInteractor : AsyncRequestHandler<SupplierLegalDocumentDeleteInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierLegalDocumentDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierLegalDocumentDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Unlike the user query, this lookup does not filter on status. A missing document is
            // reported before the user is checked.
            var supplierLegalDocument = await _repository.SingleOrDefault<SupplierLegalDocument>(p => p.Id == request.SupplierLegalDocumentId,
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

            // The guard compares each invoice detail's OrderId with the requested document id.
            // Even one match stops the deletion.
            var paymentSupplierInvoices = await _repository.Search<SupplierInvoiceDetail>(p => p.OrderId == request.SupplierLegalDocumentId);

            if (paymentSupplierInvoices.Any())
            {
                throw new GeneralException("El registro no se puede eliminar porque tiene pagos a proveedores vinculados");
            }
            
            _repository.Delete(supplierLegalDocument);
        
            await _unitOfWork.SaveChangesAsync();

            // The event is built from the entity object as it was loaded before the delete.
            await _mediator.Publish(new SupplierLegalDocumentDeleteEvent(supplierLegalDocument, loggedUser.Employee.FullName), cancellationToken);

        }
        catch (Exception e)
        {
            // The check messages thrown above are wrapped here too; each original message is
            // passed as the second argument.
            throw new GeneralException("Error al eliminar el registro",  e.Message);
        }
    }
}
