/*
 * Loads one client invoice master by the request's invoice id, with its Section1 and Section2
 * included, and pushes it to the request's output port instead of returning it. Any failure, a
 * missing invoice included, surfaces as a GeneralException with the grand-total error message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.RequestHandlers;

public class FinancialReportGrandTotalInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<FinancialReportGrandTotalInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override async Task Handle(FinancialReportGrandTotalInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            ClientInvoiceMaster? result = await _repository.SingleOrDefault<ClientInvoiceMaster>(
                p => p.Id == request.InvoiceId,
                new IncludeSpecificationBase<ClientInvoiceMaster>(s => s.Section1),
                new IncludeSpecificationBase<ClientInvoiceMaster>(s => s.Section2)
            );

            // A missing invoice is thrown inside the try, so the catch below rewraps it, and
            // callers see the outer message with this one passed on as ex.Message.
            if (result is null)
            {
                throw new GeneralException("La solicitud de factura no es válida");
            }

            request.OutputPort.Handle(result);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al consultar el reporte financiero para el gran total", ex.Message);
        }

    }
}
