/*
 * Lists the section 1 financial report lines of one client invoice request, each with its project,
 * through the read-only repository.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers
{
    public class FinancialReportSection1ListInteractor : AsyncRequestHandler<FinancialReportSection1ListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public FinancialReportSection1ListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(FinancialReportSection1ListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The request's ClientInvoiceId is matched against each line's InvoiceMasterId,
                // and Project is included so every listed line carries its project.
                var detailList = await _repository.Search<FinancialReportSection1>(p => p.InvoiceMasterId == request.ClientInvoiceId, new IncludeSpecificationBase<FinancialReportSection1>(p => p.Project));
                // The handler returns nothing; results reach the caller only through the output
                // port carried in the request.
                request.OutputPort.Handle(detailList);
            }
            catch (Exception e)
            {
                // Any failure, from the search or the output port, is rethrown as a
                // GeneralException that keeps only the original message.
                throw new GeneralException("Error al listar los registros de la sección 1 del reporte financiero", e.Message);
            }
        }
    }
}
