using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.RequestHandlers;

/// <summary>
/// Lists the payments of one supplier in one project that an invoice line may be tied to: not
/// canceled, of the given period (when one is given), in the invoice's currency (when an invoice is
/// given), and not tied to an invoice in an approval status (the line being edited,
/// InvoiceDetailId, keeps its own payment).
/// </summary>
public class ProjectSupplierPaymentSimpleListInteractor : AsyncRequestHandler<ProjectSupplierPaymentSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ProjectSupplierPaymentSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ProjectSupplierPaymentSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            int? currencyTypeId = null;
            if (request.InvoiceId > 0)
            {
                var invoice = await _repository.SingleOrDefault<SupplierInvoice>(i => i.Id == request.InvoiceId)
                    ?? throw new GeneralException("La factura no existe");
                currencyTypeId = invoice.CurrencyTypeId;
            }

            var payments = await _repository.Search<ProjectSupplierPayment>(
                p => p.LegalDocument.ProjectSupplier.ProjectId == request.ProjectId
                     && p.LegalDocument.ProjectSupplier.SupplierId == request.SupplierId
                     && (string.IsNullOrEmpty(request.Period) || p.Period == request.Period)
                     && (currencyTypeId == null || p.LegalDocument.CurrencyTypeId == currencyTypeId)
                     && p.Status != PaymentStatusEnum.Canceled,
                new IncludeSpecificationBase<ProjectSupplierPayment>
                {
                    Include = p => p.LegalDocument,
                    ThenIncludes = { d => (d as ProjectSupplierLegalDocument).CurrencyType }
                },
                new IncludeSpecificationBase<ProjectSupplierPayment>
                {
                    Include = p => p.InvoiceDetail,
                    ThenIncludes = { d => (d as SupplierInvoiceDetail).SupplierInvoice }
                });

            request.OutputPort.Handle(payments
                .Where(p => p.InvoiceDetail is null
                            || p.InvoiceDetail.Id == request.InvoiceDetailId
                            || !p.InvoiceDetail.SupplierInvoice.IsApprovalStatus)
                .ToList()
                .Ordered()
                .ToList());
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar los pagos del proveedor", ex.Message);
        }
    }
}
