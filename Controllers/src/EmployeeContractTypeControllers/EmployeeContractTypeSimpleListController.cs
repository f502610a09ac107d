/*
 * Serves GET api/EmployeeContractTypeSimpleList, returning the GenericCatalog list that handling
 * the MediatR request leaves in a presenter created for this call.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.EmployeeContractTypeUseCases.Requests;
using UseCasesDTOs._Common;
using Presenters.EmployeeContractTypePresenters;

namespace Controllers.EmployeeContractTypeControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class EmployeeContractTypeSimpleListController : ControllerBase
    {
        /// <summary>
        /// Supplied by dependency injection through the constructor and only read afterwards.
        /// </summary>
        private readonly IMediator _mediator;
        public EmployeeContractTypeSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        [HttpGet]
        public async Task<List<GenericCatalog>> Get()
        {
            // A new presenter for every call means separate requests never share results.
            var presenter = new EmployeeContractTypeSimpleListPresenter();
            await _mediator.Send(new EmployeeContractTypeSimpleListInputPort(presenter));
            // Read after the awaited Send, once the request has been handled.
            return presenter.Content;
        }

    }
}
