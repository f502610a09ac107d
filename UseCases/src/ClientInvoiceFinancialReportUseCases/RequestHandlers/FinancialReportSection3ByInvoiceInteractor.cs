/*
 * Loads one client invoice, together with its Section2 entries, by the id in the request and
 * passes it to the request's output port. The handler returns nothing itself, so the output port
 * is the only way the result leaves. A missing invoice, or any other failure, comes out as a
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers
{
    public class FinancialReportSection3ByInvoiceInteractor : AsyncRequestHandler<FinancialReportSection3ByInvoiceInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public FinancialReportSection3ByInvoiceInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(FinancialReportSection3ByInvoiceInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                #region INFORMATION FOUNDATION

                // Section2 is loaded eagerly through the include specification so the output port
                // receives it filled in.
                ClientInvoiceMaster invoice = await _repository.SingleOrDefault<ClientInvoiceMaster>(p => p.Id == request.ClientInvoiceId,
                    new IncludeSpecificationBase<ClientInvoiceMaster>(x => x.Section2));
                if (invoice == null) throw new GeneralException("El identificador de la solicitud de factura no es válido");

                #endregion
                
                request.OutputPort.Handle(invoice);
            }
            catch (Exception exception)
            {
                // Every exception is caught here, including the not-found GeneralException thrown
                // above, and is rethrown as a new GeneralException that carries the inner message
                // as its second argument.
                throw new GeneralException("Error al seleccionar información de Markup del RF", exception.Message);
            }
        }
    }
}
