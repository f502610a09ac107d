/*
 * Loads one project by id and hands it to the request's output port after computing exchange data
 * for its client documents and payments. A single repository query pulls the project together with
 * its approved or pending client legal documents, their payments, both financial report sections,
 * each section's invoice master and invoice payments, the document currency type and the client. A
 * second query loads the currency type history, which the project entity receives before the
 * output port sees it. Nothing is returned; the result leaves only through the output port, and
 * any failure surfaces as a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers;

public class ReportClientPaymentInteractor : AsyncRequestHandler<ReportClientPaymentInputPort>
{
    /// <summary>
    /// Read-only repository used for both the project query and the currency history query.
    /// </summary>
    private readonly ITelnelorReadRepository _repository;

    public ReportClientPaymentInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ReportClientPaymentInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Each include spec repeats the same Approved-or-Pending filter on documents because a
            // ThenIncludes chain follows one navigation path, so section 1, section 2 and the
            // currency type each need their own chain; the casts give each step the element type
            // reached by the previous step.
            var projectEntity = await _repository.SingleOrDefault<Project>(p => p.Id == request.ProjectId,
                                            new IncludeSpecificationBase<Project>
                                            {
                                                Include = p => p.ClientLegalDocuments.Where(d => d.Status == GenericFlowStatusEnum.Approved || d.Status == GenericFlowStatusEnum.Pending),
                                                ThenIncludes =
                                                {
                                                    p => (p as ProjectClientLegalDocument).ClientPayments,
                                                    p => (p as ProjectClientPayment).FinancialReportSection1,
                                                    p => (p as FinancialReportSection1).InvoiceMaster,
                                                    p => (p as ClientInvoiceMaster).Payments
                                                }
                                            },
                                            new IncludeSpecificationBase<Project>
                                            {
                                                Include = p => p.ClientLegalDocuments.Where(d => d.Status == GenericFlowStatusEnum.Approved || d.Status == GenericFlowStatusEnum.Pending),
                                                ThenIncludes =
                                                {
                                                    p => (p as ProjectClientLegalDocument).ClientPayments,
                                                    p => (p as ProjectClientPayment).FinancialReportSection2,
                                                    p => (p as FinancialReportSection2).InvoiceMaster,
                                                    p => (p as ClientInvoiceMaster).Payments
                                                }
                                            },
                                            new IncludeSpecificationBase<Project>
                                            {
                                                Include = p => p.ClientLegalDocuments.Where(d => d.Status == GenericFlowStatusEnum.Approved || d.Status == GenericFlowStatusEnum.Pending),
                                                ThenIncludes =
                                                {
                                                    p => (p as ProjectClientLegalDocument).CurrencyType
                                                }
                                            },
                                            new IncludeSpecificationBase<Project>(p => p.Client)
                                            );

            // SingleOrDefault yields null when no project has the requested id; this throw sits
            // inside the try, so the catch below rewraps it.
            if (projectEntity is null)
                throw new GeneralException("El proyecto no es válido");

            // Loaded without tracking and keeps every history row whose status is anything other
            // than Inactive.
            List<CurrencyTypeHistory> currencyTypesHistory =
                await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Inactive);

            // Must follow both queries, since it receives the history list and works on the
            // document and payment graph loaded above.
            projectEntity.SetClientDocAndPaymentsExchange(currencyTypesHistory);

            // The output port receives the whole entity graph as loaded and adjusted above.
            request.OutputPort.Handle(projectEntity);
        }
        catch (System.Exception e)
        {
            // Every exception, including the invalid-project one above, becomes a new
            // GeneralException; only the caught exception's message is passed on, not the
            // exception object.
            throw new GeneralException("Error al consultar información de pagos del proyecto", e.Message);
        }
    }
}
