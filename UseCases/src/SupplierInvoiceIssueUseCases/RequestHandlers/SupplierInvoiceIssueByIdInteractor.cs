/*
 * Looks up one supplier invoice issue by the request's Id through the read-only repository. The
 * found entity is handed to the request's output port rather than returned, so the handler's Task
 * carries no result. A missing record or any other failure surfaces as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;
using UseCases.SupplierInvoiceIssueUseCases.Requests;

namespace UseCases.SupplierInvoiceIssueUseCases.RequestHandlers
{
    public class SupplierInvoiceIssueByIdInteractor : AsyncRequestHandler<SupplierInvoiceIssueByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public SupplierInvoiceIssueByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(SupplierInvoiceIssueByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                SupplierInvoiceIssue invoiceIssue = await _repository.SingleOrDefault<SupplierInvoiceIssue>(p => p.Id == request.Id);
                // The not-found exception thrown here is caught by the catch below and wrapped
                // again, so callers see its text only as the second argument of the outer
                // GeneralException.
                if (invoiceIssue == null)
                {
                    throw new GeneralException("El registro no existe");
                }
                request.OutputPort.Handle(invoiceIssue);
            }
            catch (Exception e)
            {
                throw new GeneralException("Error al seleccionar la observación de la solicitud de factura", e.Message);
            }
        }

    }
}
