/*
 * Registers a new supplier for a logged-in user. It loads the user, who must not be deleted,
 * together with the employee. It rejects the request when a non-deleted supplier already has the
 * same internal identifier or tax registration. It then builds the supplier from trimmed request
 * fields, resolves its country and category, and saves it through the unit of work. Only after
 * that save does it publish a created event naming the employee and hand the supplier to the
 * request's output port.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.SupplierUseCases.Notifications;
using UseCases.SupplierUseCases.Requests;

namespace UseCases.SupplierUseCases.RequestHandlers;

/// <summary>
/// MediatR request handler for SupplierCreateInputPort; its repository, unit of work and mediator
/// come in through the primary constructor and are kept in the fields below.
/// </summary>
public class SupplierCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<SupplierCreateInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;

    protected override async Task Handle(SupplierCreateInputPort request, CancellationToken cancellationToken)
    {
        // Every exception raised in this block reaches the catch below, including the validation
        // errors thrown here, and is replaced there.
        try
        {
            // busca usuario que está registrando al proveedor
            var user = await _repository
                .SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, 
                    new IncludeSpecificationBase<User>(x => x.Employee));
            // A deleted user counts as missing. Employee is included in the query because the
            // created event later reads user.Employee.FullName.
            if (user is null)
            {
                throw new GeneralException("El usuario no existe");
            }

            // Si existe el proveedor, error
            var supplierId = await _repository
                .SingleOrDefault<Supplier>(s => s.InternalId.ToUpper() == request.Supplier.InternalId.Trim().ToUpper() && s.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
            // The match ignores case and surrounding spaces on the request value, and skips
            // deleted suppliers. For example, a request id " ab12 " matches a stored active "AB12"
            // and is rejected, while a deleted "AB12" does not block it.
            if (supplierId is not null)
            {
                throw new GeneralException("Existe un proveedor con el identificador especificado");
            }

            // Si existe el RFC, error
            var rfc = await _repository
                .SingleOrDefault<Supplier>(s => s.RFC.ToUpper() == request.Supplier.RFC.Trim().ToUpper() && s.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
            // The tax registration uses the same rule as the internal identifier: upper-cased,
            // trimmed on the request side, and ignoring deleted suppliers.
            if (rfc is not null)
            {
                throw new GeneralException("Existe un proveedor con el registro fiscal especificado");
            }

            // Fields trimmed with a plain Trim() (name, business name, RFC, street, exterior
            // number, internal id, representative name) must be present in the request, or this
            // throws. Fields trimmed with ?.Trim() stay null when absent. Contact is always
            // created; when the request has no contact, all of its fields are null. The REPSE
            // expiry date is kept only when RepseId is 1, and the documents date only when
            // DocumentsId is 3.
            Supplier supplier = new Supplier()
            {
                Name = request.Supplier.Name.Trim(),
                BusinessName = request.Supplier.BusinessName.Trim(),
                RFC = request.Supplier.RFC.Trim(),
                Address = new Address()
                {
                    Street = request.Supplier.Address.Street.Trim(),
                    Ext = request.Supplier.Address.Ext.Trim(),
                    Int = request.Supplier.Address.Int?.Trim(),
                    District = request.Supplier.Address.District?.Trim(),
                    City = request.Supplier.Address.City?.Trim(),
                    State = request.Supplier.Address.State?.Trim(),
                    ZipCode = request.Supplier.Address.ZipCode?.Trim()
                },
                InternalId = request.Supplier.InternalId.Trim(),
                Contact = new FullContactInfo()
                {
                    Name = request.Supplier.Contact?.Name?.Trim(),
                    CellPhone = request.Supplier.Contact?.CellPhone?.Trim(),
                    Email = request.Supplier.Contact?.Email?.Trim()
                },
                LegalRepresentative = new FullContactInfo()
                {
                    Name = request.Supplier.LegalRepresentative.Name.Trim(),
                    CellPhone = request.Supplier.LegalRepresentative.CellPhone?.Trim(),
                    Email = request.Supplier.LegalRepresentative.Email?.Trim()
                },
                BusinessType = request.Supplier.BusinessType?.Trim(),
                TaxpayerType = (BELROREN.Domain.Enums.TaxpayerTypeEnum)request.Supplier.TaxpayerTypeId,
                RegisterYear = request.Supplier.RegisterYear,
                SocialSecurity = request.Supplier.SocialSecurity?.Trim(),
                AccountingId = request.Supplier.AccountingId?.Trim(),
                ConstitutiveWriting = request.Supplier.ConstitutiveWriting?.Trim(),
                States = request.Supplier.States?.Trim(),
                Bank1 = request.Supplier.Bank1?.Trim(),
                Reference1 = request.Supplier.Reference1?.Trim(),
                CurrencyType1 = request.Supplier.CurrencyType1,
                InterbankAccount1 = request.Supplier.InterbankAccount1?.Trim(),
                Bank2 = request.Supplier.Bank2?.Trim(),
                Reference2 = request.Supplier.Reference2?.Trim(),
                CurrencyType2 = request.Supplier.CurrencyType2,
                InterbankAccount2 = request.Supplier.InterbankAccount2?.Trim(),
                Documents = (BELROREN.Domain.Enums.SupplierDocumentsEnum)request.Supplier.DocumentsId,
                IncompleteDocumentsNotes = request.Supplier.DocumentsIncompleteNotes,
                Repse = (BELROREN.Domain.Enums.RepseStatusEnum)request.Supplier.RepseId,
                RegisteredInAccounting = request.Supplier.RegisteredInAccounting,
                Comments = request.Supplier.Comments?.Trim(),
                Status = BELROREN.Domain.Enums.GeneralStatusEnum.Active,
                // asignar fechas a nill dependiendo de los radios
                RepseExpiryDate = request.Supplier.RepseId == 1 ? request.Supplier.RepseExpiryDate : null,
                DocumentsLastUpdated = request.Supplier.DocumentsId == 3 ? request.Supplier.DocumentsLastUpdated : null,
            };

            // si el país no es válido, error
            var countryId = request.Supplier.Address?.CountryId ?? 0;
            // When the address has no CountryId, the value 0 is looked up like any other id. If no
            // non-deleted country matches, the throw expression fires and no supplier is stored.
            supplier.Address.Country = await _repository
                .SingleOrDefault<Country>(t => t.Id == countryId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted) ?? 
                    throw new GeneralException("El país en la dirección no es válido");

            // si la categoría del proveedor no es válida, error
            supplier.SupplierCategory = await _repository
                .SingleOrDefault<SupplierCategory>(t => t.Id == request.Supplier.SupplierCategoryId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted) ?? 
                    throw new GeneralException("La categoría del proveedor no es válida");

            // registro
            await _repository.Create<Supplier>(supplier);
            // Create only stages the supplier; this call persists it. The event and the output
            // port are reached only after the save succeeds.
            await _unitOfWork.SaveChangesAsync();
            // The event carries the saved supplier and the registering employee's full name.
            await _mediator.Publish(new SupplierCreatedEvent(supplier, user.Employee.FullName), cancellationToken);
            // The caller receives the supplier entity itself, populated with the resolved country
            // and category.
            request.OutputPort.Handle(supplier);
        }
        catch (Exception e)
        {
            // The catch passes on only the original message, not the original exception object.
            // For example, a duplicate RFC surfaces as the generic registration error, with the
            // duplicate-RFC text as its second argument.
            throw new GeneralException("Error al registrar el proveedor", e.Message);
        }
    }
}
