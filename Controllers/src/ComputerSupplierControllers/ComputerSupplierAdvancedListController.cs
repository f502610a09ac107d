/*
 * Serves GET api/ComputerSupplierAdvancedList with no parameters and returns computer supplier
 * items. A new presenter travels in the MediatR request, and its Content, read after the send
 * completes, is the response.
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
    public class ComputerSupplierAdvancedListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ComputerSupplierAdvancedListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ComputerSupplierAdvancedListItem>> Get()
        {
            var presenter = new ComputerSupplierAdvancedListPresenter();

            // Only the presenter is sent, and the request has no filter or id.
            await _mediator.Send(new ComputerSupplierAdvancedListInputPort(presenter));

            return presenter.Content;
        }
    }
}
