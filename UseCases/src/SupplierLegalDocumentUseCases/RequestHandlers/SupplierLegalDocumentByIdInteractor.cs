/*
 * Looks up one SupplierLegalDocument by the request's id and passes it to the output port. A
 * missing record raises an error instead of sending null to the presenter. Every failure, the
 * not-found case included, leaves as a GeneralException with the general lookup message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;
using UseCases.SupplierLegalDocumentUseCases.Requests;

namespace UseCases.SupplierLegalDocumentUseCases.RequestHandlers;

/// <summary>
/// Fetches one supplier contract document by id and hands it to the output port.
/// </summary>
public class SupplierLegalDocumentByIdInteractor : AsyncRequestHandler<SupplierLegalDocumentByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public SupplierLegalDocumentByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(SupplierLegalDocumentByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var supplierLegalDocument = await _repository.SingleOrDefault<SupplierLegalDocument>(p => p.Id == request.SupplierLegalDocumentId);

            if (supplierLegalDocument == null)
            {
                // The handler's own catch takes this throw, so callers get the lookup error with
                // this text as its detail.
                throw new GeneralException("El registro no existe");
            }

            request.OutputPort.Handle(supplierLegalDocument);
        }
        catch (Exception e)
        {
            // Covers repository, not-found and presenter errors alike, keeping the original
            // message as the second argument.
            throw new GeneralException("Error al consultar el registro", e.Message);
        }
    }
}
