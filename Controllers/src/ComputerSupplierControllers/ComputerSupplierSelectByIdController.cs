/*
 * Serves GET api/ComputerSupplierSelectById/{id} and returns one computer supplier. The id and a
 * new presenter go into a MediatR request, and the presenter's Content is returned after the send
 * completes.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs.ComputerSupplier;
using MediatR;
using Presenters.ComputerSupplierPresenters;
using UseCases.ComputerSupplierUseCases.Requests;

namespace Controllers.ComputerSupplierControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ComputerSupplierSelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ComputerSupplierSelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet("{id:int}")]
        public async Task<ComputerSupplierSelectData> Get(int id)
        {
            var presenter = new ComputerSupplierSelectPresenter();

            await _mediator.Send(new ComputerSupplierSelectByIdInputPort(id, presenter));

            // Content is read only after the awaited send, so it holds what the handler left in
            // the presenter.
            return presenter.Content;
        }
    }
}
