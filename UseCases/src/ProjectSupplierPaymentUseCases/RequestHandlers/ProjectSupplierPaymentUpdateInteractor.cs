using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using BELROREN.Domain._Common.Extensions;
using MediatR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ProjectSupplierPaymentUseCases.Notifications;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.RequestHandlers;

/// <summary>
/// Handles ProjectSupplierPaymentUpdateInputPort with no response; callers learn of failure only
/// through GeneralException.
/// </summary>
public class ProjectSupplierPaymentUpdateInteractor : AsyncRequestHandler<ProjectSupplierPaymentUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ProjectSupplierPaymentUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    /// <summary>
    /// Order matters: load the payment with its project graph, check project status, load the user,
    /// authorize, then modify, save and publish. Nothing is changed before every check passes.
    /// </summary>
    protected override async Task Handle(ProjectSupplierPaymentUpdateInputPort request, CancellationToken cancellationToken)
    {
        // The whole flow runs in one try so any exception, including missing navigation data, is
        // rethrown as a GeneralException.
        try
        {
            //buscar el pago del proveedor
            ProjectSupplierPayment? supplierPayment = await _repository.SingleOrDefault(
                p => p.Id == request.SupplierPayment.Id,
                new IncludeSpecificationBase<ProjectSupplierPayment>
                {
                    Include = p => p.LegalDocument,
                    ThenIncludes =
                    {
                        d => (d as ProjectSupplierLegalDocument).ProjectSupplier,
                        p => (p as ProjectSupplier).Project,
                        p => (p as Project).StaffList
                    }
                },
                new IncludeSpecificationBase<ProjectSupplierPayment>
                {
                    Include = p => p.LegalDocument,
                    ThenIncludes =
                    {
                        d => (d as ProjectSupplierLegalDocument).ProjectSupplier,
                        p => (p as ProjectSupplier).Project,
                        p => (p as Project).TelnelorBusinessUnit
                    }
                },
                new IncludeSpecificationBase<ProjectSupplierPayment>
                {
                    Include = p => p.LegalDocument,
                    ThenIncludes =
                    {
                        d => (d as ProjectSupplierLegalDocument).ProjectSupplier,
                        p => (p as ProjectSupplier).Supplier
                    }
                }
            );

            //comprobar que el pago del proveedor existe
            if (supplierPayment == null) { throw new GeneralException("El registro no existe"); }

            //comprobamos que el proyecto esté en status de aprobado, borrador, rechazado o aprobado con excepción
            if (new[] { ProjectStatusEnum.Approved, ProjectStatusEnum.Draft, ProjectStatusEnum.Rejected, ProjectStatusEnum.ApprovedWithException }.All(a => a != supplierPayment.LegalDocument.ProjectSupplier.Project.EntityStatus))
            {
                // Any status outside Approved, Draft, Rejected and ApprovedWithException stops the update before
                // the user is loaded, so status errors come before permission errors.
                throw new GeneralException($"El proyecto se encuentra en status {supplierPayment.LegalDocument.ProjectSupplier.Project.EntityStatus.GetDescription()} y no se le puede actualizar información del proveedor");
            }

            //buscamos al usuario autenticado
            User? loggedUser = await _repository.SingleOrDefault(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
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
                });

            //comprobar que el usuario existe
            if (loggedUser == null) { throw new GeneralException("El usuario autenticado no es válido"); }
            
            //obtenemos los perfiles del usuario
            List<string> roles = new() { loggedUser.Employee.Profile.ShortName };//agregamos el perfil principal
            // Extra profiles count for every role check below except Admin, which is only
            // recognized on the main profile.
            roles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName)); //agregamos los perfiles secundarios

            //comprobamos si es administrador
            bool isAuthorized = loggedUser.Employee.Profile.ShortName == "Admin";

            //Comprobar si el usuario autenticado tiene los permisos para actualizar el pago de proveedor
            //puede actualizar el pago de un proveedor asociado a un proyecto cuando:
            //1)si es Admin
            //2)el usuario autenticado es SubDirector/PMLeader y miembro del proyecto asociado al pago del proveedor
            //3)el usuario autenticado es SubDirector/PMLeader de la unidad de negocio del proyecto
            //4)el usuario autenticado es Operational Admin y administrador de la unidad de negocio del proyecto
            if (new[] { "SubDirector", "PMLeader" }.Any(r => roles.Any(ur => ur == r)) && supplierPayment.LegalDocument.ProjectSupplier.Project.IsMember(loggedUser.EmployeeId))
            {
                // Uses Project.IsMember with the first include's StaffList; either role may come
                // from the main or an extra profile.
                isAuthorized = true;
            }

            // Independent of the membership rule above: a SubDirector/PMLeader of the project's
            // business unit is authorized even when not on the staff list. Relies on
            // Employee.EmployeeExtension being included.
            if (new[] { "SubDirector", "PMLeader" }.Any(r => roles.Any(ur => ur == r)) && supplierPayment.LegalDocument.ProjectSupplier.Project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId)
            {
                isAuthorized = true;
            }

            // Relies on the second include loading Project.TelnelorBusinessUnit; without it
            // EmployeeAdminId could not be read here. Operational_Admin may be a main or an extra
            // profile.
            if (roles.Any(r => r == "Operational_Admin") && supplierPayment.LegalDocument.ProjectSupplier.Project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId)
            {
                isAuthorized = true;
            }

            //comprobar si está autorizado para actualizar el pago del proveedor
            if (!isAuthorized) { throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto"); }

            //actualizamos el pago del proveedor
            supplierPayment.Month = request.SupplierPayment.Month; //mes del pago
            // Month and Year are copied as sent; they are not checked against each other or
            // against the project.
            supplierPayment.Year = request.SupplierPayment.Year; //año del pago
            supplierPayment.Concept = request.SupplierPayment.Concept; //concepto del pago
            supplierPayment.SubTotal = request.SupplierPayment.SubTotal; //sub total del pago
            supplierPayment.Comments = request.SupplierPayment.Comments; //comentarios del pago
            // Period is the year followed by the month number padded to two digits, so year 2024
            // and month number 4 give "202404". It is rebuilt from the request on every update so
            // it always matches Month and Year.
            supplierPayment.Period = $"{request.SupplierPayment.Year}{request.SupplierPayment.Month.ToUpper().GetMonthInt().ToString().PadLeft(2, '0')}"; //periodo (año y mes a formato string '04')

            //guardamos los datos en la BD
            await _unitOfWork.SaveChangesAsync();

            //publicamos el evento de actualización del pago del proveedor
            await _mediator.Publish(new ProjectSupplierPaymentUpdatedEvent(supplierPayment, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception exception)
        {
            // Every failure, including the existence, status and permission checks above, reaches
            // the caller as this single exception, with the original message passed as the second
            // argument.
            throw new GeneralException("Error al actualizar información del pago del proveedor", exception.Message);
        }
    }
}
