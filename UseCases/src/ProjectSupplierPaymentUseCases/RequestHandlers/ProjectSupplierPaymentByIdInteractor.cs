/*
 * Looks up one supplier payment by id, loading its legal document and, as a separate branch, its
 * invoice detail with that detail's invoice. It then gives the entity to the output port instead
 * of returning it.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.RequestHandlers;

/// <summary>
/// Hands one supplier payment, with its legal document (for the tax rates) and its invoice, to the
/// output port.
/// </summary>
public class ProjectSupplierPaymentByIdInteractor : AsyncRequestHandler<ProjectSupplierPaymentByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ProjectSupplierPaymentByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ProjectSupplierPaymentByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Two specifications are passed, so the legal document and the detail-to-invoice chain
            // load as independent include paths.
            var payment = await _repository.SingleOrDefault<ProjectSupplierPayment>(
                p => p.Id == request.SupplierPaymentId,
                new IncludeSpecificationBase<ProjectSupplierPayment>(p => p.LegalDocument),
                new IncludeSpecificationBase<ProjectSupplierPayment>
                {
                    Include = p => p.InvoiceDetail,
                    ThenIncludes = { d => (d as SupplierInvoiceDetail).SupplierInvoice }
                });

            if (payment == null)
            {
                // The not-found case is thrown inside the try, so it reaches the caller wrapped
                // under the outer message.
                throw new GeneralException("El registro no existe");
            }

            request.OutputPort.Handle(payment);
        }
        catch (Exception ex)
        {
            // Only the message text survives this rewrap; the original exception object is
            // dropped.
            throw new GeneralException("Error al seleccionar el pago del proveedor", ex.Message);
        }
    }
}
