/*
 * Answers a saving-fund list request by querying every EmployeeSavingFund with Active status and
 * handing the result to the request's output port. The handler itself returns nothing, so the
 * caller reads the list from that port.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.EmployeeSavingFundUseCases.Requests;

namespace UseCases.EmployeeSavingFundUseCases.RequestHandlers
{
    public class EmployeeSavingFundSimpleListInteractor : AsyncRequestHandler<EmployeeSavingFundSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public EmployeeSavingFundSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(EmployeeSavingFundSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var savingFunds = await _repository.Search<EmployeeSavingFund>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);

                request.OutputPort.Handle(savingFunds);

            }
            catch (Exception e)
            {

                // A failure in either the query or the output port is rethrown as GeneralException
                // with the original message text, so callers only see that one exception type.
                throw new GeneralException("Error al listar los fondos de ahorro para colaborador", e.Message);
            }
        }   
        
    }
}
