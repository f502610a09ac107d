/*
 * Serves GET api/ComputerSupplierSimpleList and returns computer suppliers as GenericCatalog
 * entries. The entries are taken from a new presenter that is passed through MediatR.
 */
using Microsoft.AspNetCore.Mvc;
using UseCasesDTOs._Common;
using MediatR;
using Presenters.ComputerSupplierPresenters;
using UseCases.ComputerSupplierUseCases.Requests;

namespace Controllers.ComputerSupplierControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ComputerSupplierSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ComputerSupplierSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<GenericCatalog>> Get()
        {
            var presenter = new ComputerSupplierSimpleListPresenter();

            await _mediator.Send(new ComputerSupplierSimpleListInputPort(presenter));

            // Content is read after the await, so the handler has finished with the presenter.
            return presenter.Content;
        }
    }
}
