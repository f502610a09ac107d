/*
 * Serves GET api/ExpenseByProjectTypeSimpleList. It wraps the isPm flag and a new presenter in an
 * ExpenseSimpleListByProjectTypeInputPort and returns the GenericCatalog list the handler writes
 * into that presenter.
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
    public class ExpenseByProjectTypeSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ExpenseByProjectTypeSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        /// <summary>
        /// isPm binds from the query string, and when the caller leaves it out it stays false. Each
        /// call builds its own presenter, so results never cross requests.
        /// </summary>
        [HttpGet]
        public async Task<List<GenericCatalog>> Get(bool isPm)
        {
            var presenter = new ExpenseSimpleListPresenter();
            await _mediator.Send(new ExpenseSimpleListByProjectTypeInputPort(isPm, presenter));
            return presenter.Content!;
        }
    }
}
