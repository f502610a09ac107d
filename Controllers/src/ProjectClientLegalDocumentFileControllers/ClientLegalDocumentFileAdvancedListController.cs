/*
 * Lists file entries for one client legal document at GET api/ClientLegalDocumentFileAdvancedList,
 * sending the document id and a new presenter through the mediator and returning the presenter's
 * list.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.ProjectClientLegalDocumentFilePresenters;
using UseCases.ProjectClientLegalDocumentFilesUseCases.Requests;
using UseCasesDTOs.ProjectClientLegalDocument;

namespace Controllers.ProjectClientLegalDocumentFileControllers;

[Route("api/[controller]")]
[ApiController]
public class ClientLegalDocumentFileAdvancedListController(IMediator mediator) : ControllerBase
{
    private readonly IMediator _mediator = mediator;

    [HttpGet]
    public async Task<List<ClientLegalDocumentFileDto>> Get(int clientLegalDocumentId)
    {
        ClientLegalDocumentFileAdvancedListPresenter presenter = new();
        ClientLegalDocumentFileAdvancedListInputPort requester = new(clientLegalDocumentId, presenter);
        await _mediator.Send(requester);

        return presenter.Content;
    }
}
