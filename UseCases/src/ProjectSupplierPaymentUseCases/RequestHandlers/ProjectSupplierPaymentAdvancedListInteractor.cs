/*
 * Looks up one legal document by id through the read repository, loading its payments, each
 * payment's invoice detail and that detail's invoice in one include chain. It then passes the
 * entity to the output port, and nothing goes back to the MediatR caller.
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
/// Hands one supplier legal document, with its payments and their invoices, to the output port,
/// which lists the payments and the balance left to schedule.
/// </summary>
public class ProjectSupplierPaymentAdvancedListInteractor : AsyncRequestHandler<ProjectSupplierPaymentAdvancedListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ProjectSupplierPaymentAdvancedListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ProjectSupplierPaymentAdvancedListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // ThenIncludes run in order, so the invoice is reached through each payment's
            // InvoiceDetail, not from the document.
            var legalDocument = await _repository.SingleOrDefault<ProjectSupplierLegalDocument>(
                p => p.Id == request.SupplierLegalDocumentId,
                new IncludeSpecificationBase<ProjectSupplierLegalDocument>
                {
                    Include = p => p.SupplierPayments,
                    ThenIncludes =
                    {
                        p => (p as ProjectSupplierPayment).InvoiceDetail,
                        d => (d as SupplierInvoiceDetail).SupplierInvoice
                    }
                });

            if (legalDocument == null)
            {
                // This throw sits inside the try, so the caller sees it wrapped under the outer
                // message, with this text as the detail.
                throw new GeneralException("El documento legal no existe");
            }

            request.OutputPort.Handle(legalDocument);
        }
        catch (Exception ex)
        {
            // Every failure is rewrapped here, including the not-found case and any throw from the
            // output port. Only ex.Message is passed on, so the original exception object and its
            // stack are not kept.
            throw new GeneralException("Error al listar los pagos del proveedor", ex.Message);
        }
    }
}
