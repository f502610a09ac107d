/*
 * Loads one project client legal document by id together with its related client, payment,
 * currency and file data, then applies the non-deleted currency exchange history to it. The result
 * reaches the caller through the request's output port rather than a return value. Any failure
 * while loading or handing over the document is rethrown as a GeneralException carrying the inner
 * error's message.
 */
using BELROREN.Domain.Enums;
using MediatR;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities._OwnedEntities;

namespace UseCases.ProjectClientLegalDocumentUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler with no response type, so the request object has to supply the output port
    /// that receives the document.
    /// </summary>
    public class ProjectClientLegalDocByIdInteractor:AsyncRequestHandler<ProjectClientLegalDocByIdInputPort>
    {
        /// <summary>
        /// Read-side repository used for both the document query and the currency history query.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;

        public ProjectClientLegalDocByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Steps run in order: load the document, stop if it is missing, fetch the exchange
        /// history, apply it, then pass the document to the output port.
        /// </summary>
        protected override async Task Handle(ProjectClientLegalDocByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Each IncludeSpecificationBase adds one navigation path. ClientBusiness and
                // ClientPayments are listed in several specifications so that each can reach a
                // different branch, such as Documents then DocumentType, or Address.Country. Each
                // ThenIncludes step casts its parameter to the entity type at that level of the
                // path.
                var data = await this._repository.SingleOrDefault<ProjectClientLegalDocument>(p => p.Id == request.ClientLegalDocId, 
                    new IncludeSpecificationBase<ProjectClientLegalDocument>(p => p.DocumentLegalStatus),
                    new IncludeSpecificationBase<ProjectClientLegalDocument>(p => p.LegalDocumentType),
                    new IncludeSpecificationBase<ProjectClientLegalDocument>
                    {
                        Include = p => p.ClientBusiness,
                        ThenIncludes =
                        {
                            cb => (cb as ClientBusiness).Documents,
                            d => (d as ClientDocument).DocumentType
                        }
                    },
                    new IncludeSpecificationBase<ProjectClientLegalDocument>
                    {
                        Include = p => p.ClientBusiness,
                        ThenIncludes =
                        {
                            cb => (cb as ClientBusiness).Address.Country
                        }
                    },
                    new IncludeSpecificationBase<ProjectClientLegalDocument>
                    {
                        Include = p => p.ClientPayments,
                        ThenIncludes =
                        {
                            p => (p as ProjectClientPayment).FinancialReportSection1,
                            p => (p as FinancialReportSection1).InvoiceMaster
                        }
                    },
                    new IncludeSpecificationBase<ProjectClientLegalDocument>
                    {
                        Include = p => p.ClientPayments,
                        ThenIncludes =
                        {
                            p => (p as ProjectClientPayment).FinancialReportSection2,
                            p => (p as FinancialReportSection2).InvoiceMaster
                        }
                    },
                    new IncludeSpecificationBase<ProjectClientLegalDocument>(p => p.CurrencyType),
                    new IncludeSpecificationBase<ProjectClientLegalDocument>(p => p.Files),
                    new IncludeSpecificationBase<ProjectClientLegalDocument>
                    {
                        Include = p => p.ClientBusiness,
                        ThenIncludes =
                        {
                            cb => (cb as ClientBusiness).ClientType,
                        }
                    },
                    new IncludeSpecificationBase<ProjectClientLegalDocument>
                    {
                        Include = p => p.ClientBusiness,
                        ThenIncludes =
                        {
                            cb => (cb as ClientBusiness).ClientIndustry,
                        }
                    }
                    );

                // A null result means no document has that id. This exception is caught below, so
                // the caller sees the outer message, with this text passed as its detail.
                if (data is null)
                    throw new GeneralException("El registro no existe");

                // Obtenemos el tipo de cambio de acuerdo a las fechas de EXCROW
                var currencyExchanges = await this._repository
                    .SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);

                // Every non-deleted history row is passed in, whatever its date.
                data.SetClientDocAndPaymentsExchange(currencyExchanges);

                // The document must be fully loaded and adjusted before this call, because the
                // output port receives it in its final state.
                request.OutputPort.Handle(data);
                data = null;
            }
            catch (Exception ex)
            {
                // Wraps every exception, including the not-found case above, and forwards only the
                // inner message text.
                throw new GeneralException("Error al seleccionar el documento legal del cliente", ex.Message);
            }
        }
    }
}
