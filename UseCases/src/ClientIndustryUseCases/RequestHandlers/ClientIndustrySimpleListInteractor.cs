/*
 * Lists only the client industries whose status is exactly Active and passes them to the request's
 * output port. Unlike the advanced list, which keeps every non-Deleted status, any other status is
 * left out here.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ClientIndustryUseCases.Requests;
using UseCasesDTOs.ClientIndustry;

namespace UseCases.ClientIndustryUseCases.RequestHandlers
{
    public class ClientIndustrySimpleListInteractor : AsyncRequestHandler<ClientIndustrySimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientIndustrySimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;            
        }

        protected override async Task Handle(ClientIndustrySimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The entity is named in full so that it cannot be confused with anything named
                // ClientIndustry brought in by the UseCasesDTOs.ClientIndustry import.
                var clientIndustryList = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.ClientIndustry>(t => t.Status == GeneralStatusEnum.Active);                
                request.OutputPort.Handle(clientIndustryList);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al listar los giros del cliente", ex.Message);
            }
        }
    }
}
