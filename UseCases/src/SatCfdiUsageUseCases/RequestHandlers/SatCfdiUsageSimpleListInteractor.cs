/*
 * Loads the active CFDI usage catalog entries through the read repository and gives them to the
 * request's output port rather than returning them. Any failure reaches the caller as a
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.SatCfdiUsageUseCases.Requests;

namespace UseCases.SatCfdiUsageUseCases.RequestHandlers;
public class SatCfdiUsageSimpleListInteractor : AsyncRequestHandler<SatCfdiUsageSimpleListInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    public SatCfdiUsageSimpleListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }
    protected override async Task Handle(SatCfdiUsageSimpleListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Only entries whose Status is Active are kept; whatever Search returns, including no
            // matches, is passed to the output port unchanged.
            var list = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.SatCfdiUsage>(x => x.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
            request.OutputPort.Handle(list);
        }
        catch (Exception ex)
        {
            // The catch also covers errors thrown by OutputPort.Handle; only the original message
            // string is carried over.
            throw new GeneralException("Error al listar el catálogo de uso de CFDi", ex.Message);
        }
    }
}
