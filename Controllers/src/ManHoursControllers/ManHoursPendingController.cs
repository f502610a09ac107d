/*
 * Serves GET api/ManHoursPending. It sends a ManHoursPendingForApprovalInputPort that takes no
 * filter, only a new presenter, and returns the ManHoursPending list the handler leaves in
 * presenter.Content.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPresenters;
using UseCases.ManHoursUseCases.Requests;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursPendingController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursPendingController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<UseCasesDTOs.ManHours.ManHoursPending>> Get()
        {
            var presenter = new ManHoursPendingPresenter();
            await _mediator.Send(new ManHoursPendingForApprovalInputPort(presenter));
            // Content is read after Send completes. The ! means a handler that sets nothing
            // produces a null body.
            return presenter.Content!;
        }
    }
}
