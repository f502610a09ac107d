/*
 * Deletes one supplier invoice for the logged-in user through MediatR. Handle loads the user with
 * its employee and profile, then loads the invoice. Only an "Admin" profile may delete an invoice
 * in approval status or one requested by another employee. The handler then deletes, commits and
 * publishes a deletion event. Any exception, including the handler's own checks, is rethrown as
 * one GeneralException carrying the original message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq;
using UseCases.SupplierInvoiceUseCases.Notifications;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.RequestHandlers
{
    public class SupplierInvoiceDeleteInteractor : AsyncRequestHandler<SupplierInvoiceDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public SupplierInvoiceDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(SupplierInvoiceDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Employee and Profile are loaded here because the permission checks read
                // Profile.ShortName and the event reads FullName; a user marked Deleted counts as
                // not found.
                User user = await _repository.SingleOrDefault<User>(p =>
                    p.Id == request.LoggedUserId
                    && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>[] { new IncludeSpecificationBase<User>
                    {
                        Include =  p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee).Profile
                        }
                    } });

                if (user == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                SupplierInvoice supplierInvoice = await _repository.SingleOrDefault<SupplierInvoice>(p => p.Id == request.SupplierInvoiceId);

                if (supplierInvoice == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // For example, a non-Admin who requested an approval-status invoice is still
                // rejected, even though the ownership check below would pass.
                if (supplierInvoice.IsApprovalStatus && user.Employee.Profile.ShortName != "Admin")
                { 
                    throw new GeneralException("El registro tiene un status que no permite la acción"); 
                }

                if (supplierInvoice.RequestedByEmployeeId != user.EmployeeId && user.Employee.Profile.ShortName != "Admin")
                {
                    throw new GeneralException("No tiene permiso para eliminar el registro");
                }

                _repository.Delete(supplierInvoice);

                // The event is published only after this commit, so if publishing fails the row is
                // already deleted but the caller still gets the wrapping exception.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new SupplierInvoiceDeleteEvent(supplierInvoice, user.Employee.FullName), cancellationToken);

                user = null;
                supplierInvoice = null;

            }
            catch (Exception ex)
            {
                // The specific Spanish messages from the checks above reach the caller only as
                // ex.Message under this generic one.
                throw new GeneralException("Error al eliminar el pago a proveedor", ex.Message);
            }
        }
    }
}
