/*
 * Lists client invoices for reporting on GET. The request passes the caller's loggedUserId
 * alongside the presenter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoicePresenters;
using UseCases.ClientInvoiceUseCases.Requests;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Controllers.ClientInvoiceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientInvoiceListReportController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientInvoiceListReportController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ClientInvoiceReportItemDto>> Get(int loggedUserId)
        {
            // Called as GET api/ClientInvoiceListReport?loggedUserId=3. If the query value is
            // omitted, the int binds as 0 rather than failing.
            ClientInvoiceListReportPresenter presenter = new ClientInvoiceListReportPresenter();
            await _mediator.Send(new ClientInvoiceListReportInputPort(loggedUserId, presenter));

            return presenter.Content;
        }
    }
}
