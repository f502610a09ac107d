/*
 * Serves GET api/ManHoursByReviewerList with loggedUserId and periodId taken from the query
 * string. It returns the list that the reviewer request leaves in a ManHoursListPresenter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ManHoursPresenters;
using UseCases.ManHoursUseCases.Requests;
using UseCasesDTOs.ManHours;

namespace Controllers.ManHoursControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ManHoursByReviewerListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ManHoursByReviewerListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ManHoursListItem>> Get(int loggedUserId, int periodId)
        {
            var presenter = new ManHoursListPresenter();
            // The argument order here is user id then period id, the reverse of the order used by
            // the approval requests in the other controllers.
            await _mediator.Send(new ManHoursByReviewerListInputPort(loggedUserId,periodId, presenter));
            return presenter.Content;
        }
    }
}
