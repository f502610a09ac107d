/*
 * Serves GET api/IVARateSelectById/{id}. It sends the id and a fresh presenter in an
 * IVARateSelectByIdInputPort and returns the IVARateSelect the handler writes into that presenter.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.IVARatePresenters;
using UseCases.IVARateUseCases.Requests;
using UseCasesDTOs.IVARate;

namespace Controllers.IVARateControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class IVARateSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public IVARateSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Because of the int constraint, a non-numeric segment matches no route and returns 404. A
        /// numeric one is forwarded as is, including 0 or negatives.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<IVARateSelect> Get(int id)
        {
            var presenter = new IVARateSelectPresenter();
            await _mediator.Send(new IVARateSelectByIdInputPort(id, presenter));
            return presenter.Content!;
        }
    }
}
