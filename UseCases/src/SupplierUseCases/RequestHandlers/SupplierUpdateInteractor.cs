// Interactor: SupplierUpdateInteractor.cs

using System;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities._OwnedEntities;
using UseCases.SupplierUseCases.Requests;
using UseCases.SupplierUseCases.Notifications;

namespace UseCases.SupplierUseCases.RequestHandlers
{
    /// <summary>
    /// Applies an edit request to one active supplier and announces the change. The handler loads
    /// the supplier and the logged-in user through the repository, then checks that the internal id
    /// and RFC are unique, and that the category and country exist, before it copies the new
    /// values. The remaining fields are overwritten from the request and saved through the unit of
    /// work. After the save, a SupplierUpdatedEvent is published through the mediator. Any
    /// exception raised along the way is caught and rethrown as a GeneralException with a generic
    /// message.
    /// </summary>
    public class SupplierUpdateInteractor : AsyncRequestHandler<SupplierUpdateInputPort>
    {
        /// <summary>
        /// Every lookup in the handler goes through this repository, and each query filters out
        /// rows whose status is Inactive.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public SupplierUpdateInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Nothing is returned; success means the save and the publish both completed, and any
        /// failure surfaces as an exception.
        /// </summary>
        protected override async Task Handle(
            SupplierUpdateInputPort request,
            CancellationToken cancellationToken)
        {
            try
            {
                //Obtener el registro del proveedor a actualizar
                var supplier = 
                    await _repository.SingleOrDefault<Supplier>(
                        t => t.Id == request.Supplier.Id && t.Status != GeneralStatusEnum.Inactive);
                
                //Verificar que el proveedor exista
                if(supplier == null)
                {
                    // A supplier marked Inactive is reported the same way as a missing id, so
                    // inactive records cannot be edited.
                    throw new GeneralException("El registro no existe");
                }

                //Obtener el usuario logeado
                var user = 
                    await _repository.SingleOrDefault<User>(
                        p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Inactive,
                        new IncludeSpecificationBase<User>(x => x.Employee));

                //Verificar que el usuario autenticado sea válido
                if(user == null)
                {
                    // The user is loaded with Employee included because the published event reads
                    // user.Employee.FullName.
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                //Verificar que el identificador interno sea único
                if(supplier.InternalId.Trim().ToUpper() != request.Supplier.InternalId.Trim().ToUpper())
                {
                    // The duplicate search runs only when the normalized value really changes, so
                    // a supplier keeping its own id never matches itself. For example, stored
                    // "ab-01 " and requested "AB-01" both normalize to "AB-01", so there is no
                    // lookup and the stored text stays as it is. The stored side is uppercased but
                    // not trimmed in the query.
                    var supplierWithDuplicateInternalId = 
                        await _repository.SingleOrDefault<Supplier>(
                            s => s.InternalId.ToUpper() == request.Supplier.InternalId.Trim().ToUpper() && s.Status != GeneralStatusEnum.Inactive);

                    // A match here must be a different active supplier, because the id changed, so
                    // the new id would collide.
                    if(supplierWithDuplicateInternalId != null)
                    {
                        throw new GeneralException("Existe un proveedor con el identificador especificado");
                    }

                    //Asignar el nuevo identificador interno después de las validaciones
                    supplier.InternalId = request.Supplier.InternalId.Trim();
                }

                //Verificar que el rfc sea único
                if(supplier.RFC.Trim().ToUpper() != request.Supplier.RFC.Trim().ToUpper())
                {
                    // The RFC gets the same treatment as the internal id: it is checked only when
                    // changed, compared case-insensitively against active suppliers, and stored
                    // trimmed.
                    var supplierWithDuplicateRFC = 
                        await _repository.SingleOrDefault<Supplier>(
                            s => s.RFC.ToUpper() == request.Supplier.RFC.Trim().ToUpper() && s.Status != GeneralStatusEnum.Inactive);

                    if(supplierWithDuplicateRFC != null)
                    {
                        throw new GeneralException("Existe un proveedor con el registro fiscal especificado");
                    }

                    //Asignar el nuevo RFC después de las validaciones
                    supplier.RFC = request.Supplier.RFC.Trim();
                }

                //Actualizar la categoría si cambió y es válida
                if(supplier.SupplierCategoryId != request.Supplier.SupplierCategoryId)
                {
                    //Verificar que la categoría exista
                    var supplierCategory = 
                        await _repository.SingleOrDefault<SupplierCategory>(
                            t => t.Id == request.Supplier.SupplierCategoryId && t.Status != GeneralStatusEnum.Inactive);

                    //Verificar que la categoría del proveedor sea válida
                    if(supplierCategory == null)
                    {
                        throw new GeneralException("La categoría del proveedor no es válida");
                    }

                    // The id is taken from the fetched category, which is known to be active,
                    // rather than from the request.
                    supplier.SupplierCategoryId = supplierCategory.Id;
                }

                //Actualizar el país en la dirección si cambió y es válido
                if(supplier.Address.CountryId != request.Supplier.Address.CountryId)
                {
                    //Verificar que el país en la dirección exista
                    int countryId = request.Supplier.Address?.CountryId ?? default;
                    // Only an active country is accepted; if the request has no Address, the id
                    // falls back to 0 for this lookup.
                    var country = 
                        await _repository.SingleOrDefault<Country>(
                            t => t.Id == countryId && t.Status != GeneralStatusEnum.Inactive);

                    //Verificar que el país en la dirección sea válido
                    if(country == null)
                    {
                        throw new GeneralException("El país en la dirección no es válido");
                    }

                    // The country is changed inside the existing Address object, and the rest of
                    // the address is overwritten just below.
                    supplier.Address.CountryId = country.Id;
                }

                //Actualizar los datos generales
                supplier.Name = request.Supplier.Name.Trim();
                // Name and BusinessName are trimmed without a null check, so the request must
                // supply both.
                supplier.BusinessName = request.Supplier.BusinessName.Trim();

                //Actualizar la dirección
                supplier.Address.Street = request.Supplier.Address?.Street.Trim();
                // Street and Ext are trimmed without a null check on the string, so they must be
                // present. Int through ZipCode use ?. and may be stored as null.
                supplier.Address.Ext = request.Supplier.Address?.Ext.Trim();
                supplier.Address.Int = request.Supplier.Address?.Int?.Trim();
                supplier.Address.District = request.Supplier.Address?.District?.Trim();
                supplier.Address.City = request.Supplier.Address?.City?.Trim();
                supplier.Address.State = request.Supplier.Address?.State?.Trim();
                supplier.Address.ZipCode = request.Supplier.Address?.ZipCode?.Trim();

                //Actualizar el contacto
                supplier.Contact = new FullContactInfo
                {
                    Name = request.Supplier.Contact?.Name?.Trim(),
                    CellPhone = request.Supplier.Contact?.CellPhone?.Trim(),
                    Email = request.Supplier.Contact?.Email?.Trim()
                };

                //Actualizar el representante legal
                supplier.LegalRepresentative = new FullContactInfo
                {
                    Name = request.Supplier.LegalRepresentative.Name.Trim(),
                    CellPhone = request.Supplier.LegalRepresentative.CellPhone?.Trim(),
                    Email = request.Supplier.LegalRepresentative.Email?.Trim()
                };

                //Actualizar la información de facturación
                supplier.BusinessType = request.Supplier.BusinessType?.Trim();
                // The enum cast does not check range, so any integer in the request is stored as
                // is.
                supplier.TaxpayerType = (TaxpayerTypeEnum)request.Supplier.TaxpayerTypeId;
                // RegisterYear is copied unchanged, with no validation.
                supplier.RegisterYear = request.Supplier.RegisterYear;
                supplier.SocialSecurity = request.Supplier.SocialSecurity?.Trim();
                supplier.AccountingId = request.Supplier.AccountingId?.Trim();
                supplier.ConstitutiveWriting = request.Supplier.ConstitutiveWriting?.Trim();
                supplier.States = request.Supplier.States?.Trim();

                //Actualizar la información del banco 1
                supplier.Bank1 = request.Supplier.Bank1?.Trim();
                // Bank 1 fields replace the stored ones wholesale, so a null in the request clears
                // the stored value.
                supplier.Reference1 = request.Supplier.Reference1?.Trim();
                // The currency value is copied without trimming or conversion.
                supplier.CurrencyType1 = request.Supplier.CurrencyType1;
                supplier.InterbankAccount1 = request.Supplier.InterbankAccount1?.Trim();

                //Actualizar la información del banco 2
                supplier.Bank2 = request.Supplier.Bank2?.Trim();
                // Bank 2 follows the same replace-and-trim rules as bank 1.
                supplier.Reference2 = request.Supplier.Reference2?.Trim();
                supplier.CurrencyType2 = request.Supplier.CurrencyType2;
                supplier.InterbankAccount2 = request.Supplier.InterbankAccount2?.Trim();

                //Actualizar la información de registro legal
                supplier.Documents = (SupplierDocumentsEnum)request.Supplier.DocumentsId;
                // The notes survive only when Documents is Incomplete. For example, switching from
                // Incomplete to Yes sets the notes to null even if the request still carries text.
                supplier.IncompleteDocumentsNotes = supplier.Documents == SupplierDocumentsEnum.Incomplete ? request.Supplier.DocumentsIncompleteNotes : null;
                supplier.Repse = (RepseStatusEnum)request.Supplier.RepseId;
                // The expiry date is kept only when RepseId equals Si. Any other status stores
                // null, whatever date was sent.
                supplier.RepseExpiryDate = request.Supplier.RepseId == (int)RepseStatusEnum.Si ? request.Supplier.RepseExpiryDate : null;
                // RegisteredInAccounting is copied directly from the request.
                supplier.RegisteredInAccounting = request.Supplier.RegisteredInAccounting;
                // The last-update date is kept only when documents are Yes, and is null
                // otherwise.
                supplier.DocumentsLastUpdated = request.Supplier.DocumentsId == (int)SupplierDocumentsEnum.Yes ? request.Supplier.DocumentsLastUpdated : null;
                // Comments are trimmed and may be null.
                supplier.Comments = request.Supplier.Comments?.Trim();

                // The save is reached only after every check passed, so a rejected request writes
                // nothing; no cancellation token is passed to it.
                await _unitOfWork.SaveChangesAsync();

                // The event is published only after the save succeeds. It carries the updated
                // supplier and the employee name of the logged-in user.
                await _mediator.Publish(
                    new SupplierUpdatedEvent(supplier, user.Employee.FullName),
                    cancellationToken);

            }
            catch(Exception ex)
            {
                // Every exception lands here, including the specific validation errors above. Each
                // one is replaced by a generic message, with the original text passed as the
                // second argument; the original exception object itself is not attached.
                throw new GeneralException("Error al actualizar el proveedor", ex.Message);
            }
        }
    }
}
