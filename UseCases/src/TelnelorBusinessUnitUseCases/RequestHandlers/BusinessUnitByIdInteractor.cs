/*
 * Loads one business unit by the requested id, together with its EmployeeAdmin and Leader, and
 * passes it to the output port. A missing or soft-deleted unit is reported as an error instead of
 * as a null result.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.TelnelorBusinessUnitUseCases.Requests;
using BELROREN.Domain.Exceptions;

namespace UseCases.TelnelorBusinessUnitUseCases.RequestHandlers
{
    public class BusinessUnitByIdInteractor : AsyncRequestHandler<BusinessUnitByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public BusinessUnitByIdInteractor(ITelnelorReadRepository repository) => _repository = repository;

        protected override async Task Handle(BusinessUnitByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // A soft-deleted unit is treated the same as a missing id, because the Deleted
                // filter makes SingleOrDefault return null.
                TelnelorBusinessUnit? data = await _repository.SingleOrDefault<TelnelorBusinessUnit>(t => t.Id == request.BusinessUnitId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<TelnelorBusinessUnit>
                    {
                        Include = p => p.EmployeeAdmin
                    },
                    new IncludeSpecificationBase<TelnelorBusinessUnit>
                    {
                        Include = p => p.Leader
                    });
                if (data is null)
                    throw new GeneralException("El registro no existe");

                request.OutputPort.Handle(data);
            }
            catch (Exception ex)
            {
                // This also catches the 'record does not exist' GeneralException thrown above.
                // Callers then see this wrapping message, with the inner message as its second
                // argument.
                throw new GeneralException("Error al seleccionar la unidad de negocio", ex.Message);
            }
        }
    }
}
