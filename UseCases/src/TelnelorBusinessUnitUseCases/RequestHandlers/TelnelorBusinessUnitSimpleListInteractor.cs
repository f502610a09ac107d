/*
 * Lists only business units whose status is exactly Active and passes them to the output port,
 * without loading EmployeeAdmin or Leader. Errors are rethrown as a GeneralException with the
 * original message.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.TelnelorBusinessUnitUseCases.Requests;
using BELROREN.Domain.Exceptions;

namespace UseCases.TelnelorBusinessUnitUseCases.RequestHandlers
{
    public class TelnelorBusinessUnitSimpleListInteractor : AsyncRequestHandler<TelnelorBusinessUnitSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public TelnelorBusinessUnitSimpleListInteractor(ITelnelorReadRepository repository) => _repository = repository;

        protected override async Task Handle(TelnelorBusinessUnitSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // This filter is stricter than the advanced list's Status != Deleted filter, so
                // units in any status other than Active are left out.
                var data = await _repository.Search<TelnelorBusinessUnit>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                

                request.OutputPort.Handle(data);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al listar las unidades de negocio", ex.Message);
            }
        }
    }
}
