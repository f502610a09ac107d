/*
 * Lists client acceptances as generic catalog entries for GET api/ClientAcceptanceSimpleList. It
 * creates a presenter, wraps it in the input port, sends that through MediatR and returns the
 * presenter's content.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using Microsoft.AspNetCore.Authorization;
using Presenters.ClientAcceptancePresenters;
using UseCasesDTOs.ClientAcceptance;
using UseCasesDTOs._Common;
using MediatR;
using UseCases.ClientAcceptanceUseCases.Requests;

namespace Controllers.ClientAcceptanceControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientAcceptanceSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ClientAcceptanceSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<GenericCatalog>> Get()
        {
            // The input port carries this same instance, so whatever sets Content during the send
            // is visible here afterwards.
            var presenter = new ClientAcceptanceSimpleListPresenter();
            await _mediator.Send(new ClientAcceptanceSimpleListInputPort(presenter));
            return presenter.Content;
        }
    }

}
