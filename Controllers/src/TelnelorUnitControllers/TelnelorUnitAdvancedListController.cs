/*
 * Serves GET api/TelnelorUnitAdvancedList, returning the list that handling a MediatR request
 * leaves in a presenter created for this call.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.TelnelorUnitUseCases.Requests;
using UseCasesDTOs.TelnelorUnit;
using Presenters.TelnelorUnitPresenters;

namespace Controllers.TelnelorUnitControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class TelnelorUnitAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public TelnelorUnitAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        [HttpGet]
        public async Task<List<TelnelorUnitAdvancedListItem>> Get()
        {
            // The presenter is created here and passed in the request, because the request itself
            // returns no value to this method.
            var presenter = new TelnelorUnitAdvancedListPresenter();
            await _mediator.Send(new TelnelorUnitAdvancedListInputPort(presenter));
            // Content is read only after the awaited Send has finished.
            return presenter.Content;
        }

    }
}
