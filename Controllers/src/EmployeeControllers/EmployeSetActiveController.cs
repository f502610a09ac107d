/*
 * Handles PATCH api/EmployeSetActive/{employeeId}, sending the employee id and the query value
 * loggedUserId as one request with no body, then returning a fixed updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.EmployeeUseCases.Requests;
using Presenters._CommonPresenters;

namespace Controllers.EmployeeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class EmployeSetActiveController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeSetActiveController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// For example, PATCH api/EmployeSetActive/7?loggedUserId=2 sends 7 as employeeId and 2 as
        /// loggedUserId.
        /// </summary>
        [HttpPatch("{employeeId:int}")]
        public async Task<string> SetActive(int employeeId, int loggedUserId)
        {
            await _mediator.Send(new EmployeeSetActiveInputPort(employeeId, loggedUserId));

            // Returned only when Send completes without throwing.
            return GenericMessagePresenter.UpdatedMessage;
        }

    }
}
