/*
 * Lists the computer supply log entries for one employee. The handler asks the read repository for
 * EmployeeComputerSupplyLog rows whose EmployeeId equals the request's, then passes that list to
 * the request's own OutputPort instead of returning it. Any failure is rethrown as a
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UseCases.EmployeeComputerSupplyLogUseCases.Requests;

namespace UseCases.EmployeeComputerSupplyLogUseCases.RequestHandlers
{
    public class EmployeeComputerSupplyLogAdvancedListInteractor : AsyncRequestHandler<EmployeeComputerSupplyLogAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public EmployeeComputerSupplyLogAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(EmployeeComputerSupplyLogAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                List<EmployeeComputerSupplyLog> results =
                    await _repository.Search<EmployeeComputerSupplyLog>(p=>p.EmployeeId == request.EmployeeId);
                request.OutputPort.Handle(results);
            }
            catch (Exception ex)
            {
                // Failures from both the search and the output port are caught here. Only the
                // original exception's message text is passed on.
                throw new GeneralException("Error al listar histórico de proveedores de PC/Laptop", ex.Message);
            }
        }
    }
}
