/*
 * Lists the SupplierLegalDocument records whose SupplierId matches the request and passes them
 * unchanged to the output port. The query applies no status condition and no ordering. Any failure
 * is rethrown as a GeneralException with the general list message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;
using UseCases.SupplierLegalDocumentUseCases.Requests;

namespace UseCases.SupplierLegalDocumentUseCases.RequestHandlers;

/// <summary>
/// Lists the contract documents of one supplier and passes them to the output port.
/// </summary>
public class SupplierLegalDocumentSimpleListInteractor : AsyncRequestHandler<SupplierLegalDocumentSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public SupplierLegalDocumentSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(SupplierLegalDocumentSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Only the supplier id filters the search, so documents come back in whatever states
            // the repository returns them.
            var supplierLegalDocuments = await _repository.Search<SupplierLegalDocument>(p => p.SupplierId == request.SupplierId);

            request.OutputPort.Handle(supplierLegalDocuments);
        }
        catch (Exception e)
        {
            // Repository and presenter errors both end here, with the original message kept as
            // detail.
            throw new GeneralException("Error al listar los archivos de contrato del proveedor", e.Message);
        }
    }
}
