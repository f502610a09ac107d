/*
 * Cancels a client payment on a project by setting its status to Canceled, after a chain of checks
 * that each throw GeneralException. The payment is loaded with its legal document's project and
 * its financial report section's invoice master, then the acting user is loaded with employee and
 * profile. Project status and paid status are enforced only for non-admins, while the
 * linked-invoice check applies to everyone. On success the change is saved through the unit of
 * work and a canceled event is published via MediatR.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectClientPaymentUseCases.Notifications;
using UseCases.ProjectClientPaymentUseCases.Requests;

namespace UseCases.ProjectClientPaymentUseCases.RequestHandlers
{
    /// <summary>
    /// Handles a MediatR request that returns no value; the injected repository, unit of work and
    /// mediator are used only within Handle.
    /// </summary>
    public class ProjectClientPaymentCancelInteractor : AsyncRequestHandler<ProjectClientPaymentCancelInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ProjectClientPaymentCancelInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ProjectClientPaymentCancelInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                #region Validación si el registro existe

                // Two include paths are loaded: legal document then its project, for the project
                // status check, and financial report section then its invoice master, for the
                // invoice check. The casts narrow the navigation types so ThenIncludes can reach
                // those members.
                var projectClientPayment = await _repository.SingleOrDefault<ProjectClientPayment>
                    (p => p.Id == request.ClientPaymentId,
                        new IncludeSpecificationBase<ProjectClientPayment>
                        {
                            Include = p => p.LegalDocument,
                            ThenIncludes =
                            {
                                d => (d as ProjectClientLegalDocument)!.Project
                            }
                        },
                        new IncludeSpecificationBase<ProjectClientPayment>
                        {
                            Include = p => p.FinancialReportSection1,
                            ThenIncludes =
                            {
                                p => (p as FinancialReportSection1)!.InvoiceMaster!
                            }

                        });

                if (projectClientPayment is null)
                {
                    throw new GeneralException("El registro no existe");
                }

                #endregion

                #region Validaciones del usuario

                // Users with status Deleted are treated as nonexistent. Employee and Profile are loaded
                // for the admin checks and for the name sent with the event.
                var loggedUser = await _repository.SingleOrDefault<User>
                    (p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                        new IncludeSpecificationBase<User>
                        {
                            Include = p => p.Employee,
                            ThenIncludes = { e => (e as Employee)!.Profile }
                        });

                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario registrado no existe");
                }

                // Non-admins may act only while the project is Hold or Closed; any other
                // status is rejected. Admins skip this check and the paid-payment check below.
                // Employee and Profile are dereferenced without null checks, so a user without an
                // employee record fails here.
                if (loggedUser.Employee.Profile.ShortName != "Admin" &&
                    projectClientPayment.LegalDocument.Project.EntityStatus is not (ProjectStatusEnum.Hold or ProjectStatusEnum.Closed))
                {
                    throw new GeneralException("El proyecto tiene un status que no permite la acción");
                }

                #endregion

                // Same admin bypass as the project check: a non-admin cannot cancel a payment
                // already marked Paid.
                if (loggedUser.Employee.Profile.ShortName != "Admin" &&
                    projectClientPayment.Status == PaymentStatusEnum.Paid)
                {
                    throw new GeneralException("El pago del cliente ha sido realizado y no permite ser cancelado");
                }

                // With no financial report section, or no invoice master on it, the
                // null-conditional yields null, which matches none of the listed statuses, so
                // cancellation goes on; an invoice in any listed status blocks it, even for
                // admins.
                if (projectClientPayment.FinancialReportSection1?.InvoiceMaster?.Status is InvoiceStatusEnum.Pending or
                    InvoiceStatusEnum.Requested or InvoiceStatusEnum.Issued or InvoiceStatusEnum.Delivered or
                    InvoiceStatusEnum.Paid or InvoiceStatusEnum.Approved)
                {
                    throw new GeneralException("El pago está vinculado a una factura o solicitud de factura, no puede ser cancelado");
                }

                projectClientPayment.Status = PaymentStatusEnum.Canceled;
                _repository.Update(projectClientPayment);
                await _unitOfWork.SaveChangesAsync();

                // Publishing comes after the save, so event handlers run only once the canceled
                // status is persisted; an exception from a handler leaves the saved change in
                // place.
                await _mediator.Publish(new ProjectClientPaymentCanceledEvent(projectClientPayment, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every exception, including the GeneralExceptions thrown above, is wrapped in a
                // new GeneralException with a fixed message, passing only the caught exception's
                // message as the second argument.
                throw new GeneralException("Error al cancelar el pago del cliente", ex.Message);
            }
        }
    }
}
