/*
 * Handles GET api/TelnelorIssuerSelectById/{id}, integer ids only, with the mediator injected
 * through an explicit constructor. The id and a new presenter go through MediatR, and the
 * presenter's nullable Content is returned.
 */
using MediatR;
using Microsoft.AspNetCore.Mvc;
using Presenters.TelnelorIssuerPresenters;
using UseCases.TelnelorIssuerUseCases.Requests;
using UseCasesDTOs.TelnelorIssuer;

namespace Controllers.TelnelorIssuerControllers;
    [Route("api/[controller]")]
    [ApiController]
    public class TelnelorIssuerSelectByIdController :  ControllerBase
    {
    private readonly IMediator _mediator;

        public TelnelorIssuerSelectByIdController(IMediator mediator)
        {
      _mediator = mediator;
        }   

    [HttpGet("{id:int}")]
    public async Task<TelnelorIssuerSelectData?> Get(int id)
    {
      var presenter = new TelnelorIssuerSelectPresenter();
      var inputPort = new TelnelorIssuerByIdInputPort(id, presenter);
      await _mediator.Send(inputPort);
      return presenter.Content;
    }
}
