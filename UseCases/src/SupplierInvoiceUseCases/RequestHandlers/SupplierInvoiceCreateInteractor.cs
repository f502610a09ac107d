/*
 * Creates a supplier payment request invoice in Draft status for the authenticated user. The
 * handler checks the user, supplier, currency type and IVA rate through the repository, then
 * builds the invoice. It persists the invoice through the unit of work, publishes a creation event
 * and finally hands the invoice to the request's output port. Any failure ends in a
 * GeneralException, and nothing after the failing step runs.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierInvoiceUseCases.Notifications;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.RequestHandlers
{
    public class SupplierInvoiceCreateInteractor : AsyncRequestHandler<SupplierInvoiceCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public SupplierInvoiceCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(SupplierInvoiceCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Employee is included because it becomes the requesting employee and supplies the
                // name sent with the event; deleted users count as not found.
                var loggedUser = await _repository.SingleOrDefault<User>(
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(x => x.Employee)
                );

                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                var supplier = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Supplier.Supplier>(t => t.Id == request.CreateData.SupplierId && t.Status != GeneralStatusEnum.Deleted);

                if (supplier is null)
                {
                    throw new GeneralException("El proveedor no es válido");
                }

                // All active currency types are loaded once so the requested type is checked in
                // memory; an inactive or unknown id leads to the error below.
                var currencyTypeList = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.CurrencyType>(t => t.Status == GeneralStatusEnum.Active);

                var currencyType = currencyTypeList.FirstOrDefault(c => c.Id == request.CreateData.CurrencyTypeId);

                if (currencyType is null)
                {
                    throw new GeneralException("El tipo de moneda no es válido.");
                }

                // First throws if no active currency type has Id 1, and the catch below turns that
                // into the generic error as well.
                var defaultCurrencyType = currencyTypeList.First(c => c.Id == 1);

                // The rate must match a catalog RateValue exactly; the invoice stores the
                // requested value itself, not the catalog entry.
                var ivaRate = await _repository.Search<BELROREN.Domain.POCOEntities.CatalogEntities.IVARate>(p => p.RateValue == request.CreateData.IvaRate);

                if (!ivaRate.Any())
                {
                    throw new GeneralException("La taza de IVA es inválida.");
                }

                // The supplier's address, business name and RFC are set on the invoice next to the
                // supplier reference. Both dates come from separate local-time DateTime.Now calls.
                // Trimming leaves a null comment null.
                var newSupplierInvoice = new BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoice
                {
                    Supplier = supplier,
                    SupplierLegalAddress = supplier.Address,
                    SupplierName = supplier.BusinessName,
                    SupplierRfc = supplier.RFC,
                    CurrencyType = currencyType,
                    IvaRate = request.CreateData.IvaRate,
                    OtherTaxesRate = request.CreateData.OtherTaxesRate,
                    RequestedByEmployee = loggedUser.Employee,
                    Status = BELROREN.Domain.Enums.SupplierInvoiceStatusEnum.Draft,
                    RequestedDate = DateTime.Now,
                    Comments = request.CreateData.Comments?.Trim(),
                    Period = request.CreateData.Period,
                    IsPmSupplier = request.CreateData.IsPmSupplier,
                    LastStatusChangeDate = DateTime.Now
                };

                await _repository.Create(newSupplierInvoice);

                // The event is published only after the save completes, so a failed save publishes
                // nothing.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new SupplierInvoiceCreateEvent(
                    newSupplierInvoice,
                    loggedUser.Employee.FullName
                ), cancellationToken);

                // The output port receives the invoice only after it has been saved and the event
                // published.
                request.OutputPort.Handle(newSupplierInvoice);
            }
            catch (Exception ex)
            {
                // Every exception, including the validation GeneralExceptions thrown above, is
                // rewrapped with this single message, and the original message is passed as the
                // second argument.
                throw new GeneralException($"Error al registrar una solicitud de pago a proveedor", ex.Message);
            }
        }
    }
}
