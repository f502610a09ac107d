/*
 * Serves GET api/PrincipalOrAdvisoryAgencySimpleList with no parameters. It returns the
 * GenericCatalog entries that a simple-list request leaves in its
 * PrincipalOrAdvisoryAgencySimpleListPresenter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.PrincipalOrAdvisoryAgencyPresenters;
using UseCases.PrincipalOrAdvisoryAgencyUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.PrincipalOrAdvisoryAgencyControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class PrincipalOrAdvisoryAgencySimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public PrincipalOrAdvisoryAgencySimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<GenericCatalog>> Get()
        {
            var presenter = new PrincipalOrAdvisoryAgencySimpleListPresenter();
            // The presenter travels inside the request so the request handling can set Content;
            // reading Content before the await would miss that.
            await _mediator.Send(new PrincipalOrAdvisoryAgencySimpleListInputPort(presenter));
            return presenter.Content;
        }
    }
}
