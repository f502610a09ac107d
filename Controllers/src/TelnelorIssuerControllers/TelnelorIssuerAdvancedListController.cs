/*
 * Serves GET api/TelnelorIssuerAdvancedList by sending a request that carries a new presenter
 * through MediatR and returning the list that presenter holds after handling.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.TelnelorIssuerUseCases.Requests;
using UseCasesDTOs.TelnelorIssuer;
using Presenters.TelnelorIssuerPresenters;

namespace Controllers.TelnelorIssuerControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class TelnelorIssuerAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public TelnelorIssuerAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        [HttpGet]
        public async Task<List<TelnelorIssuerAdvancedListItem>> Get()
        {
            // The presenter is local to the call, so concurrent requests each fill their own
            // instance.
            var presenter = new TelnelorIssuerAdvancedListPresenter();
            await _mediator.Send(new TelnelorIssuerAdvancedListInputPort(presenter));
            // Read only after Send has been awaited, so the handling of the request has finished
            // with the presenter.
            return presenter.Content;
        }

    }
}
