/*
 * Serves GET api/ProjectAssignmentSimpleList with no parameters. It sends a simple-list request
 * carrying a ProjectAssignmentSimpleListPresenter and returns its ProjectAssignmentSimpleItem
 * list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectAssignmentPresenters;
using UseCases.ProjectAssignmentUseCases.Requests;
using UseCasesDTOs.ProjectAssignment;

namespace Controllers.ProjectAssignmentControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ProjectAssignmentSimpleListController : ControllerBase
    {
        private readonly IMediator _mediator;

        public ProjectAssignmentSimpleListController(IMediator mediator)
        {
            _mediator = mediator;
        }

        [HttpGet]
        public async Task<List<ProjectAssignmentSimpleItem>> Get()
        {
            var presenter = new ProjectAssignmentSimpleListPresenter();
            // Content is read only after the awaited Send; an exception from the request
            // propagates and nothing is returned.
            await _mediator.Send(new ProjectAssignmentSimpleListInputPort(presenter));
            return presenter.Content;
        }
    }
}
