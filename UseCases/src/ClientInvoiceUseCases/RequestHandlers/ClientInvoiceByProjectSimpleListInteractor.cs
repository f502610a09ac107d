/*
 * Loads, through the read repository, the client invoices for the requested project whose status
 * is Issued, Approved or Paid, with their sections, supplier invoice links and currency loaded
 * eagerly. An invoice belongs to the project when a row in either of its two section collections
 * carries the project id. It then fetches the currency history once, lets each invoice apply it
 * through SetExchange, and passes the list to the request's output port. Any failure along the way
 * surfaces as a GeneralException.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ClientInvoiceUseCases.Requests;
using BELROREN.Domain.Exceptions;
using POCOEntities = BELROREN.Domain.POCOEntities;

namespace UseCases.ClientInvoiceUseCases.RequestHandlers
{
    /// <summary>
    /// Lists one project's client invoices in statuses Issued, Approved or Paid with sections, supplier invoices
    /// and currency, and applies exchange rates before output.
    /// </summary>
    public class ClientInvoiceByProjectSimpleListInteractor : 
        AsyncRequestHandler<ClientInvoiceByProjectSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientInvoiceByProjectSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientInvoiceByProjectSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                System.Collections.Generic.List<POCOEntities.ClientInvoice.ClientInvoiceMaster> results;
                // The filter runs on invoices, so an invoice whose two section lists both
                // reference the project still appears once. The supplier chain is loaded as link
                // row, then detail, then supplier invoice, and each cast names the element type
                // that the step before it produces.
                results = await _repository.Search(
                    specification: (
                        p => (p.Section1.Any(s => s.ProjectId == request.ProjectId) ||
                        p.Section2.Any(s => s.ProjectId == request.ProjectId)) &&
                        (p.Status == BELROREN.Domain.Enums.InvoiceStatusEnum.Issued ||
                        p.Status == BELROREN.Domain.Enums.InvoiceStatusEnum.Approved ||
                        p.Status == BELROREN.Domain.Enums.InvoiceStatusEnum.Paid)),
                    includes: new IncludeSpecificationBase<POCOEntities.ClientInvoice.ClientInvoiceMaster>[] {
                        new IncludeSpecificationBase<POCOEntities.ClientInvoice.ClientInvoiceMaster>(p => p.Section1),
                        new IncludeSpecificationBase<POCOEntities.ClientInvoice.ClientInvoiceMaster>(p => p.Section2),
                        new IncludeSpecificationBase<POCOEntities.ClientInvoice.ClientInvoiceMaster>
                        {
                            Include = p => p.SupplierInvoiceList,
                            ThenIncludes = {
                                (p) => (p as POCOEntities.SupplierInvoice.SupplierInvoiceDetail_ClientInvoice).SupplierInvoiceDetail,
                                (p) => (p as POCOEntities.SupplierInvoice.SupplierInvoiceDetail).SupplierInvoice,
                            }
                        },
                        new IncludeSpecificationBase<POCOEntities.ClientInvoice.ClientInvoiceMaster>(x => x.CurrencyType),
                    });

                // History rows with status Deleted are left out, so SetExchange only ever sees the
                // remaining rates.
                var currencyTypeHistory = await _repository.SearchNoTracking<POCOEntities.CatalogEntities.CurrencyTypeHistory>(x => x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                // The same history list goes to every invoice, so it is queried once per request
                // and not once per invoice. When no invoice matched, this step does nothing.
                results.ForEach(x => x.SetExchange(currencyTypeHistory));

                request.OutputPort.Handle(results);
            }
            catch (Exception ex)
            {
                // Every exception, including one thrown by the output port, is replaced by a
                // GeneralException that carries only the original message text.
                throw new GeneralException("Error al listar facturas de cliente del proyecto", ex.Message);
            }
        }
    }
}
