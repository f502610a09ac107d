/*
 * Lists the projects that a logged-in user may pick for an invoice's recognizance. It loads the
 * user with their profiles, collects the role short names and picks a project source by role.
 * Privileged roles get every project in any of four statuses. Other users get the distinct
 * projects linked to the requested invoice master's report sections. The result goes to the
 * request's output port instead of being returned, and any exception is rewrapped as a
 * GeneralException.
 */
using BELROREN.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectUseCases.Requests;
using Project = BELROREN.Domain.POCOEntities.Project;
using ClientInvoice = BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    public class ProjectForRecognizanceSimpleListInteractor : AsyncRequestHandler<ProjectForRecognizanceSimpleListInputPort>
    {
        /// <summary>
        /// Sole data source, used for both the user lookup and the project queries.
        /// </summary>
        private readonly ITelnelorRepository _repository;

        public ProjectForRecognizanceSimpleListInteractor(ITelnelorRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ProjectForRecognizanceSimpleListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Users whose status is Deleted are excluded, so they fail the same way as an
                // unknown id. Both include specifications are needed so the primary profile and
                // every extra profile arrive loaded for the role check.
                var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                                                                    new IncludeSpecificationBase<User> 
                                                                    { 
                                                                        Include = p => p.Employee, 
                                                                        ThenIncludes = { e => (e as Employee).Profile }
                                                                    },
                                                                    new IncludeSpecificationBase<User> 
                                                                    { 
                                                                        Include = p => p.Employee, 
                                                                        ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                                                                    });

                if (user is null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The primary profile comes first and the extra profiles are appended. Duplicate
                // names do no harm, because the list is only tested with Any.
                var roles = new List<string>() { user.Employee.Profile.ShortName };

                roles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // One exact, case-sensitive match is enough. For example, a primary "Sales"
                // profile with an extra "Consulting" profile takes this branch.
                if (roles.Any(r => r == "Admin" || r == "NORVATEC_Financial_Controller" || r == "Consulting"))
                {
                    // Projects in any other status are left out, and request.InvoiceId plays no
                    // part in this branch.
                    var projects = await _repository
                                           .Search<Project.Project>(p => p.EntityStatus == ProjectStatusEnum.ClosedWithDebts || 
                                                                         p.EntityStatus == ProjectStatusEnum.Closed || 
                                                                         p.EntityStatus == ProjectStatusEnum.PendingForClose || 
                                                                         p.EntityStatus == ProjectStatusEnum.UnderConstruction);

                    request.OutputPort.Handle(projects);
                }
                else
                {
                    // The include loads each section's Project, so the projection below yields
                    // loaded entities.
                    var invoicesProjects = await _repository.Search<ClientInvoice.FinancialReportSection1>(p => p.InvoiceMasterId == request.InvoiceId,
                                                                                                           new IncludeSpecificationBase<ClientInvoice.FinancialReportSection1>(p => p.Project));

                    // Distinct collapses a project that several sections reference into one entry,
                    // using Project's equality. If no section matches, an empty sequence is passed
                    // on.
                    request.OutputPort.Handle(invoicesProjects.Select(p => p.Project).Distinct());
                }
            }
            catch (Exception e)
            {
                // The invalid-user exception is caught here too, so it surfaces with this listing
                // message, and its original text is passed as the second argument.
                throw new GeneralException("Error al listar proyectos de la factura", e.Message);
            }
        }
    }
}
