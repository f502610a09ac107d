/*
 * Answers GET api/IsUserExpired/{id} with the bool that MediatR returns for the expiry request,
 * with no presenter involved.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using UseCases.UserUsesCases.Requests;

namespace Controllers.UserControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class IsUserExpiredController : ControllerBase
    {
        private readonly IMediator _mediator;

        public IsUserExpiredController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet("{id:int}")]
        public async Task<bool> Get(int id)
        {
            var input = new IsUserExpiredInputPort(id);
            // Send yields the bool result directly, so its return value is passed straight back as
            // the response.
            return await _mediator.Send(input);
        }
    }
}
