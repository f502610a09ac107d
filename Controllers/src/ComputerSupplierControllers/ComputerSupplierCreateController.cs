/*
 * Handles POST api/ComputerSupplierCreate by sending the supplier data from the body and the user
 * id from the query string through MediatR, then returns a fixed created message.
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
    public class ComputerSupplierCreateController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ComputerSupplierCreateController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpPost]
        public async Task<string> Create([FromBody] ComputerSupplierCommonData computerSupplier, int loggedUserId)
        {
            await _mediator.Send(new ComputerSupplierCreateInputPort(computerSupplier, loggedUserId));

            // This is returned only if Send completes without throwing, and it carries no data
            // from the handler.
            return GenericMessagePresenter.CreatedMessage;
        }
    }
}
