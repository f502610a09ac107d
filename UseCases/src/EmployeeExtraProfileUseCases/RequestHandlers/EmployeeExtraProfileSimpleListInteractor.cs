/*
 * Lists the extra profiles linked to one employee and hands them to the request's output port
 * instead of returning them.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeExtraProfileUseCases.Requests;

namespace UseCases.EmployeeExtraProfileUseCases.RequestHandlers
{
    public class EmployeeExtraProfileSimpleListInteractor : AsyncRequestHandler<EmployeeExtraProfileSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public EmployeeExtraProfileSimpleListInteractor(ITelnelorReadRepository repository) => _repository = repository;

        protected override async Task Handle(EmployeeExtraProfileSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The include specification loads each record's Profile along with the rows
                // filtered by EmployeeId.
                var employeeExtraProfileList = await _repository.Search<EmployeeExtraProfile>(p => p.EmployeeId == request.EmployeeId, 
                    new IncludeSpecificationBase<EmployeeExtraProfile>(x => x.Profile));
                request.OutputPort.Handle(employeeExtraProfileList);
            }
            catch (Exception ex)
            {
                // Any failure, including one raised by the output port, is rethrown as a
                // GeneralException carrying only the original message text.
                throw new GeneralException("Error al listar perfiles extras del colaborador", ex.Message);
            }
        }
    }
}
