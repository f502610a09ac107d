/*
 * Looks up projects in one of four approval-related states (Approved, ApprovedWithException,
 * ApprovedByOp or Exception) and passes them to the request's output port. Unlike the active list,
 * it keeps ApprovedByOp and Exception and leaves out Hold, UnderConstruction and PendingForClose.
 * The same includes load staff, each staff member's employee and the business unit. Errors are
 * rethrown as a GeneralException carrying the original message.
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
    public class ProjectSimpleApprovedListInteractor : AsyncRequestHandler<ProjectSimpleApprovedListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectSimpleApprovedListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectSimpleApprovedListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // A project matches if its status equals any of the four listed values. The
                // ProjectStaff cast lets the then-include load each staff member's Employee.
                var projectList = await _repository.Search<Project>(
                    p => p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.Approved ||
                    p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.ApprovedWithException ||
                    p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.ApprovedByOp ||
                    p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.Exception,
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

                // The output port receives the list only when the search completes without
                // throwing.
                request.OutputPort.Handle(projectList);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al listar los proyectos", ex.Message);
            }
        }
    }
}
