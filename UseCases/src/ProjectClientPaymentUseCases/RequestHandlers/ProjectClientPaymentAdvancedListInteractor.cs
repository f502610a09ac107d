/*
 * Loads one client legal document by id from a read repository, along with its client payments,
 * each payment's financial report sections 1 and 2, and the invoice master of each section, then
 * passes the loaded document to the request's output port. Any failure reaches the caller as a
 * GeneralException.
 */
using MediatR;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using UseCases.ProjectClientPaymentUseCases.Requests;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.ProjectClientPaymentUseCases.RequestHandlers
{
    /// <summary>
    /// The result goes to request.OutputPort, not a return value.
    /// </summary>
    public class ProjectClientPaymentAdvancedListInteractor : AsyncRequestHandler<ProjectClientPaymentAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectClientPaymentAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectClientPaymentAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
               // The two include specifications share the ClientPayments root and branch to
               // different sections; the casts type each ThenInclude step, so each chain reaches
               // one section and then its InvoiceMaster.
               var legalDocument = await _repository.SingleOrDefault<ProjectClientLegalDocument>(
                    p => p.Id == request.ClientLegalDocumentId,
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
                    }
               );

                // SingleOrDefault yields null when no document has the given id.
                if (legalDocument == null)
                {
                    throw new GeneralException("El documento legal no existe");
                }

                request.OutputPort.Handle(legalDocument);
            }
            catch (Exception ex)
            {
                // This also catches the missing-document exception above and rewraps it, passing
                // the inner message as the second argument.
                throw new GeneralException("Error al listar los pagos del cliente", ex.Message);
            }
        }
    }
}
