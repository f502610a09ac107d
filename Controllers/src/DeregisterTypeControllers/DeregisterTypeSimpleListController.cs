/*
 * Serves GET api/DeregisterTypeSimpleList, returning the GenericCatalog list that handling the
 * request leaves in a presenter created for this call.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.EmployeeDeregisterTypeUseCases.Requests;
using UseCasesDTOs._Common;
using Presenters.DeregisterTypePresenters;

namespace Controllers.DeregisterTypeControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class DeregisterTypeSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public DeregisterTypeSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        [HttpGet]
        public async Task<List<GenericCatalog>> Get()
        {
            // The presenter is created here and handed over inside the request, because the
            // request itself brings back no value to this method.
            var presenter = new DeregisterTypeSimpleListPresenter();
            await _mediator.Send(new DeregisterTypeSimpleListInputPort(presenter));
            // Content is read only after Send has been awaited.
            return presenter.Content;
        }

    }
}
