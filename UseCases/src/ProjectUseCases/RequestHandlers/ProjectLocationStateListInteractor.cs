using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers;

/// <summary>
/// The distinct states of the projects' locations (the query ProjectLoadCatalogsInteractor uses for
/// its location states).
/// </summary>
public class ProjectLocationStateListInteractor(ITelnelorReadRepository repository) : AsyncRequestHandler<ProjectLocationStateListInputPort>
{
    private readonly ITelnelorReadRepository _repository = repository;

    protected override Task Handle(ProjectLocationStateListInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var locationState = _repository.GetAllAsQueryable<Project>().Select(p => p.Location.State).Distinct().ToList();

            // Projects without a location state are left out, as in ProjectLoadCatalogsInteractor.
            request.OutputPort.Handle(locationState.Where(p => !string.IsNullOrWhiteSpace(p)).ToList());
            return Task.CompletedTask;
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al listar los estados de los proyectos", ex.Message);
        }
    }
}
