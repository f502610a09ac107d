/*
 * Builds the list of refundable client payments a section 2 invoice line can pick. The invoice is
 * loaded only for its currency. The database search keeps payments of the project's refundable
 * documents that are in that currency and period and are not canceled. The test on the linked
 * invoice's approval status runs in memory afterwards, followed by the Ordered sort.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.RequestHandlers;

/// <summary>
/// Lists the payments of a project's refundable client documents that a section 2 line of the
/// invoice may be tied to: not canceled, of the invoice's period and currency, and not tied to an
/// invoice in an approval status (the line being edited, Section2Id, keeps its own payment).
/// </summary>
public class ProjectClientPaymentRefundableSimpleListInteractor : AsyncRequestHandler<ProjectClientPaymentRefundableSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ProjectClientPaymentRefundableSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ProjectClientPaymentRefundableSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // If the invoice does not exist this throws, and the catch below rethrows it as the
            // refundable listing error with this message as detail.
            var invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(i => i.Id == request.InvoiceId)
                ?? throw new GeneralException("La factura no existe");

            var payments = await _repository.Search<ProjectClientPayment>(
                p => p.LegalDocument.ProjectId == request.ProjectId
                     && p.LegalDocument.IsRefundable
                     && p.LegalDocument.CurrencyTypeId == invoice.CurrencyTypeId
                     && p.Period == request.Period
                     && p.Status != PaymentStatusEnum.Canceled,
                new IncludeSpecificationBase<ProjectClientPayment>
                {
                    Include = p => p.LegalDocument,
                    ThenIncludes = { d => (d as ProjectClientLegalDocument).CurrencyType }
                },
                new IncludeSpecificationBase<ProjectClientPayment>
                {
                    Include = p => p.FinancialReportSection2,
                    ThenIncludes = { s => (s as FinancialReportSection2).InvoiceMaster }
                });

            request.OutputPort.Handle(payments
                .Where(p => p.FinancialReportSection2 is null
                            || p.FinancialReportSection2.Id == request.Section2Id
                            || !p.FinancialReportSection2.InvoiceMaster.IsApprovalStatus)
                .ToList()
                .Ordered()
                .ToList());
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar los pagos reembolsables del cliente", ex.Message);
        }
    }
}
