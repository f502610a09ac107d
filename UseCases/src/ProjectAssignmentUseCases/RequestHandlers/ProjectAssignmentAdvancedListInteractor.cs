/*
 * Handles the request for the full project assignment list by returning every assignment whose
 * status is anything other than Deleted, so inactive assignments are included. The query result is
 * handed to the request's own output port instead of being returned. Any failure is rethrown as a
 * GeneralException that carries only the original message text.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ProjectAssignmentUseCases.Requests;

namespace UseCases.ProjectAssignmentUseCases.RequestHandlers
{
    public class ProjectAssignmentAdvancedListInteractor : AsyncRequestHandler<ProjectAssignmentAdvancedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectAssignmentAdvancedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectAssignmentAdvancedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var result = await _repository.Search<ProjectAssignment>(t => t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                request.OutputPort.Handle(result);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al obtener el listado avanzado de asignaciones de proyecto", ex.Message);
            }
        }
    }
}
