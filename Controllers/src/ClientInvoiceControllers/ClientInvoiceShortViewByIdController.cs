/*
 * Returns a short view of a client invoice on GET. The returnOriginalInvoice query flag chooses
 * between two presenters, while the same input port type is sent either way.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoicePresenters;
using UseCases.ClientInvoiceUseCases.Requests;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceShortViewByIdController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceShortViewByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet("{clientInvoiceId:int}")]
        public async Task<ClientInvoiceShortView> Get(int clientInvoiceId, bool returnOriginalInvoice)
        {
            // true uses ClientInvoiceShortViewPresenter; false, or an absent flag binding as
            // false, uses ClientReInvoiceShortViewPresenter. Both expose Content as
            // ClientInvoiceShortView, so only the presenter receiving the result differs.
            if (returnOriginalInvoice)
            {
                ClientInvoiceShortViewPresenter presenter = new ClientInvoiceShortViewPresenter();
                await _mediator.Send(new ClientInvoiceShortSelectByIdInputPort(clientInvoiceId, presenter));

                return presenter.Content;
            }
            else
            {
                // Each branch declares its own presenter in its own scope. Whichever was sent in
                // the input port is the one read back.
                ClientReInvoiceShortViewPresenter presenter = new ClientReInvoiceShortViewPresenter();
                await _mediator.Send(new ClientInvoiceShortSelectByIdInputPort(clientInvoiceId, presenter));

                return presenter.Content;
            }
                
        }
    }
}
