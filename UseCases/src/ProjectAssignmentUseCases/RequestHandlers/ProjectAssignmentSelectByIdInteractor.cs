/*
 * Loads one project assignment by the request's Id, treats a Deleted record as absent, and pushes
 * the record to the request's output port instead of returning it.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases.ProjectAssignmentUseCases.Requests;

namespace UseCases.ProjectAssignmentUseCases.RequestHandlers
{
    public class ProjectAssignmentSelectByIdInteractor : AsyncRequestHandler<ProjectAssignmentSelectByIdInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectAssignmentSelectByIdInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectAssignmentSelectByIdInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                var item = await _repository.SingleOrDefault<ProjectAssignment>(t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                // A missing or Deleted record throws here, but the catch below wraps it again, so
                // callers see the outer message with "El registro no existe" passed as the second
                // argument.
                if (item == null)
                    throw new GeneralException("El registro no existe");

                request.OutputPort.Handle(item);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al seleccionar la asignación de proyecto", ex.Message);
            }
        }
    }
}
