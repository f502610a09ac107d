/*
 * Handles PUT api/ComputerSupplierUpdate by sending the supplier data from the body and the user
 * id through MediatR, then returns a fixed updated message.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.ComputerSupplier;
using MediatR;
using Presenters._CommonPresenters;
using UseCases.ComputerSupplierUseCases.Requests;

namespace Controllers.ComputerSupplierControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ComputerSupplierUpdateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ComputerSupplierUpdateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// The route has no id segment, so the handler gets only the body data and loggedUserId.
        /// </summary>
        [HttpPut]
        public async Task<string> Update([FromBody] ComputerSupplierUpdateData computerSupplier, int loggedUserId)
        {
            await _mediator.Send(new ComputerSupplierUpdateInputPort(computerSupplier, loggedUserId));

            return GenericMessagePresenter.UpdatedMessage;
        }
    }
}
