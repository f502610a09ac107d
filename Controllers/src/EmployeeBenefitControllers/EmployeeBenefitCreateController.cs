/*
 * Accepts POST api/EmployeeBenefitCreate, bundling the JSON body and the loggedUserId query value
 * into one create request, and replies with a fixed created message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.EmployeeBenefitUseCases.Requests;
using UseCasesDTOs.EmployeeBenefit;
using Presenters._CommonPresenters;

namespace Controllers.EmployeeBenefitControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class EmployeeBenefitCreateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeeBenefitCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<string> Create([FromBody] EmployeeBenefitCommonEditableData employeeBenefit, int loggedUserId)
        {
            await _mediator.Send(new EmployeeBenefitCreateInputPort(employeeBenefit, loggedUserId));

            // The message is a shared constant, so it does not depend on what the create request
            // produced.
            return GenericMessagePresenter.CreatedMessage;
        }

    }
}
