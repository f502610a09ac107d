/*
 * Updates an existing supplier invoice as a MediatR request handler. It loads the invoice with its
 * details and rejects it if it is missing or in approval status. It then loads the logged-in user,
 * with employee and profile, for the permission check. A changed currency, IVA rate or supplier is
 * checked against the repository before being copied, while the remaining fields are always
 * overwritten. Changes are committed through the unit of work, and then an update event is
 * published.
 */
using BELROREN.Domain;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierInvoiceUseCases.Notifications;
using UseCases.SupplierInvoiceUseCases.Requests;

namespace UseCases.SupplierInvoiceUseCases.RequestHandlers;

public class SupplierInvoiceUpdateInteractor : AsyncRequestHandler<SupplierInvoiceUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public SupplierInvoiceUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) =>
        (_repository, _unitOfWork, _mediator) = (repository, unitOfWork, mediator);

    protected override async Task Handle(SupplierInvoiceUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            //Obtiene los datos de la solicitud
            var result = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoice>(p => p.Id == request.UpdateData.Id,
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.SupplierInvoice.SupplierInvoice>(x => x.Details));

            if (result == null)
                throw new GeneralException("El registro no existe");

            // An invoice already in approval status cannot be edited at all, so every later step
            // runs only on editable invoices.
            if (result.IsApprovalStatus)
                throw new GeneralException("El registro tiene un status que no permite la acción");

            // A deleted user counts as not found; Employee and its Profile are loaded because the
            // permission check and the published event both read them.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>
                {
                    Include = p => p.Employee,
                    ThenIncludes = { e => (e as Employee).Profile }
                });

            if (user == null)
                throw new GeneralException("El usuario autenticado no es válido");

            // Only the employee who requested the invoice, or a user whose profile short name is
            // exactly "Admin", may edit it; the string comparison is case-sensitive.
            if (result.RequestedByEmployeeId != user.EmployeeId && user.Employee.Profile.ShortName != "Admin")
                throw new GeneralException("No tiene permiso para modificar el registro");

            //Si la moneda es diferente, la agrega
            if (result.CurrencyTypeId != request.UpdateData.CurrencyTypeId)
            {
                // All active currency types are loaded and filtered in memory, so a currency that
                // exists but is not active is rejected.
                var activeCurrenTypes = await _repository.Search<CurrencyType>(t => t.Status == BELROREN.Domain.Enums.GeneralStatusEnum.Active);
                var currencyType = activeCurrenTypes.FirstOrDefault(t => t.Id == request.UpdateData.CurrencyTypeId);

                if (currencyType == null)
                    throw new GeneralException("El tipo de moneda no es válido");

                result.CurrencyTypeId = currencyType.Id;
            }

            //Si el IVA es diferente, lo agrega
            if (result.IvaRate != request.UpdateData.IvaRate)
            {
                //Valida que el porcentaje exista
                var ivaPercent = await _repository.Search<IVARate>(p => p.RateValue == request.UpdateData.IvaRate);
                // The rate is accepted if any IVARate row has exactly this value; no status is
                // checked here.
                if (!ivaPercent.Any())
                    throw new GeneralException("La taza de IVA es inválida.");

                result.IvaRate = request.UpdateData.IvaRate;
            }

            //Si el proveedor es diferente, lo agrega
            if (result.SupplierId != request.UpdateData.SupplierId && !result.IsApprovalStatus)
            {
                var supplier = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Supplier.Supplier>(t => t.Id == request.UpdateData.SupplierId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (supplier == null)
                    throw new GeneralException("La razón social del cliente no es válida");

                result.SupplierId = supplier.Id;
                result.SupplierLegalAddress = supplier.Address;
                result.SupplierName = supplier.BusinessName;
                result.SupplierRfc = supplier.RFC;
                // Changing the supplier copies its address, business name and RFC onto the invoice
                // and sets the details loaded at the start to null.
                result.Details = null;
            }
            //Agrega los otros cambios
            result.OtherTaxesRate = request.UpdateData.OtherTaxesRate;
            // Null comments stay null; otherwise surrounding whitespace is removed.
            result.Comments = request.UpdateData.Comments?.Trim();
            result.Period = request.UpdateData.Period;
            result.IsPmSupplier = request.UpdateData.IsPmSupplier;

            // Saving comes before publishing, so a failed save throws before any event is raised.
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new SupplierInvoiceUpdateEvent(result, user.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            // Every failure is rewrapped here, including the validation exceptions above; only the
            // inner exception's message is passed on, not the exception itself.
            throw new GeneralException("Error al actualizar la solcitud de pago a proveedor", ex.Message);
        }
    }
}
