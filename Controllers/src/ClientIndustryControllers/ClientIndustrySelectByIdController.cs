/*
 * Fetches one client industry by id on GET and returns the select data its presenter holds after
 * the MediatR request runs.
 */
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ClientIndustryPresenters;
using UseCases.ClientIndustryUseCases.Requests;
using UseCasesDTOs.ClientIndustry;

namespace Controllers.ClientIndustryControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientIndustrySelectByIdController : ControllerBase
    {
        private readonly IMediator _mediator;
        public ClientIndustrySelectByIdController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// Example: GET api/ClientIndustrySelectById/7 binds id = 7 from the route. The result is
        /// read from the presenter passed in the input port, not from Send.
        /// </summary>
        [HttpGet("{id:int}")]
        public async Task<ClientIndustrySelectData> Get(int id)
        {
            ClientIndustrySelectPresenter presenter = new ClientIndustrySelectPresenter();
            await _mediator.Send(new ClientIndustryByIdInputPort(id, presenter));

            return presenter.Content;
        }
    }
}
