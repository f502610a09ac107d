/*
 * Answers GET api/ClientInvoiceAdvancedList by sending MediatR an input port that carries the
 * query's loggedUserId and a new presenter, then returning the presenter's list.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoicePresenters;
using UseCases.ClientInvoiceUseCases.Requests;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientInvoiceMasterListItem>> Get(int loggedUserId)
        {
            var presenter = new ClientInvoiceMasterListPresenter();
            var inputPort = new ClientInvoiceAdvancedListInputPort(loggedUserId, presenter);
            await _mediator.Send(inputPort);
            // This is read only after Send is awaited, so the list reflects the handled request.
            return presenter.Content;
        }
    }
    }
