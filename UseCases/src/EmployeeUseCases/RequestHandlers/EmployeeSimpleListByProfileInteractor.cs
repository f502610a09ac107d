/*
 * Lists active or temporarily active employees who hold a given profile, either as their main
 * ProfileId or through any entry in ExtraProfiles. The list goes to the request's output port
 * rather than being returned.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.RequestHandlers;

public class EmployeeSimpleListByProfileInteractor : AsyncRequestHandler<EmployeeSimpleListByProfileInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public EmployeeSimpleListByProfileInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(EmployeeSimpleListByProfileInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // An employee whose main profile differs still matches when any extra profile carries
            // the requested id.
            List<Employee> employees = await _repository.Search<Employee>(
                p => (p.ProfileId == request.ProfileId || p.ExtraProfiles.Any(ep => ep.ProfileId == request.ProfileId)) && 
                    (p.Status == EmployeeStatusEnum.Active || p.Status == EmployeeStatusEnum.TemporalActive));

            request.OutputPort.Handle(employees);
        }
        catch (Exception ex)
        {
            // Any failure, including one from the output port, is rethrown as this general error
            // with the original message.
            throw new GeneralException("Error al obtener el listado de colaborador por el perfil", ex.Message);
        }
    }
}
