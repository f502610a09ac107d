/*
 * MediatR handler that loads one section 2 financial report record by id, with its invoice master,
 * supplier and project included, hands it to the request's output port, and turns every failure
 * into a GeneralException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using BELROREN.Domain.Exceptions;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers
{
    public class FinancialReportSection2ByIdInteractor : AsyncRequestHandler<FinancialReportSection2ByIdInputPort>
    {
        private readonly ITelnelorReadRepository? _repository;

        public FinancialReportSection2ByIdInteractor(ITelnelorReadRepository? repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(
            FinancialReportSection2ByIdInputPort request,
            CancellationToken cancellationToken
        )
        {
            try
            {
                // The three includes load the related entities along with the record, so the
                // output port gets them filled in; the null-forgiving operator assumes a
                // repository was injected.
                FinancialReportSection2? entity = await _repository!.SingleOrDefault<FinancialReportSection2>(p => p.Id == request.Section2Id,
                    new IncludeSpecificationBase<FinancialReportSection2>[]
                    {
                        new IncludeSpecificationBase<FinancialReportSection2>(p => p.InvoiceMaster),
                        new IncludeSpecificationBase<FinancialReportSection2>(p => p.Supplier),
                        new IncludeSpecificationBase<FinancialReportSection2>(p => p.Project),
                    });
                if (entity == null)
                {
                    // This throw is caught just below and rewrapped, so callers see the generic
                    // selection error carrying this text as its detail.
                    throw new GeneralException("El registro no existe");
                }

                // The handler returns nothing itself; the result reaches the caller only through
                // the output port.
                request.OutputPort!.Handle(entity);
            }
            catch (Exception e)
            {
                // Passes on only the caught message, not the exception itself.
                throw new GeneralException("Error al seleccionar el registro de la sección 2 del RF", e.Message);
            }
        }
    }    
}
