/*
 * Runs one repository search for approved projects that staff a given employee, loading business
 * unit, client, region and staff, then hands the result to the request's output port.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    /// <summary>
    /// Lists the projects with status Approved or ApprovedWithException that have the requested employee on staff, and passes
    /// them to the request's output port.
    /// </summary>
    public class ProjectAdvancedListByEmployeeInteractor : AsyncRequestHandler<ProjectAdvancedListByEmployeeInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ProjectAdvancedListByEmployeeInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectAdvancedListByEmployeeInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // A project matches only if at least one staff entry has the requested EmployeeId;
                // the StaffList include repeats that employee filter, so the loaded staff list is
                // meant to hold just that employee's entries, not the whole team.
                var projects = await _repository.Search((Expression<Func<Project, bool>>)(p => (p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.Approved || p.EntityStatus == BELROREN.Domain.Enums.ProjectStatusEnum.ApprovedWithException) 
                                                                                        && p.StaffList.Any(x => x.EmployeeId == request.EmployeeId)),
                        new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit),
                        new IncludeSpecificationBase<Project>(p => p.Client),
                        new IncludeSpecificationBase<Project>(p => p.Region),
                        new IncludeSpecificationBase<Project>(p => p.StaffList.Where(x => x.EmployeeId == request.EmployeeId))
                    );

                request.OutputPort.Handle(projects);
            }
            catch (Exception ex)
            {
                // This catch also covers exceptions thrown by the output port; each becomes a
                // GeneralException carrying only the inner message, so the original exception type
                // and stack trace are not kept.
                throw new BELROREN.Domain.Exceptions.GeneralException("Error al consultar proyectos del colaborador", ex.Message);
            }
        }
    }
}
