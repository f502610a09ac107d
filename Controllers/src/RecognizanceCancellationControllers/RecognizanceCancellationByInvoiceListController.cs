/*
 * Lists the cancellations for one invoice on GET api/RecognizanceCancellationByInvoiceList. It
 * reuses the advanced list presenter, so both endpoints return the same item shape.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.RecognizanceCancellationPresenters;
using UseCases.RecognizanceCancellationUseCases.Requests;
using UseCasesDTOs.Recognizance;

namespace Controllers.RecognizanceCancellationControllers;

[Route("api/[controller]")]
[ApiController]
public class RecognizanceCancellationByInvoiceListController : ControllerBase
{
    private readonly IMediator _mediator;

    public RecognizanceCancellationByInvoiceListController(IMediator mediator)
    {
        _mediator = mediator;
    }

    [HttpGet]
    public async Task<List<RecognizanceCancellationAdvancedListItem>> Get(int invoiceId)
    {
        var presenter = new RecognizanceCancellationAdvancedListPresenter();
        // invoiceId comes from the query string, so a request without it sends 0.
        await _mediator.Send(new RecognizanceCancellationByInvoiceListInputPort(invoiceId, presenter));
        return presenter.Content!;
    }
}
