/*
 * Loads one supplier invoice detail by id, together with its project, supplier payment, expense,
 * client invoices and order, through a read repository. It then applies currency history to the
 * project's client documents, payments and expenses. The handler returns no value: the loaded
 * entity reaches the caller only through the request's output port. Any failure is turned into a
 * GeneralException.
 */
using MediatR;
using UseCases.SupplierInvoiceDetailUseCases.Requests;
using BELROREN.Domain.Interfaces;
using Domain.Services;
using System;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.SupplierInvoice;

namespace UseCases.SupplierInvoiceDetailUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR request handler with no response type, so the result is pushed to request.OutputPort
    /// instead of being returned.
    /// </summary>
    public class SupplierInvoiceDetailByIdInteractor : AsyncRequestHandler<SupplierInvoiceDetailByIdInputPort>
    {
        /// <summary>
        /// Injected read repository, and the only source of the invoice detail and the currency
        /// history rows.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;

        public SupplierInvoiceDetailByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Every failure surfaces to the caller as a GeneralException carrying the original message. This
        /// includes the not-found case, a missing project and repository errors. A GeneralException is
        /// rethrown as it is; any other exception is wrapped with its message.
        /// </summary>
        protected async override Task Handle(SupplierInvoiceDetailByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Each IncludeSpecificationBase entry loads one navigation chain: Include picks a
                // navigation of SupplierInvoiceDetail, and each ThenIncludes lambda continues from
                // the type the previous step reached, as its cast shows. Project appears three
                // times because each entry carries a single chain (Expenses then CurrencyType,
                // ClientLegalDocuments then CurrencyType, ClientLegalDocuments then
                // ClientPayments). The last ClientInvoiceList chain leads back through
                // ClientInvoiceMaster.SupplierInvoiceList to the sibling supplier invoice details
                // and their SupplierInvoice.
                var res = await _repository.SingleOrDefault<SupplierInvoiceDetail>(p => p.Id == request.SupplierInvoiceDetailId,
                    new IncludeSpecificationBase<SupplierInvoiceDetail>[]
                    {
                        new() { Include = p => p.Project,
                            ThenIncludes = {
                                p=>(p as Project).Expenses,
                                x=> (x as ProjectExpense).CurrencyType
                            }
                        },
                        new() { Include = p => p.Project,
                            ThenIncludes = {
                                p=>(p as Project).ClientLegalDocuments,
                                p=>(p as ProjectClientLegalDocument).CurrencyType,
                            }
                        },
                        new() { Include = p => p.Project,
                            ThenIncludes = {
                                p=>(p as Project).ClientLegalDocuments,
                                p=>(p as ProjectClientLegalDocument).ClientPayments,
                            }
                        },
                        new() { Include = p => p.SupplierPayment,
                            ThenIncludes = {
                                p=>(p as ProjectSupplierPayment).LegalDocument,
                                d=>(d as ProjectSupplierLegalDocument).ProjectSupplier,
                            }
                        },
                        new() { Include = p => p.SupplierPayment,
                            ThenIncludes = {
                                p=>(p as ProjectSupplierPayment).LegalDocument,
                                d=>(d as ProjectSupplierLegalDocument).CurrencyType
                            }
                        },
                        new(p => p.Expense),
                        new() { Include = p => p.ClientInvoiceList,
                            ThenIncludes = {
                                p=>(p as SupplierInvoiceDetail_ClientInvoice).ClientInvoice,
                                p=>(p as ClientInvoiceMaster).CurrencyType
                            }
                        },
                        new() { Include = p => p.ClientInvoiceList,
                            ThenIncludes = {
                                p=>(p as SupplierInvoiceDetail_ClientInvoice).ClientInvoice,
                                p=>(p as ClientInvoiceMaster).Section1,
                                p=>(p as FinancialReportSection1).ClientPayment,
                                p=>(p as ProjectClientPayment).LegalDocument
                            }
                        },
                        new() { Include = p => p.ClientInvoiceList,
                            ThenIncludes = {
                                p=>(p as SupplierInvoiceDetail_ClientInvoice).ClientInvoice,
                                p=>(p as ClientInvoiceMaster).Section2,
                                p=>(p as FinancialReportSection2).ClientPayment,
                                p=>(p as ProjectClientPayment).LegalDocument
                            }
                        },
                        new() { Include = p => p.ClientInvoiceList,
                            ThenIncludes = {
                                p=>(p as SupplierInvoiceDetail_ClientInvoice).ClientInvoice,
                                p=>(p as ClientInvoiceMaster).SupplierInvoiceList,
                                p=>(p as SupplierInvoiceDetail_ClientInvoice).SupplierInvoiceDetail,
                                p=>(p as SupplierInvoiceDetail).SupplierInvoice,
                            }
                        },
                        new(p => p.Order)
                    });
                // SingleOrDefault yields null when no row has the id. The GeneralException thrown
                // here passes through the first catch unchanged.
                if (res == null)
                {
                    throw new GeneralException("El registro no existe");
                }
                // Loads every currency history row whose status is not Deleted, without change
                // tracking, so deleted history rows play no part in the exchange calculations
                // below.
                var curr = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                // Both exchange setters run after loading because they work on the client
                // documents, payments and expenses included above, and both receive the same
                // currency list. res.Project is dereferenced directly, so a null project surfaces
                // through the general catch.
                res.Project.SetClientDocAndPaymentsExchange(curr);
                res.Project.SetExpensesExchange(curr);
                // Hands the fully loaded and exchange-adjusted entity to the presenter supplied
                // with the request.
                request.OutputPort.Handle(res);
            }
            catch (GeneralException)
            {
                // A bare rethrow keeps the stack trace and stops an existing GeneralException from
                // being wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                // Only the message is carried over, and the original exception is not attached as
                // an inner exception.
                throw new GeneralException(ex.Message);
            }
        }
    }
}
