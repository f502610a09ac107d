/*
 * Serves PUT api/ProjectSupplierPaymentUpdate by passing the JSON payment data and the acting
 * user's id to MediatR, then replying with a fixed updated message.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters._CommonPresenters;
using UseCases.ProjectSupplierPaymentUseCases.Requests;
using UseCasesDTOs.ProjectSupplierPayment;

namespace Controllers.ProjectSupplierPaymentControllers;

[Route("api/[controller]")]
[ApiController]
public class ProjectSupplierPaymentUpdateController : ControllerBase
{
    private readonly IMediator _mediator;

    public ProjectSupplierPaymentUpdateController(IMediator mediator)
    {
        this._mediator = mediator;
    }

    [HttpPut]
    public async Task<string> Put(
        [FromBody] ProjectSupplierPaymentUpdateData supplierPayment,
        int loggedUserId)
    {
        var inputPort = new ProjectSupplierPaymentUpdateInputPort(
            supplierPayment,
            loggedUserId);
        await this._mediator.Send(inputPort);
        return GenericMessagePresenter.UpdatedMessage;
    }
}
