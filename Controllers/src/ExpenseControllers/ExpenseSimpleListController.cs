/*
 * Serves GET api/ExpenseSimpleList?projectId=n. It passes projectId and a new presenter in an
 * ExpenseSimpleListInputPort and returns the GenericCatalog list the handler stores there.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ExpensePresenters;
using UseCases.ExpenseUseCases.Requests;
using UseCasesDTOs._Common;

namespace Controllers.ExpenseControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ExpenseSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ExpenseSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// A missing projectId binds as 0 and is still sent on. The presenter type is the same one
        /// the by-project-type endpoint uses.
        /// </summary>
        [HttpGet]
        public async Task<List<GenericCatalog>> Get(int projectId)
        {
            var presenter = new ExpenseSimpleListPresenter();
            await _mediator.Send(new ExpenseSimpleListInputPort(projectId, presenter));
            return presenter.Content!;
        }
    }
}
