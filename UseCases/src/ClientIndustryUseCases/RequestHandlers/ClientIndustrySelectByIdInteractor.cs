/*
 * Fetches one client industry by Id and hands it to the request's output port. A Deleted record is
 * treated the same as a missing one.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ClientIndustryUseCases.Requests;

namespace UseCases.ClientIndustryUseCases.RequestHandlers
{
    public class ClientIndustrySelectByIdInteractor : AsyncRequestHandler<ClientIndustryByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ClientIndustrySelectByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ClientIndustryByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var clientIndustry = await _repository.SingleOrDefault<ClientIndustry>(t => t.Id == request.Id && t.Status != GeneralStatusEnum.Deleted);
                // A miss throws inside the try, so the caller gets the outer GeneralException with
                // "El registro no existe" as its second argument, and the output port is never
                // called.
                if (clientIndustry is null)
                {
                    throw new GeneralException("El registro no existe");
                }
                request.OutputPort.Handle(clientIndustry);
            }
            catch (Exception ex)
            {

                throw new GeneralException("Error al seleccionar el registro", ex.Message);
            }
        }
    }
}
