/*
 * Looks up one country by id for a MediatR request and delivers it through the request's output
 * port rather than a return value. Soft-deleted countries count as missing.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.CountryUseCases.Requests;

namespace UseCases.CountryUseCases.RequestHandlers
{
    public class CountrySelectByIdInteractor : AsyncRequestHandler<CountrySelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public CountrySelectByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(CountrySelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Only Deleted is excluded, so a country with any other status is still returned.
                Country? country = await _repository.SingleOrDefault<Country>(t => t.Id == request.Id &&
                                                                  t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (country is null)
                    throw new GeneralException("El registro no existe");

                request.OutputPort.Handle(country);
            }
            catch (Exception ex)
            {
                // This catch also captures the not-found exception above, so callers always see
                // this message, with the original message as the second argument. For example, the
                // id of a deleted country ends here carrying "El registro no existe".
                throw new GeneralException("Error al seleccionar el registro", ex.Message);
            }
        }
    }
}
