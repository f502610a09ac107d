/*
 * Serves GET api/EmployeeBenefitAdvancedList by passing a new presenter inside a MediatR request
 * and returning the list stored in that presenter after the request is handled.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.EmployeeBenefitUseCases.Requests;
using UseCasesDTOs.EmployeeBenefit;
using Presenters.EmployeeBenefitPresenters;

namespace Controllers.EmployeeBenefitControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class EmployeeBenefitAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeeBenefitAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        [HttpGet]
        public async Task<List<EmployeeBenefitAdvancedListItem>> Get()
        {
            // Creating the presenter inside the action gives every HTTP call its own result
            // holder.
            var presenter = new EmployeeBenefitAdvancedListPresenter();
            await _mediator.Send(new EmployeeBenefitAdvancedListInputPort(presenter));
            // Reading Content before the awaited Send finished would miss whatever the request's
            // handling put in the presenter.
            return presenter.Content;
        }

    }
}
