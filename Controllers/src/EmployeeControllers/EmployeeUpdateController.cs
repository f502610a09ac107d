/*
 * Takes PUT api/EmployeeUpdate with a JSON body and a loggedUserId query value, sends them as one
 * update request through MediatR, and returns a fixed updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.EmployeeUseCases.Requests;
using UseCasesDTOs.Employee;
using Presenters._CommonPresenters;

namespace Controllers.EmployeeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class EmployeeUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeeUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// There is no route segment, so the employee being updated has to be identified through
        /// the body.
        /// </summary>
        [HttpPut]
        public async Task<string> Update([FromBody] EmployeeUpdateData employee, int loggedUserId)
        {
            await _mediator.Send(new EmployeeUpdateInputPort(employee, loggedUserId));

            // Returned after Send completes; an exception from Send propagates to the caller
            // instead.
            return GenericMessagePresenter.UpdatedMessage;
        }

    }
}
