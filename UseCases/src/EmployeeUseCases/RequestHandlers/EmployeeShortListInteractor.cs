/*
 * Lists employees that are active or temporarily active and have an extension record, as a MediatR
 * handler that passes the list to the request's output port instead of returning it. It first
 * loads the logged-in, non-deleted user together with their employee profile, and that profile
 * decides the filter. Users whose profile short name is "Consulting" see only employees in
 * Telnelor units 1, 2 or 3, while other users see every matching employee. The employees are
 * loaded with their extension's business unit and Telnelor unit.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq;
using System.Linq.Expressions;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.RequestHandlers;

public class EmployeeShortListInteractor : AsyncRequestHandler<EmployeeShortListInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public EmployeeShortListInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(EmployeeShortListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Deleted users are treated as missing, and the employee's profile is loaded here
            // because the filter choice below reads Profile.ShortName.
            var user = await _repository.SingleOrDefault(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
            {
                Include = p => p.Employee,
                ThenIncludes =
                {
                    e => (e as Employee).Profile
                }
            });

            if (user == null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            // The comparison is exact and case-sensitive, so "consulting" takes the wider branch;
            // both branches require a non-null EmployeeExtension.
            Expression<Func<Employee, bool>> condition = (user.Employee.Profile.ShortName == "Consulting") 
                ? p => p.EmployeeExtension != null && (p.Status == EmployeeStatusEnum.Active || p.Status == EmployeeStatusEnum.TemporalActive) && 
                        (p.EmployeeExtension.TelnelorUnitId == 1 || p.EmployeeExtension.TelnelorUnitId == 2 || p.EmployeeExtension.TelnelorUnitId == 3) 
                : p => p.EmployeeExtension != null && (p.Status == EmployeeStatusEnum.Active || p.Status == EmployeeStatusEnum.TemporalActive);
            
            // Two include specifications are passed because each loads one navigation off
            // EmployeeExtension, BusinessUnit and TelnelorUnit respectively.
            List<Employee> employees = await _repository.Search(condition, new IncludeSpecificationBase<Employee>
            {
                Include = e => e.EmployeeExtension,
                ThenIncludes =
                {
                    e => (e as EmployeeExtension).BusinessUnit
                }
            },
            new IncludeSpecificationBase<Employee>
            {
                Include = e => e.EmployeeExtension,
                ThenIncludes =
                {
                    e => (e as EmployeeExtension).TelnelorUnit
                }
            });

            // The handler returns no value, so the output port is the only place the result goes.
            request.OutputPort.Handle(employees);
        }
        catch (Exception e)
        {
            // This also wraps the missing-user GeneralException thrown above, so callers see the
            // generic listing error with the original message as its second argument.
            throw new GeneralException("Error al listar los colaboradores", e.Message);
        }
    }
} 
