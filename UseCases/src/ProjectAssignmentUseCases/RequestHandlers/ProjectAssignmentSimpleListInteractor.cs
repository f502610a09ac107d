/*
 * Handles the request for the short project assignment list. Unlike the advanced list, it keeps
 * only assignments whose status is exactly Active. The result goes to the request's output port
 * instead of being returned.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ProjectAssignmentUseCases.Requests;

namespace UseCases.ProjectAssignmentUseCases.RequestHandlers
{
    public class ProjectAssignmentSimpleListInteractor : AsyncRequestHandler<ProjectAssignmentSimpleListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectAssignmentSimpleListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectAssignmentSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var result = await _repository.Search<ProjectAssignment>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                request.OutputPort.Handle(result);
            }
            catch (Exception ex)
            {
                // A failure in the repository or the output port is replaced by a
                // GeneralException. Only the original message text is kept, not the original
                // exception.
                throw new GeneralException("Error al obtener el listado de asignaciones de proyecto", ex.Message);
            }
        }
    }
}
