/*
 * Looks up one client payment by id with its legal document and both financial report sections
 * (each with its invoice master) loaded, then hands the entity to the request's output port.
 * Nothing is returned; a missing record or any failure surfaces as a GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using FluentValidation;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.RequestHandlers
{
    /// <summary>
    /// The handler's task has no result, so callers read the payment through request.OutputPort.
    /// </summary>
    public class ProjectClientPaymentByIdInteractor : AsyncRequestHandler<ProjectClientPaymentByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectClientPaymentByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectClientPaymentByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Each include specification names a navigation to load with the payment; the
                // ThenIncludes cast lets the second-level include reach InvoiceMaster on the
                // concrete section type.
                var payment = await _repository.SingleOrDefault(p => p.Id == request.PaymentId,
                new[]
                {
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.ProjectClientPayment>(p => p.LegalDocument),
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.ProjectClientPayment>()
                    {
                         Include = p => p.FinancialReportSection1,
                         ThenIncludes = { p => (p as BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection1).InvoiceMaster }
                    },
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.ProjectClientPayment>()
                    {
                         Include = p => p.FinancialReportSection2,
                         ThenIncludes = { p => (p as BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection2).InvoiceMaster }
                    }
                });

                // SingleOrDefault yields null when no payment has the requested id.
                if (payment == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                request.OutputPort.Handle(payment);
            }
            catch (Exception ex)
            {
                // This also catches the not-found GeneralException, so callers receive this
                // message with "El registro no existe" as detail.
                throw new GeneralException("Error al seleccionar el pago del cliente", ex.Message);
            }
        }
    }
}
