/*
 * Looks up one client legal document at GET api/ProjectClientLegalDocById/{clientLegalDocId},
 * passing the id and a new presenter through the mediator and returning what the presenter holds
 * after the send.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectClientLegalDocumentPresenters;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;
using UseCasesDTOs.ProjectClientLegalDocument;

namespace Controllers.ProjectClientLegalDocumentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectClientLegalDocByIdController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet("{clientLegalDocId:int}")]
    public async Task<ProjectClientLegalDocumentSelect> Get(int clientLegalDocId)
    {
        // A new presenter per call keeps one request's result separate from any other request's.
        ProjectClientLegalDocumentSelectPresenter presenter = new();
        ProjectClientLegalDocByIdInputPort requester = new(clientLegalDocId, presenter);
        await _mediator.Send(requester);
        return presenter.Content;
    }
}
