/*
 * Handles an employee salary report request through MediatR by loading every employee whose status
 * is neither Deleted nor Deregistered and who has an extension record. The extension's salaries,
 * business unit, Telnelor unit and currency type are loaded in the same query. The resulting list
 * goes to the output port carried by the request, so the handler itself returns nothing. Any
 * failure is rethrown as a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.RequestHandlers
{
    public class ReportEmployeeSalaryInteractor : AsyncRequestHandler<ReportEmployeeSalaryInputPort>
    {
        /// <summary>
        /// Read-only repository supplied through the constructor; it is the handler's only state.
        /// </summary>
        private readonly ITelnelorReadRepository _repository;
        public ReportEmployeeSalaryInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }
        protected override async Task Handle(ReportEmployeeSalaryInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Each specification starts from EmployeeExtension and adds one navigation below
                // it, so one search loads all four related sets; employees without an extension
                // are filtered out rather than returned without that data.
                List<Employee> employees = await _repository.Search
                    (
                        x
                        => x.Status != EmployeeStatusEnum.Deleted
                        && x.Status != EmployeeStatusEnum.Deregistered
                        && x.EmployeeExtension != null
                    , new IncludeSpecificationBase<Employee>
                    {
                        Include = x => x.EmployeeExtension,
                        ThenIncludes =
                        {
                            x => (x as EmployeeExtension)!.Salaries
                        }
                    }
                    , new IncludeSpecificationBase<Employee>
                    {
                        Include = e => e.EmployeeExtension!,
                        ThenIncludes =
                        {
                            e => (e as EmployeeExtension)!.BusinessUnit!
                        }
                    }
                    , new IncludeSpecificationBase<Employee>
                    {
                        Include = e => e.EmployeeExtension!,
                        ThenIncludes =
                        {
                            e => (e as EmployeeExtension)!.TelnelorUnit!
                        }
                    }
                    , new IncludeSpecificationBase<Employee>
                    {
                        Include = e => e.EmployeeExtension!,
                        ThenIncludes =
                        {
                            e => (e as EmployeeExtension)!.CurrencyType!
                        }
                    }
                    );
                // Presentation is left to the output port, and if it throws, the catch below wraps
                // that error as well.
                request.OutputPort.Handle(employees);
            }
            catch (Exception ex)
            {
                // Only the caught exception's message text travels with the Spanish error message,
                // not the exception object itself.
                throw new GeneralException("Error al consultar la información", ex.Message);
            }
        }
    }
}
