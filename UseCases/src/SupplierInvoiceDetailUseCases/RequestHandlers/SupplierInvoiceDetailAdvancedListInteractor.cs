/*
 * Loads the detail lines of one supplier invoice, together with their project, expense and linked
 * client invoices. The results go to the request's output port rather than being returned. Any
 * exception is rethrown as a GeneralException that carries a fixed message and the inner message.
 */
using BELROREN.Domain.Exceptions;
using MediatR;
using System.Linq.Expressions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;
using UseCases.SupplierInvoiceDetailUseCases.Requests;

namespace UseCases.SupplierInvoiceDetailUseCases.RequestHandlers
{
    public class SupplierInvoiceDetailAdvancedListInteractor : AsyncRequestHandler<SupplierInvoiceDetailAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public SupplierInvoiceDetailAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(SupplierInvoiceDetailAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Matches only details whose SupplierInvoiceId equals the id in the request.
                Expression<Func<SupplierInvoiceDetail, bool>> filter = p => p.SupplierInvoiceId == request.SupplierInvoiceId;

                var data = await _repository.Search(filter,
                    new IncludeSpecificationBase<SupplierInvoiceDetail>(p => p.Project),
                    new IncludeSpecificationBase<SupplierInvoiceDetail>(p => p.Expense),
                    new IncludeSpecificationBase<SupplierInvoiceDetail>
                    {
                        Include = p => p.ClientInvoiceList,
                        ThenIncludes = {
                            p => (p as SupplierInvoiceDetail_ClientInvoice).ClientInvoice
                        }
                    }
                );

                // The caller reads the result through its output port, because Handle itself
                // returns nothing.
                request.OutputPort.Handle(data);
            }
            catch (Exception ex)
            {
                // Only ex.Message is passed on, not the original exception object.
                throw new GeneralException("Error al listar los conceptos de la solicitud de pago a proveedor", ex.Message);
            }
        }
    }
}
