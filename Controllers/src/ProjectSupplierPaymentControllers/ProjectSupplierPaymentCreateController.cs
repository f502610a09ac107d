/*
 * Serves POST api/ProjectSupplierPaymentCreate by wrapping the JSON payment data, the legal
 * document id and the acting user's id in one MediatR request.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierPaymentUseCases.Requests;
using UseCasesDTOs.ProjectSupplierPayment;

namespace Controllers.ProjectSupplierPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierPaymentCreateController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierPaymentCreateController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpPost]
    public async Task<string> Create(
        [FromBody] ProjectSupplierPaymentCreateData supplierPayment,
        int supplierLegalDocumentId,
        int loggedUserId)
    {
        var inputPort = new ProjectSupplierPaymentCreateInputPort(
            supplierPayment,
            supplierLegalDocumentId,
            loggedUserId);
        await this._mediator.Send(inputPort);
        // Only the shared created text is returned, not the new payment.
        return GenericMessagePresenter.CreatedMessage;
    }
}
