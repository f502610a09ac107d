/*
 * Serves GET api/TelnelorUnitSimpleList, returning the GenericCatalog list that handling the
 * request leaves in a presenter created for this call.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.TelnelorUnitUseCases.Requests;
using UseCasesDTOs._Common;
using Presenters.TelnelorUnitPresenters;

namespace Controllers.TelnelorUnitControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class TelnelorUnitSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public TelnelorUnitSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        [HttpGet]
        public async Task<List<GenericCatalog>> Get()
        {
            // A fresh presenter for each call keeps results from different requests apart.
            var presenter = new TelnelorUnitSimpleListPresenter();
            await _mediator.Send(new TelnelorUnitSimpleListInputPort(presenter));
            // Content is read only after Send has been awaited.
            return presenter.Content;
        }

    }
}
