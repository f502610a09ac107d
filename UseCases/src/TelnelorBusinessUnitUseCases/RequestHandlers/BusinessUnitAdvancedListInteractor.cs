/*
 * Lists every business unit whose status is not Deleted, loads each unit's EmployeeAdmin and
 * Leader navigations, and hands the result straight to the request's output port. A failure in the
 * query or in the output call is rethrown as a GeneralException, with the original message as its
 * second argument.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.TelnelorBusinessUnitUseCases.Requests;
using BELROREN.Domain.Exceptions;

namespace UseCases.TelnelorBusinessUnitUseCases.RequestHandlers
{
    public class BusinessUnitAdvancedListInteractor : AsyncRequestHandler<BusinessUnitAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public BusinessUnitAdvancedListInteractor(ITelnelorReadRepository repository) => _repository = repository;

        protected override async Task Handle(BusinessUnitAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The filter is Status != Deleted rather than == Active, so units in any other
                // status also appear here, unlike in the simple list.
                var data = await _repository.Search<TelnelorBusinessUnit>(t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<TelnelorBusinessUnit>
                    {
                        Include = p => p.EmployeeAdmin
                    },
                    new IncludeSpecificationBase<TelnelorBusinessUnit>
                    {
                        Include = p => p.Leader
                    });
                

                request.OutputPort.Handle(data);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al listar las unidades de negocio", ex.Message);
            }
        }
    }
}
