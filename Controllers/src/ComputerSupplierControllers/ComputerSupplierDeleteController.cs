/*
 * Handles DELETE api/ComputerSupplierDelete/{computerSupplierId} by sending the route id and the
 * user id through MediatR, then replies with a fixed deleted message.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ComputerSupplierUseCases.Requests;

namespace Controllers.ComputerSupplierControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ComputerSupplierDeleteController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ComputerSupplierDeleteController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Because of the int constraint, a non-numeric segment does not match, so the action is
        /// not invoked.
        /// </summary>
        [HttpDelete("{computerSupplierId:int}")]
        public async Task<string> Delete(int computerSupplierId, int loggedUserId)
        {
            await _mediator.Send(new ComputerSupplierDeleteInputPort(computerSupplierId, loggedUserId));

            return GenericMessagePresenter.DeletedMessage;
        }
    }
}
