/*
 * Answers GET api/ClientInvoiceByProjectSimpleList?projectId=... by passing the project id to both
 * the presenter and the input port sent through MediatR. It returns the presenter's list once the
 * send finishes.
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
    public class ClientInvoiceByProjectSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceByProjectSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientInvoiceSimpleListItem>> Get(int projectId)
        {
            // This presenter is the only one in these controllers that is built with an argument:
            // the project id.
            var presenter = new ClientInvoiceSimpleListPresenter(projectId);
            var inputPort = new ClientInvoiceByProjectSimpleListInputPort(projectId, presenter);
            await _mediator.Send(inputPort);
            return presenter.Content;
        }
    }
    }
