/*
 * Lists the section-2 financial report rows of one client invoice request, loading each row's
 * invoice master, supplier and project, and hands them to the request's output port instead of
 * returning them.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers
{
    public class FinancialReportSection2ListInteractor : AsyncRequestHandler<FinancialReportSection2ListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public FinancialReportSection2ListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(FinancialReportSection2ListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var report = await _repository
                    .Search<FinancialReportSection2>(p => p.InvoiceMasterId == request.InvoiceId,
                        new IncludeSpecificationBase<FinancialReportSection2>(p => p.InvoiceMaster),
                        new IncludeSpecificationBase<FinancialReportSection2>(p => p.Supplier),
                        new IncludeSpecificationBase<FinancialReportSection2>(p => p.Project));

                // The handler returns no value, so results reach the caller only through the
                // output port, which receives the Search result unfiltered.
                request.OutputPort.Handle(report);
            }
            catch (Exception e)
            {
                // Any failure in the query or in the output port is rewrapped, keeping only its
                // message.
                throw new GeneralException("Error al listar los registros de la sección 2 del reporte financiero", e.Message);
            }
        }
    }
}
