/*
 * Looks up every project whose status is one of five states (Approved, ApprovedWithException,
 * Hold, UnderConstruction or PendingForClose) and passes the result to the presenter attached to
 * the request. MediatR calls Handle with the request. The repository search eager-loads each
 * project's staff, each staff member's employee and the project's business unit. Handle returns
 * nothing, because the list goes out through request.OutputPort. Any exception is rethrown as a
 * GeneralException.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Text.Json;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    public class ProjectSimpleActiveListInteractor : AsyncRequestHandler<ProjectSimpleActiveListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectSimpleActiveListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;

        }

        protected override async Task Handle(ProjectSimpleActiveListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Inside ThenIncludes, each StaffList item is cast to ProjectStaff so the include
                // can reach its Employee. The ! operators only silence nullability warnings inside
                // the expression.
                var projectList = await _repository.Search<Project>(
                    p => p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.Approved ||
                    p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.ApprovedWithException ||
                    p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.Hold ||
                    p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.UnderConstruction ||
                    p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.PendingForClose,
                    new IncludeSpecificationBase<Project>
                    {
                        Include = x => x.StaffList,
                        ThenIncludes =
                        {
                            x => (x as ProjectStaff)!.Employee!
                        }
                    },
                    new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit)
                );

                // This runs only after the search succeeds, so the presenter never sees a partial
                // result.
                request.OutputPort.Handle(projectList);
            }
            catch (Exception ex)
            {
                // Only the caught exception's message text goes to GeneralException, not the
                // exception object itself.
                throw new GeneralException("Error al consultar listado de proyectos", ex.Message);
            }
        }
    }
}
