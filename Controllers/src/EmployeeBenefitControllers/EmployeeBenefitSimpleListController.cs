/*
 * Serves GET api/EmployeeBenefitSimpleList, returning a GenericCatalog list collected in a
 * presenter that is sent along with an EmployeeBenefitSimpleItemInputPort request.
 */
using Microsoft.AspNetCore.Mvc;
using MediatR;
using UseCases.EmployeeBenefitUseCases.Requests;
using UseCasesDTOs._Common;
using Presenters.EmployeeBenefitPresenters;

namespace Controllers.EmployeeBenefitControllers
{

    [Route("api/[controller]")]
    [ApiController]
    public class EmployeeBenefitSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;
        public EmployeeBenefitSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }
        [HttpGet]
        public async Task<List<GenericCatalog>> Get()
        {
            // The request object carries no return value to this method, so the presenter is how
            // the result gets back here.
            var presenter = new EmployeeBenefitSimpleListPresenter();
            await _mediator.Send(new EmployeeBenefitSimpleItemInputPort(presenter));
            // Only valid after the awaited Send.
            return presenter.Content;
        }

    }
}
