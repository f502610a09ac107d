/*
 * Lists the countries whose status is Active and passes the collection to the request's output
 * port. Any repository failure is rethrown as a GeneralException carrying the original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.CountryUseCases.Requests;

namespace UseCases.CountryUseCases.RequestHandlers
{
    public class CountrySimpleListInteractor : AsyncRequestHandler<CountrySimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _countryRepository;

        public CountrySimpleListInteractor(ITelnelorReadRepository countryRepository)
        {
            _countryRepository = countryRepository;
        }

        protected override async Task Handle(CountrySimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // This filter is stricter than the select-by-id lookup, which only excludes
                // Deleted. A country with a status that is neither Active nor Deleted can be
                // fetched by id but never appears in this list.
                var countries = await _countryRepository.Search<Country>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                request.OutputPort.Handle(countries);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al obtener el listado de paises", ex.Message);
            }
        }
    }
}
