/*
 * Handles GET api/BusinessUnitById/{businessUnitId}, integer ids only. The id and a fresh
 * presenter are sent through MediatR inside an input port, and the presenter's Content, which may
 * be null, is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.TelnelorBusinessUnitPresenters;
using UseCases.TelnelorBusinessUnitUseCases.Requests;
using UseCasesDTOs.TelnelorBusinessUnit;

namespace Controllers.TelnelorBusinessUnitControllers;
    [Route("api/[controller]")]
    [ApiController]
    public class BusinessUnitByIdController(IMediator mediator) : ControllerBase
    {
    private readonly IMediator _mediator = mediator;

    [HttpGet("{businessUnitId:int}")]
    public async Task<TelnelorBusinessUnitSelectData?> Get(int businessUnitId)
    {
      var presenter = new BusinessUnitSelectPresenter();
      var inputPort = new BusinessUnitByIdInputPort(businessUnitId, presenter);
      await _mediator.Send(inputPort);
      return presenter.Content;
    }
}
