/*
 * Updates a project's supplier assignment. It loads the assignment with its supplier, project,
 * staff and business unit, and rejects the change unless the project is in an editable status and
 * the logged-in user passes a profile rule. It then swaps the supplier if a different one was
 * requested, overwrites payment days and service, saves through the unit of work and publishes an
 * update event. Every exception, including the handler's own validation errors, is rethrown from
 * one catch block as a GeneralException that carries the inner message.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierUseCases.Notifications;
using UseCases.ProjectSupplierUseCases.Requests;
using UseCasesDTOs.ProjectSupplier;

namespace UseCases.ProjectSupplierUseCases.RequestHandlers;

public class ProjectSupplierUpdateInteractor : AsyncRequestHandler<ProjectSupplierUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ProjectSupplierUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }


    /// <summary>
    /// Steps run in order: status check, user lookup, permission check, supplier swap, field
    /// update, save, publish. A throw before SaveChangesAsync leaves this call's changes unsaved.
    /// </summary>
    protected override async Task Handle(ProjectSupplierUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // TelnelorBusinessUnit is included because the Operational_Admin rule reads its
            // EmployeeAdminId. If no assignment matches request.Supplier.Id, the null result is
            // dereferenced in the status check, and that exception reaches the catch below.
            var projectSupplier = await _repository.SingleOrDefault<ProjectSupplier>
                (specification: p => p.Id == request.Supplier.Id,
                 includes: new IncludeSpecificationBase<ProjectSupplier>[]
                 {
                     new IncludeSpecificationBase<ProjectSupplier>(x => x.Supplier),
                     new IncludeSpecificationBase<ProjectSupplier>
                     {
                         Include = s => s.Project,
                         ThenIncludes = { p => (p as Project).StaffList }
                     },
                     new IncludeSpecificationBase<ProjectSupplier>
                     {
                         Include = s => s.Project,
                         ThenIncludes = { p => (p as Project).TelnelorBusinessUnit }
                     }
                 }
                );


            
            // Validación de estado del proyecto
            if (!new List<ProjectStatusEnum>
                        { ProjectStatusEnum.Draft, ProjectStatusEnum.Approved, ProjectStatusEnum.ApprovedWithException, ProjectStatusEnum.Rejected }
                .Contains(projectSupplier.Project.EntityStatus))
                throw new GeneralException($"El proyecto se encuentra en status {projectSupplier.Project.EntityStatus.GetDescription()} y no se le puede actualizar información del cliente");

            // A user whose status is Deleted is treated as not found, so that login is rejected below.
            var user = await _repository.SingleOrDefault<User>(specification: p => p.Id == request.LoggedUserId
                                                                         && p.Status != GeneralStatusEnum.Deleted,
                includes: new IncludeSpecificationBase<User>[]
                {
                    new IncludeSpecificationBase<User>
                    {
                        // Profile, EmployeeExtension and ExtraProfiles are all read by the
                        // permission rules below, so each is loaded through the Employee include.
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).Profile }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).EmployeeExtension }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p=>p.Employee,
                        ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                    }
                });

            if (user is null)
                throw new GeneralException($"El usuario autenticado no es válido");

            // The main profile comes first and the extra profiles are appended. For example, main
            // "Admin" plus extra "PMLeader" gives ["Admin", "PMLeader"]. Duplicates do no harm
            // because the list is only tested with Any.
            var profiles = new List<string> { user.Employee.Profile.ShortName };
            profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // validacion para proyectos, si es Admin, subdirector, lider de pm o si es miembro del proyecto
            bool isSupplierManager = user.Employee.Profile.ShortName == "Admin";
            // validacion para proyectos, si es Admin, subdirector, lider de pm o si es miembro del proyecto
            if (profiles.Any(r => r == "SubDirector" || r == "PMLeader") 
                && projectSupplier.Project.IsMember(user.EmployeeId))
                isSupplierManager = true;

            // validacion para proyectos, si es Admin, subdirector, lider de pm o si es miembro del proyecto
            if (profiles.Any(r => r == "SubDirector" || r == "PMLeader") 
                && projectSupplier.Project.TelnelorBusinessUnitId == user.Employee.EmployeeExtension.BusinessUnitId)
                isSupplierManager = true;

            // validacion para proyectos, si es Admin, subdirector, lider de pm o si es miembro del proyecto
            if (profiles.Any(r => r == "Operational_Admin") 
                && projectSupplier.Project.TelnelorBusinessUnit.EmployeeAdminId == user.EmployeeId)
                isSupplierManager = true;


            // Access is granted if any rule matched. Admin counts only as the main profile, not an
            // extra one. SubDirector or PMLeader in any profile counts when combined with project
            // membership or the same business unit. Operational_Admin counts when combined with
            // being the business unit's admin employee.
            if (!isSupplierManager)
                throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");

            // The supplier is looked up only when it changes; an unchanged SupplierId skips the
            // lookup, so an already-assigned supplier whose status is now Deleted still passes.
            if (projectSupplier.SupplierId != request.Supplier.SupplierId)
            {
                // Deleted suppliers are filtered out, so a deleted supplier cannot be newly
                // assigned.
                var supplier = await _repository.SingleOrDefault<Supplier>(specification: s =>  s.Id == request.Supplier.SupplierId && s.Status != GeneralStatusEnum.Deleted);

                if (supplier is null)
                    throw new GeneralException("El proveedor es inválido");

                projectSupplier.SupplierId = supplier.Id;
            }

            

            // This is computed before PaymentDays is overwritten, since afterwards the two values
            // would always match. For example, stored 30 and requested 45 gives true, while
            // requested 30 gives false.
            var paymentDaysChanged = request.Supplier.PaymentDays != projectSupplier.PaymentDays;

            projectSupplier.PaymentDays = request.Supplier.PaymentDays;
            projectSupplier.Service = request.Supplier.Service;

            // This persists the tracked changes to projectSupplier, so the event below is
            // published only after a successful save.
            await _unitOfWork.SaveChangesAsync();

            // The event carries the updated entity, the editor's full name and the payment-days
            // flag. If publishing throws, the data is already saved but the caller still receives
            // the wrapped error.
            await _mediator.Publish(new ProjectSupplierUpdateEvent(projectSupplier, user.Employee.FullName, paymentDaysChanged), cancellationToken);
        }
        catch (Exception e)
        {
            // Wrapping replaces a specific validation message with this generic one. The original
            // text is kept only as the second argument.
            throw new GeneralException($"Error al actualizar la asignación del proveedor al proyecto", e.Message);
        }
    }
}
