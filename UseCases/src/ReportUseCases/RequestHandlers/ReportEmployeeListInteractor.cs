/*
 * Fetches every employee that has an extension record and whose status is anything but Deleted. It
 * asks the read repository to bring along the extension's units, job data, contract, pay and
 * benefit records, plus the employee's deregistration record, and passes the result to the
 * request's output port. Unlike the detail report, the filter here is a deny-list rather than an
 * allow-list, so statuses not named in the code still appear. The handler returns nothing itself,
 * and the output port is the only way the data leaves.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq.Expressions;
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.RequestHandlers;

public class ReportEmployeeListInteractor : AsyncRequestHandler<ReportEmployeeListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ReportEmployeeListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Runs one repository search and one output-port call inside a single try block, so a failure
    /// in either ends in the same GeneralException.
    /// </summary>
    protected override async Task Handle(ReportEmployeeListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Ten include specifications follow. Nine of them name EmployeeExtension with one
            // member beneath it, and the last one names DeregisteredEmployee directly on Employee,
            // set through the constructor rather than the Include property.
            var employee = await _repository.Search<BELROREN.Domain.POCOEntities.HumanResources.Employee>(p => p.EmployeeExtension != null && p.Status != BELROREN.Domain.Enums.EmployeeStatusEnum.Deleted,
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>[]
                {
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        // Each specification repeats EmployeeExtension as its Include because each
                        // carries only one ThenIncludes entry. The as-cast lets that entry reach
                        // EmployeeExtension members such as Salaries.
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { e => (e as EmployeeExtension).BusinessUnit }
                    },

                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { e => (e as EmployeeExtension).TelnelorUnit }
                    },

                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { ee => (ee as EmployeeExtension).EmployeeJobTitle }
                    },

                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { ee => (ee as EmployeeExtension).EmployeeJobLevel }
                    },

                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { ee => (ee as EmployeeExtension).ContractType }
                    },

                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { ee => (ee as EmployeeExtension).Benefit }
                    },

                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { ee => (ee as EmployeeExtension).CurrencyType }
                    },

                     new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { p => (p as EmployeeExtension).DifferentialScheme }
                    },

                     new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { ee => (ee as EmployeeExtension).Salaries }
                    },

                     new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>(x => x.DeregisteredEmployee),
                });

        // The output port receives whatever Search returned, with no further filtering or ordering
        // here.
        request.OutputPort.Handle(employee);
        }
        catch (Exception e)
        {
            // The caught exception's type and stack are not passed on; only its message goes into
            // the GeneralException.
            throw new GeneralException("Error al consultar el reporte", e.Message);
        }
    }
}
