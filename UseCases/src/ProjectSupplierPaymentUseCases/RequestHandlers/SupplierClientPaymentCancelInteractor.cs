using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierPaymentUseCases.Notifications;
using UseCases.ProjectSupplierPaymentUseCases.Requests;

namespace UseCases.ProjectSupplierPaymentUseCases.RequestHandlers
{
    public class SupplierClientPaymentCancelInteractor : AsyncRequestHandler<ProjectSupplierPaymentCancelInputPort>
    {
        #region Constructor 
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork; 
        private readonly IMediator _mediator;

        public SupplierClientPaymentCancelInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, 
                                              IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }
        #endregion
        protected override async Task Handle(ProjectSupplierPaymentCancelInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Both include paths go through LegalDocument and ProjectSupplier, then branch to
                // Project and to Supplier. The stage check below reads Project through this chain,
                // so dropping the first path would leave it unloaded.
                var supplierClientPayment = await _repository.SingleOrDefault(p => p.Id == request.SupplierPaymentId,
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.ProjectSupplierPayment>()
                    {
                        Include = p => p.LegalDocument,
                        ThenIncludes =
                        {
                            d => (d as BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument).ProjectSupplier,
                            p => (p as BELROREN.Domain.POCOEntities.Project.ProjectSupplier).Project
                        }
                    }, new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.ProjectSupplierPayment>()
                    {
                        Include = p => p.LegalDocument,
                        ThenIncludes =
                        {
                            d => (d as BELROREN.Domain.POCOEntities.Project.ProjectSupplierLegalDocument).ProjectSupplier,
                            p => (p as BELROREN.Domain.POCOEntities.Project.ProjectSupplier).Supplier
                        }
                    });

                if (supplierClientPayment == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Users whose status is Deleted are treated as not found. Employee and Profile are
                // loaded because the Admin checks read Profile.ShortName and the event reads
                // Employee.FullName.
                var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p =>
                    p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, 
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>()
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).Profile
                        }
                    });

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario registrado no existe");
                }

                //Validar si el usuario loggeado es Admin o no. En caso de no serlo, validar que el proyecto se encuentre en el status permitido. En caso de que el proyecto no tenga el
                //status permitido, mostrar mensaje de error.
                if (loggedUser.Employee.Profile.ShortName != "Admin" && supplierClientPayment.LegalDocument.ProjectSupplier.Project.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.Hold && supplierClientPayment.LegalDocument.ProjectSupplier.Project.EntityStatus != BELROREN.Domain.Enums.ProjectStatusEnum.Closed)
                {
                    // Only non-Admin profiles reach this, and only when the project is in neither
                    // Hold nor Closed. Admins skip both this check and the
                    // paid check.
                    throw new GeneralException("El proyecto tiene un status que no permite la acción");
                }

                //Si se cumple la condición, no se puede cancelar. Si es otro usuario, se termina la verificación y se procede a cancelar el pago.
                if (loggedUser.Employee.Profile.ShortName != "Admin" && supplierClientPayment.Status == BELROREN.Domain.Enums.PaymentStatusEnum.Paid)
                {
                    // For non-Admins, the stage check runs first, so a paid payment on a project
                    // in the wrong stage reports the stage error.
                    throw new GeneralException("El pago del proveedor ha sido realizado y no permite ser cancelado");
                }

                // Apart from Paid for non-Admins, no payment status blocks this change.
                supplierClientPayment.Status = BELROREN.Domain.Enums.PaymentStatusEnum.Canceled;

                // Saving happens before publishing, so event handlers run only after the
                // cancellation is stored. If the save throws, no event is sent.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ProjectSupplierPaymentCanceledEvent(supplierClientPayment, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every exception, including the GeneralExceptions thrown above, is rewrapped
                // here. The specific message then survives only as the second argument, and a
                // cancellation also ends up as a GeneralException.
                throw new GeneralException("Error al cancelar el pago del proveedor", ex.Message);
            }
        }
    }
}
