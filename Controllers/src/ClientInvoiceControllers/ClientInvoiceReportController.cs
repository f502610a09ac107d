/*
 * Returns the report data for one client invoice on GET. It is found by the route id alone, with
 * no user id sent.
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
    public class ClientInvoiceReportController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceReportController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet("{clientInvoiceId:int}")]
        public async Task<ClientInvoiceReport> Get(int clientInvoiceId)
        {
            // A fresh presenter per call receives the report. Its Content, typed
            // ClientInvoiceReport, is returned after Send.
            ClientInvoiceReportPresenter presenter = new ClientInvoiceReportPresenter();
            await _mediator.Send(new ClientInvoiceReportInputPort(clientInvoiceId, presenter));

            return presenter.Content;
        }
    }
}
