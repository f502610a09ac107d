/*
 * Lists every client industry whose status is anything other than Deleted, so inactive entries are
 * included, and pushes the result to the request's output port instead of returning it. The read
 * repository does the filtering. Any failure is rethrown as a GeneralException carrying the
 * original message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ClientIndustryUseCases.Requests;

namespace UseCases.ClientIndustryUseCases.RequestHandlers
{
    public class ClientIndustryAdvancedListInteractor : AsyncRequestHandler<ClientIndustryAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientIndustryAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;            
        }

        /// <summary>
        /// Results reach the caller only through request.OutputPort; the returned Task carries no
        /// data.
        /// </summary>
        protected override async Task Handle(ClientIndustryAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var clientIndustryList = await _repository.Search<ClientIndustry>(x => x.Status != GeneralStatusEnum.Deleted);                
                request.OutputPort.Handle(clientIndustryList);
            }
            catch (Exception ex)
            {

                throw new GeneralException("Error al listar los registros", ex.Message);
            }
        }
    }
}
