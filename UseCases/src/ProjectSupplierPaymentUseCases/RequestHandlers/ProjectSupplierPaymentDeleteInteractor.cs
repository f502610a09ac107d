/*
 * Deletes one project supplier payment after permission and state checks. It loads the payment
 * together with its legal document, project supplier, project (staff list and business unit),
 * supplier and linked supplier invoice, then loads the logged-in, non-deleted user with the
 * employee's main profile, extension and extra profiles. Permission comes from the user's profiles
 * combined with project membership or business unit ties. The project status and any approved
 * invoice can still block the delete. The payment is then removed and saved, and a deletion event
 * is published carrying the payment and the user's full name.
 */
using System.Linq.Expressions;
using UseCases.ProjectSupplierPaymentUseCases.Notifications;
using UseCases.ProjectSupplierPaymentUseCases.Requests;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;

namespace UseCases.ProjectSupplierPaymentUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR request handler with no response value; success is signalled only by returning
    /// without an exception.
    /// </summary>
    public class ProjectSupplierPaymentDeleteInteractor : AsyncRequestHandler<ProjectSupplierPaymentDeleteInputPort>
    {
        /// <summary>
        /// Used for the payment lookup, the user lookup and the final delete; changes are committed
        /// separately through the unit of work.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ProjectSupplierPaymentDeleteInteractor(ITelnelorRepository repository,  IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository= repository;
            _unitOfWork= unitOfWork;
            _mediator = mediator;   
        }

        /// <summary>
        /// Runs these steps in order: load, authorize, check state, delete, save, notify. Any
        /// failed check throws before the delete, so nothing is removed or published.
        /// </summary>
        protected override async Task Handle(ProjectSupplierPaymentDeleteInputPort request, CancellationToken cancellationToken)
        {
            // Every failure inside, including the checks' own GeneralExceptions, is caught below
            // and rethrown in one wrapped form.
            try
            {

                //obtiene pago OC
                var itemProjectSupplierPayment        = await _repository.SingleOrDefault(
                    p => p.Id == request.SupplierPaymentId,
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
                                p => (p as Project).TelnelorBusinessUnit,
                            }
                    },
                    new IncludeSpecificationBase<ProjectSupplierPayment>
                    {
                        Include = p => p.LegalDocument,
                        ThenIncludes =
                            {
                                d => (d as ProjectSupplierLegalDocument).ProjectSupplier,
                                p => (p as ProjectSupplier).Supplier,
                            }
                    },
                    new IncludeSpecificationBase<ProjectSupplierPayment>
                    {
                        Include = p => p.InvoiceDetail.SupplierInvoice
                    });

                // A missing payment id stops here, before the user is loaded; the later chained
                // navigations assume a non-null payment.
                if (itemProjectSupplierPayment == null) throw new GeneralException("El registro no existe");

                //obtiene usuario autenticado
                var itemUser = await _repository.SingleOrDefault(
                    p => p.Id == request.LoggedUserId &&  p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                            {
                                e => (e as Employee).Profile,           //query batch employee details
                            }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                            {
                                e => (e as Employee).EmployeeExtension,           //query batch employee details
                            }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                            {
                                e => (e as Employee).ExtraProfiles,             //query batch employee details
                                p => (p as EmployeeExtraProfile).Profile,
                            }
                    });
                // Users with status Deleted are filtered out by the query, so they land here as invalid.
                if (itemUser == null) throw new GeneralException("El usuario autenticado no es válido");

                // The main profile comes first and the extra profiles are appended. The manager
                // and Operational_Admin checks look at this combined list, so a role held only as
                // an extra profile still counts.
                List<string> profiles = new List<string> { itemUser.Employee.Profile.ShortName };

                // Reads Profile on each extra profile, which is loaded by the ExtraProfiles then
                // Profile include above.
                profiles.AddRange(itemUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                
                //valida permiso eliminar                
                bool permision = itemUser.Employee.Profile.ShortName == "Admin";

                // A SubDirector or PMLeader passes when the project reports the user's employee as
                // a member. The Admin check just above looks only at the main profile, not this
                // list.
                bool userIsProfileManagerAndStaff = profiles.Any(r => r == "SubDirector" || r == "PMLeader") &&
                                            itemProjectSupplierPayment.LegalDocument.ProjectSupplier.Project.IsMember(itemUser.EmployeeId);
                // Each rule can only switch permission on, never off, so passing any single rule
                // is enough.
                if (userIsProfileManagerAndStaff) permision = true;

                // Second manager route: the project's business unit id must equal the
                // BusinessUnitId on the employee's extension. For example, a PMLeader whose
                // extension unit matches the project's unit passes even without being a project
                // member.
                bool userIsProfileManagerAndBussinessUnitMember = profiles.Any(r => r == "SubDirector" || r == "PMLeader") &&
                                            itemProjectSupplierPayment.LegalDocument.ProjectSupplier.Project.TelnelorBusinessUnitId == itemUser.Employee.EmployeeExtension.BusinessUnitId;
                if (userIsProfileManagerAndBussinessUnitMember)  permision = true;

                // An Operational_Admin passes only as the EmployeeAdminId of the project's
                // business unit, which is loaded by the TelnelorBusinessUnit include.
                bool userIsProfileAdminAndBussinessUnitposseser = profiles.Any(r => r == "Operational_Admin") &&
                                            itemProjectSupplierPayment.LegalDocument.ProjectSupplier.Project.TelnelorBusinessUnit.EmployeeAdminId == itemUser.EmployeeId;
                if (userIsProfileAdminAndBussinessUnitposseser) permision = true;

                // Reached when no rule granted permission; the status and invoice checks below
                // never run.
                if (!permision) throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");


                //Valida estatus proyecto
                bool statusPermision = itemProjectSupplierPayment.LegalDocument.ProjectSupplier.Project.EntityStatus switch
                {
                    ProjectStatusEnum.Draft  =>  true,                      //1
                    ProjectStatusEnum.Approved =>  true,                     //3
                    ProjectStatusEnum.ApprovedWithException =>  true,               //5
                    ProjectStatusEnum.Rejected =>  true,               //6
                    _ => false
                };
                // Only Draft, Approved, ApprovedWithException and Rejected pass.
                // Any other or new status is refused by the default arm.
                if (!statusPermision) throw new GeneralException("El proyecto tiene un status que no permite la acción");



                //valida factura o solcitud factura
                if (itemProjectSupplierPayment.InvoiceDetail?.SupplierInvoice?.IsApprovalStatus == true) throw new GeneralException("El pago está vinvulado a una factura o solicitud de factura, no puede ser eliminado");


                //Elimina pago
                _repository.Delete<ProjectSupplierPayment>(itemProjectSupplierPayment);
                // The delete is committed before the event is published, so a failed save leaves
                // no notification behind.
                await _unitOfWork.SaveChangesAsync();

                //manda notificación
                await _mediator.Publish(new ProjectSupplierPaymentDeletedEvent(itemProjectSupplierPayment, itemUser.Employee.FullName), cancellationToken); 


            }
            catch (Exception ex)
            {
                // The caller always sees this title, with the original message as detail. For
                // example, a missing payment surfaces as "Error al eliminar el pago del proveedor"
                // with the detail "El registro no existe".
                throw new GeneralException(title: "Error al eliminar el pago del proveedor", detail: ex.Message);
            }
        }
    }
}
