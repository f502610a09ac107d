/*
 * Creates a client legal document for a project after checking that the project, the logged user's
 * rights and every referenced catalog entry are valid. The project and the user are loaded as
 * narrow projections holding only the fields that the status and role checks read. The new
 * document is saved in Draft status through the unit of work, and only then is a creation event
 * published with the user's full name and the project name. Any exception raised along the way is
 * rethrown as one general exception that carries the inner message.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectClientLegalDocumentUseCases.Notifications;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.RequestHandlers;

/// <summary>
/// MediatR handler with no response value. All of its work happens in Handle.
/// </summary>
public class ProjectClientLegalDocumentCreateInteractor : AsyncRequestHandler<ProjectClientLegalDocumentCreateInputPort>
{
    /// <summary>
    /// The repository is used for every read and for the insert. The unit of work commits the
    /// insert, and the mediator publishes the event after that commit.
    /// </summary>
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ProjectClientLegalDocumentCreateInteractor(
        ITelnelorRepository repository,
        IUnitOfWork unitOfWork,
        IMediator mediator
        )
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    /// <summary>
    /// Runs the checks in a fixed order and throws at the first one that fails, so nothing is
    /// created unless every check passes.
    /// </summary>
    protected override async Task Handle(ProjectClientLegalDocumentCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Projects only the status, the business unit id and its admin, and the staff employee
            // ids. These are the project fields that the authorization checks below read.
            var project = await _repository.SingleOrDefault<Project>(p => p.Id == request.ProjectClientLegalDocumentData.ProjectId,
                x => new Project
                {
                    Id = x.Id,
                    ProjectName = x.ProjectName,
                    EntityStatus = x.EntityStatus,
                    TelnelorBusinessUnitId = x.TelnelorBusinessUnitId,
                    TelnelorBusinessUnit = new()
                    {
                        EmployeeAdminId = x.TelnelorBusinessUnit.EmployeeAdminId
                    },
                    StaffList = x.StaffList.Select(staff => new ProjectStaff
                    {
                        EmployeeId = staff.EmployeeId
                    }).ToList()
                });

            if (project == null)
            {
                throw new GeneralException("El proyecto no existe");
            }

            // Only Draft, Approved, ApprovedWithException and Rejected projects accept client
            // data. Any other status is rejected, and the message shows that status's description.
            if (!(project.EntityStatus == ProjectStatusEnum.Draft || project.EntityStatus == ProjectStatusEnum.ApprovedWithException ||
                project.EntityStatus == ProjectStatusEnum.Rejected || project.EntityStatus == ProjectStatusEnum.Approved))
            {
                throw new GeneralException($"El proyecto se encuentra en estado {project.EntityStatus.GetDescription()} y no se le puede agregar información del cliente");
            }

            //Get logged user
            var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                x => new BELROREN.Domain.POCOEntities.User
                {
                    EmployeeId = x.EmployeeId,
                    Employee = new()
                    {
                        Name = x.Employee.Name,
                        FatherLastName = x.Employee.FatherLastName,
                        MotherLastName = x.Employee.MotherLastName,
                        EmployeeExtension = x.Employee.EmployeeExtension != null ? new BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtension
                        {
                            BusinessUnitId = x.Employee.EmployeeExtension.BusinessUnitId
                        } : null,                            
                        Profile = new()
                        {
                            ShortName = x.Employee.Profile.ShortName
                        },
                        ExtraProfiles = x.Employee.ExtraProfiles.Select(p => new BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile
                        {
                            Profile = new BELROREN.Domain.POCOEntities.CatalogEntities.Profile
                            {
                                ShortName = p.Profile.ShortName
                            }
                        }).ToList()
                    }
                });

            // The query above leaves out users whose status is Deleted, so a deleted user also
            // ends up here as null.
            if (loggedUser is null)
            {
                throw new GeneralException($"El usuario autenticado no es válido");
            }

            //Validar el rol del usuario
            var userRols = new List<string> { loggedUser.Employee.Profile.ShortName  };
            // The role list joins the main profile with every extra profile, so a role held only
            // as an extra profile still counts in the checks below.
            userRols.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Admin is checked only against the main profile. For example, a user with main
            // profile PMLeader and extra profile Admin is not authorized by this line and must
            // pass one of the later checks.
            var authorizeUser = loggedUser.Employee.Profile.ShortName == "Admin";
            //Authorize rol when the logged user is a project member
            if (userRols.Any(r => r == "SubDirector" || r == "PMLeader") && project.IsMember(loggedUser.EmployeeId))
            {
                authorizeUser = true;
            }
            //Authorize rol when the logged user belongs to the same Business Unit
            if (userRols.Any(r => r == "SubDirector" || r == "PMLeader") && project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension?.BusinessUnitId)
            {
                authorizeUser = true;
            }
            // An Operational_Admin is authorized only when they are the admin of the project's own
            // business unit. Being an Operational_Admin elsewhere does not count.
            if (userRols.Any(r => r == "Operational_Admin") && project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId)
            {
                authorizeUser = true;
            }

            if (!authorizeUser)
            {
                throw new GeneralException($"El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");
            }

            // The document type and the document status below must exist and must not be Deleted.
            var legalDocumentType = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentType>(t => t.Id == request.ProjectClientLegalDocumentData.LegalDocumentTypeId && t.Status != GeneralStatusEnum.Deleted);
            if (legalDocumentType is null)
            {
                throw new GeneralException($"El tipo de documento es inválido");
            }

            var legalDocumentStatus = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.LegalDocumentStatus>(t => t.Id == request.ProjectClientLegalDocumentData.LegalDocumentStatusId && t.Status != GeneralStatusEnum.Deleted);
            if (legalDocumentStatus is null)
            {
                throw new GeneralException($"El status del documento legal es inválido");
            }

            // The client business is looked up by id only, with no status filter.
            var clientBusiness = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Client.ClientBusiness>(cb => cb.Id == request.ProjectClientLegalDocumentData.ClientBusinessId);
            if (clientBusiness is null)
            {
                throw new GeneralException($"La razón social del cliente es inválida");
            }

            // The IVA rate is matched by its numeric value rather than by id, and any number of
            // matching rows is accepted. The failure message includes the folio so the rejected
            // document can be identified.
            var ivaRate = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.IVARate>(
                   p => p.RateValue == request.ProjectClientLegalDocumentData.IVARate);

            if (!ivaRate.Any())
            {
                throw new GeneralException($"La taza de IVA es inválida. Folio: {request.ProjectClientLegalDocumentData.Folio}");
            }

            // The currency check is stricter than the catalog checks above: the currency must be
            // Active, not merely not Deleted.
            var currencyType = await _repository.FirstOrDefault<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType>(
                c => c.Status == GeneralStatusEnum.Active && c.Id == request.ProjectClientLegalDocumentData.CurrencyTypeId);

            if (currencyType == null)
            {
                throw new GeneralException($"El tipo de moneda no es válido");
            }

            // Build client legal document
            var newProjectClientLegalDocument = new ProjectClientLegalDocument
            {
                ProjectId = project.Id,
                ClientBusiness = clientBusiness,
                DocumentLegalStatus = legalDocumentStatus,
                CurrencyTypeId = request.ProjectClientLegalDocumentData.CurrencyTypeId,
                Folio = request.ProjectClientLegalDocumentData.Folio,
                IVARate = request.ProjectClientLegalDocumentData.IVARate,
                OtherTaxesRate = request.ProjectClientLegalDocumentData.OtherTaxesRate,
                LegalDocumentType = legalDocumentType,
                Notes = request.ProjectClientLegalDocumentData.Notes,
                DocumentAmount = request.ProjectClientLegalDocumentData.DocumentAmount,
                RegisterDate = request.ProjectClientLegalDocumentData.RegisterDate.Date,
                Status = GenericFlowStatusEnum.Draft,
                IsRefundable = request.ProjectClientLegalDocumentData.IsRefundable,
                ScopeStartDate = request.ProjectClientLegalDocumentData.ScopeStartDate,
                ScopeEndDate = request.ProjectClientLegalDocumentData.ScopeEndDate,
                QPersons = request.ProjectClientLegalDocumentData.QPersons
            };

            // Create only stages the entity. Nothing is stored until SaveChangesAsync commits, and
            // neither call is passed the cancellation token.
            await _repository.Create<ProjectClientLegalDocument>(newProjectClientLegalDocument);
            await _unitOfWork.SaveChangesAsync();

            // The event is published after the commit, so its handlers receive a document that has
            // already been saved. If publishing throws, the document stays saved and the error is
            // wrapped by the catch below.
            await _mediator.Publish(new ProjectClientLegalDocumentCreateEvent(
                loggedUser.Employee.FullName,
                newProjectClientLegalDocument,
                project.ProjectName
            ), cancellationToken);
        }
        catch (Exception ex)
        {
            // The catch also wraps the validation exceptions thrown above. The caller therefore
            // always sees this generic message, and the specific reason, such as an invalid
            // currency, travels only as the second argument.
            throw new GeneralException("Error al crear documento legal de cliente y pagos de cliente", ex.Message);
        }
    }
}
