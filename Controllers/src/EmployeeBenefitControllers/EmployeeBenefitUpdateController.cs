/*
 * Takes PUT api/EmployeeBenefitUpdate with a JSON body and a loggedUserId query value, sends them
 * together as an update request, and returns a fixed updated message.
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
    public class EmployeeBenefitUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeeBenefitUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// There is no route segment, so the record being updated has to be identified through the
        /// body, while loggedUserId comes from the query string.
        /// </summary>
        [HttpPut]
        public async Task<string> Update([FromBody] EmployeeBenefitUpdateData employeeBenefit, int loggedUserId)
        {
            await _mediator.Send(new EmployeeBenefitUpdateInputPort(employeeBenefit, loggedUserId));

            // Returned after Send completes; a failure inside Send propagates instead.
            return GenericMessagePresenter.UpdatedMessage;
        }

    }
}
