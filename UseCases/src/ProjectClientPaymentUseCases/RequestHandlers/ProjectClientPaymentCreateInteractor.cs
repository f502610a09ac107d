/*
 * Creates a planned client payment under a project's client legal document. Handle loads the legal
 * document with its project, checks the project status, then loads the logged-in user with their
 * main profile, extra profiles and employee extension to decide whether they may act on that
 * project. If every check passes, it builds the payment, saves it through the repository and unit
 * of work, and then publishes a created event carrying the payment and the employee's full name.
 * Any exception, including the handler's own validation errors, is rethrown as a general
 * exception.
 */
using BELROREN.Domain._Common;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectClientPaymentUseCases.Notifications;
using UseCases.ProjectClientPaymentUseCases.Requests;
using BELROREN.Domain._Common.Extensions;

namespace UseCases.ProjectClientPaymentUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler with no response value; the mediator calls it for each
    /// ProjectClientPaymentCreateInputPort sent.
    /// </summary>
    public class ProjectClientPaymentCreateInteractor : AsyncRequestHandler<ProjectClientPaymentCreateInputPort>
    {
        /// <summary>
        /// The repository reads and stages entities, the unit of work commits them, and the
        /// mediator publishes the notification after the commit.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ProjectClientPaymentCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ProjectClientPaymentCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Both include specifications start from Project: one adds the staff list and the
                // other adds the business unit, which the Operational_Admin check below reads.
                ProjectClientLegalDocument? projectCLD = await _repository.SingleOrDefault<ProjectClientLegalDocument>
                (
                    x => x.Id == request.ClientLegalDocumentId,
                    new IncludeSpecificationBase<ProjectClientLegalDocument>
                    {
                        Include = x => x.Project,
                        ThenIncludes =
                        {
                            x => (x as Project).StaffList
                        }
                    },
                    new IncludeSpecificationBase<ProjectClientLegalDocument>
                    {
                        Include = x => x.Project,
                        ThenIncludes =
                        {
                            x => (x as Project).TelnelorBusinessUnit
                        }
                    }
                    );

                if (projectCLD == null)
                    throw new GeneralException("El documento legal del cliente es inválido");

                // Only Draft, ApprovedWithException, Approved and Rejected allow a new payment;
                // any other status is rejected and its description is shown in the message.
                if (projectCLD.Project.EntityStatus != ProjectStatusEnum.Draft &&
                    projectCLD.Project.EntityStatus != ProjectStatusEnum.ApprovedWithException &&
                    projectCLD.Project.EntityStatus != ProjectStatusEnum.Approved &&
                    projectCLD.Project.EntityStatus != ProjectStatusEnum.Rejected)
                    throw new GeneralException($"El proyecto se encuentra en status {projectCLD.Project.EntityStatus.GetDescription()} y no se le puede actualizar información del cliente");

                // Users with status Deleted are excluded, so they fail as an invalid authenticated user.
                User? user = await _repository.SingleOrDefault<User>
                (
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee).Profile
                        }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee).EmployeeExtension
                        }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee).ExtraProfiles,
                            p => (p as EmployeeExtraProfile).Profile
                        }
                    }
                );

                if (user == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // Starts false, and each of the four rules below can only set it to true, so
                // passing any one rule is enough.
                bool validRolePermission = false;

                // Holds the main profile's short name followed by every extra profile's short
                // name; duplicates do no harm because the rules below only use Any.
                List<string> userRoles = new()
                {
                    user.Employee.Profile.ShortName
                };
                userRoles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Admin is checked on the main profile alone, so a user whose Admin profile is
                // only an extra profile does not pass through this rule.
                if (user.Employee.Profile.ShortName == "Admin") validRolePermission = true;
                // A SubDirector or PMLeader from either the main or an extra profile passes if the
                // project counts them as a member.
                if (userRoles.Any(r => r == "SubDirector" || r == "PMLeader") && projectCLD.Project.IsMember(user.EmployeeId)) validRolePermission = true;
                // The same roles also pass when the project's business unit matches the business
                // unit in the user's employee extension, even if they are not a member.
                if (userRoles.Any(r => r == "SubDirector" || r == "PMLeader") && projectCLD.Project.TelnelorBusinessUnitId == user.Employee.EmployeeExtension.BusinessUnitId) validRolePermission = true;
                // An Operational_Admin passes only as the employee admin of the project's business
                // unit.
                if (userRoles.Any(r => r == "Operational_Admin") && projectCLD.Project.TelnelorBusinessUnit.EmployeeAdminId == user.EmployeeId) validRolePermission = true;

                if (!validRolePermission)
                    throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");

                // Period is the year followed by the month number padded to two digits, so if
                // GetMonthInt gives 3 the period ends in "03". Every new payment starts as
                // Planned.
                ProjectClientPayment projectClientPayment = new()
                {
                    Month = request.ClientPayment.Month,
                    Year = request.ClientPayment.Year,
                    Period = $"{request.ClientPayment.Year}{request.ClientPayment.Month.ToUpper().GetMonthInt().ToString().PadLeft(2, '0')}",
                    Concept = request.ClientPayment.Concept,
                    SubTotal = request.ClientPayment.SubTotal,
                    Comments = request.ClientPayment.Comments,
                    Status = PaymentStatusEnum.Planned,
                    LegalDocument = projectCLD
                };

                // Create only stages the payment; nothing is stored until SaveChangesAsync
                // completes.
                await _repository.Create(projectClientPayment);
                await _unitOfWork.SaveChangesAsync();
                // Published after the save, so a failed save publishes no event.
                await _mediator.Publish(new ProjectClientPaymentCreatedEvent(projectClientPayment, user.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // This also wraps the GeneralExceptions thrown above and any cancellation
                // exception, so callers get this generic message with the specific message passed
                // as the second argument.
                throw new GeneralException("Error al crear el pago del cliente", ex.Message);
            }
        }
    }
}
