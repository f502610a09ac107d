/*
 * Lists every region whose status is not Deleted by querying the read repository. The list is
 * handed to the request's output port rather than returned. Any failure in the search or the
 * output port is rethrown as a GeneralException carrying a fixed message plus the original
 * exception's message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.RegionUseCases.Requests;
using System;

namespace UseCases.RegionUseCases.RequestHandlers
{
    public class RegionAdvancedListInteractor : AsyncRequestHandler<RegionAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public RegionAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(RegionAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var list = await _repository.Search<Region>(specification: t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                request.OutputPort.Handle(list);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al listar el catálogo de regiones", ex.Message);
            }
        }
    }
}
