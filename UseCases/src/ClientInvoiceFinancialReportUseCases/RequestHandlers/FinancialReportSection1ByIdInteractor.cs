/*
 * Fetches one financial report section 1 record by id with its Project included and hands it to
 * the request's output port, so the handler itself completes with no result. Errors, a missing
 * record included, come out as a GeneralException with the section 1 message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers;

public class FinancialReportSection1ByIdInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<FinancialReportSection1ByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override async Task Handle(FinancialReportSection1ByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            FinancialReportSection1? result = await _repository.SingleOrDefault<FinancialReportSection1>(
                p => p.Id == request.Section1Id,
                new IncludeSpecificationBase<FinancialReportSection1>(i => i.Project)
            );

            // This not-found exception is caught by the block below and rewrapped, with its text
            // passed on as ex.Message.
            if (result is null)
            {
                throw new GeneralException("El registro no existe");
            }

            request.OutputPort.Handle(result);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al seleccionar el registro de la seccion 1 del RF", ex.Message);
        }
    }
}
