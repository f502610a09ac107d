/*
 * Handles POST api/FinancialReportSection2Create. The new section data comes from the JSON body
 * and the user id from the query; both are sent through MediatR with a created presenter, whose
 * dictionary becomes the response.
 */
using System.Collections.Generic;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientInvoiceFinancialReportPresenters;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;

namespace Controllers.ClientInvoiceFinancialReportControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class FinancialReportSection2CreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public FinancialReportSection2CreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<IDictionary<string, object>> Create([FromBody] FinancialReportSection2CreateData section2, int loggedUserId)
        {
            // The presenter is built before the input port because the port carries it, and its
            // Content is read only after the send is awaited.
            var presenter = new FinancialReportSection2CreatedPresenter();
            var inputPort = new FinancialReportSection2CreateInputPort(section2, loggedUserId, presenter);
            await _mediator.Send(inputPort);
            return presenter.Content;
        }
    }
}
