/*
 * Serves GET api/IVARateSimpleList. It sends an IVARateSimpleListInputPort carrying a new
 * presenter and returns the IVARateSimpleListItem list found in presenter.Content once the handler
 * finishes.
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
    public class IVARateSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public IVARateSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<IVARateSimpleListItem>> Get()
        {
            // The presenter is created per request, so the list read back belongs only to this
            // call. The ! on Content lets a missing result come back as null.
            var presenter = new IVARateSimpleListPresenter();
            await _mediator.Send(new IVARateSimpleListInputPort(presenter));
            return presenter.Content!;
        }
    }
}
