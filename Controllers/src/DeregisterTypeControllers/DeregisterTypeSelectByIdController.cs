/*
 * Returns one deregister type for GET api/DeregisterTypeSelectById/{id}: a fresh presenter travels
 * inside the request, and its Content becomes the response once the request completes.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.DeregisterTypeUseCases.Requests;
using UseCasesDTOs.DeregisterType;
using Presenters.DeregisterTypePresenters;

namespace Controllers.DeregisterTypeControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class DeregisterTypeSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;
        public DeregisterTypeSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }
        [HttpGet("{id:int}")]
        public async Task<DeregisterTypeSelectData> Get(int id)
        {
            // The presenter is a local created per call, so results from different requests never
            // share one instance.
            var presenter = new DeregisterTypeSelectPresenter();
            // The id and the presenter go in the same request object, so whatever handles the
            // request receives both together.
            await _mediator.Send(new DeregisterTypeSelectByIdInputPort(id,presenter));
            return presenter.Content;
        }

    }
}
