/*
 * Handles PATCH api/EmployeSetTempActive/{employeeId}, the same shape as the set-active endpoint
 * but sending an EmployeeSetTempActiveInputPort, then returning a fixed updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.EmployeeUseCases.Requests;
using Presenters._CommonPresenters;

namespace Controllers.EmployeeControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class EmployeSetTempActiveController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeSetTempActiveController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The route segment name matches the employeeId parameter, while loggedUserId has no
        /// segment and binds from the query string.
        /// </summary>
        [HttpPatch("{employeeId:int}")]
        public async Task<string> SetTempActive(int employeeId, int loggedUserId)
        {
            await _mediator.Send(new EmployeeSetTempActiveInputPort(employeeId, loggedUserId));

            // Reached only after Send completes.
            return GenericMessagePresenter.UpdatedMessage;
        }

    }
}
