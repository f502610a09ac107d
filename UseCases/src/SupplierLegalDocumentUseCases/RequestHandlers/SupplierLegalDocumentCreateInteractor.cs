/*
 * Registers a new legal document for a supplier when a MediatR request arrives. The handler first
 * checks that the logged-in user and the supplier both exist and are not marked Deleted. It then
 * builds the document from the request data, adds it through the repository and commits through
 * the unit of work. After the commit it publishes a creation event that carries the user's
 * employee name, and only then hands the new entity to the request's output port. Any failure is
 * rethrown as one GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierLegalDocumentUseCases.Notifications;
using UseCases.SupplierLegalDocumentUseCases.Requests;


namespace UseCases.SupplierLegalDocumentUseCases.RequestHandlers;

public class SupplierLegalDocumentCreateInteractor : AsyncRequestHandler<SupplierLegalDocumentCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierLegalDocumentCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork,
        IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(SupplierLegalDocumentCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The Employee is loaded with the user because the event published after the save
            // needs its FullName.
            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser == null)
            {
                throw new GeneralException("El usuario autenticado no es válido");
            }

            // The supplier must exist and not be marked Deleted; the new document is linked to
            // this loaded instance.
            var supplier = await _repository.SingleOrDefault<Supplier>(t => t.Id == request.CreateData.SupplierId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

            if (supplier == null)
            {
                throw new GeneralException("El proveedor no es válido");
            }
            
            var supplierLegalDocument = new SupplierLegalDocument
            {
                Supplier = supplier, FileName = request.CreateData.FileName, FilePath = request.CreateData.FilePath, OrderId = request.CreateData.OrderId, PaymentDays = request.CreateData.PaymentDays
            };
            await _repository.Create(supplierLegalDocument);
        
            await _unitOfWork.SaveChangesAsync();

            // The event is published only after SaveChangesAsync has completed, so listeners
            // receive a document that is already stored.
            await _mediator.Publish(new SupplierLegalDocumentCreateEvent(supplierLegalDocument, loggedUser.Employee.FullName), cancellationToken);

            request.OutputPort.Handle(supplierLegalDocument);
        }
        catch (Exception e)
        {
            // Every exception lands here, including the validation errors thrown above. Each is
            // rethrown under this generic message, with the original message passed as the second
            // argument.
            throw new GeneralException("Error al registrar un nuevo archivo de contrato de proveedor",  e.Message);
        }
    }
}
