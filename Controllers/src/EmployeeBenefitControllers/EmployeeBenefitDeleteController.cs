/*
 * Handles DELETE api/EmployeeBenefitDelete/{id}, sending the route id and the query value
 * loggedUserId as one delete request and then returning a fixed deleted message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.EmployeeBenefitUseCases.Requests;
using Presenters._CommonPresenters;

namespace Controllers.EmployeeBenefitControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class EmployeeBenefitDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeeBenefitDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// For example, DELETE api/EmployeeBenefitDelete/12?loggedUserId=3 passes 12 as id and 3 as
        /// loggedUserId.
        /// </summary>
        [HttpDelete("{id:int}")]
        public async Task<string> Delete(int id, int loggedUserId)
        {
            await _mediator.Send(new EmployeeBenefitDeleteInputPort(id, loggedUserId));

            // Reached only after Send completes; an exception thrown by Send skips this line.
            return GenericMessagePresenter.DeletedMessage;
        }

    }
}
