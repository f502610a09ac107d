/*
 * Defines the FluentValidation rules for a supplier's editable data: required and length-limited
 * business fields, a nested address and legal representative that are checked only once they
 * exist, an optional contact, enum-backed status fields, and fields that become required only for
 * certain status values. Every rule is registered in the constructor, so each validation run
 * applies the full set to the given object and collects the Spanish failure messages.
 */
using FluentValidation;
using UseCases._Common.Utils;

namespace UseCases.SupplierUseCases.Validators
{
    public class SupplierValidator : AbstractValidator<UseCasesDTOs.Supplier.SupplierCommonEditableData>
    {
        public SupplierValidator()
        {
            #region BUSINESS DATA
            // Cascade Stop ends this chain at the first failure, so an empty name reports only the
            // "must specify" message and never a length message as well.
            RuleFor(s => s.Name).Cascade(CascadeMode.Stop).NotEmpty().WithMessage("Debe especificar el nombre comercial del proveedor")
                .MaximumLength(150).WithMessage("El nombre comercial del proveedor no puede exceder de 150 caracteres");

            RuleFor(s => s.BusinessName).Cascade(CascadeMode.Stop).NotEmpty().WithMessage("Debe especificar la razón social del proveedor")
                .MaximumLength(150).WithMessage("La razón social del proveedor no puede exceder de 150 caracteres");

            // This only requires a value. The format check for RFC is a separate rule further down
            // that applies to only one country.
            RuleFor(s => s.RFC).Cascade(CascadeMode.Stop).NotEmpty().WithMessage("Debe especificar el registro fiscal del proveedor");

            // DependentRules runs the nested address rules only if Address passed NotNull. Without
            // it, a null Address would make every nested expression dereference null instead of
            // yielding one clear message.
            RuleFor(s => s.Address).NotNull().WithMessage("Debe especificar la dirección del proveedor").DependentRules(() =>
            {
                #region ADDRESS DATA
                RuleFor(s => s.Address.Street).Cascade(CascadeMode.Stop)
                    .NotEmpty().WithMessage("Debe especificar la calle en la dirección del proveedor")
                    .MaximumLength(150).WithMessage("La calle en la dirección no puede exceder de 150 caracteres");
                RuleFor(s => s.Address.Ext).Cascade(CascadeMode.Stop)
                    .NotEmpty().WithMessage("Debe especificar el # exterior en la dirección del proveedor")
                    .MaximumLength(50).WithMessage("El exterior de la dirección no puede exceder de 50 caracteres");
                RuleFor(s => s.Address.Int).MaximumLength(50).WithMessage("El interior de la dirección no puede exceder de 50 caracteres");
                RuleFor(s => s.Address.District).MaximumLength(150).WithMessage("La colonia no puede exceder de 150 caracteres");
                RuleFor(s => s.Address.City).Cascade(CascadeMode.Stop)
                    .NotEmpty().WithMessage("Debe especificar la ciudad/municipio en la dirección del proveedor")
                    .MaximumLength(150).WithMessage("La ciudad de la dirección no puede exceder de 150 caracteres");
                RuleFor(s => s.Address.State).Cascade(CascadeMode.Stop)
                    .NotEmpty().WithMessage("Debe especificar el estado en la dirección del proveedor")
                    .MaximumLength(150).WithMessage("El estado de la dirección no puede exceder de 150 caracteres");
                // Both validators share one message. With Stop, a null id reports it once, and a
                // value of 0 or a negative value fails GreaterThan(0).
                RuleFor(s => s.Address.CountryId).Cascade(CascadeMode.Stop)
                    .NotNull().WithMessage("Debe especificar el país en la dirección del proveedor")
                    .GreaterThan(0).WithMessage("Debe especificar el país en la dirección del proveedor");
                RuleFor(s => s.Address.ZipCode).Cascade(CascadeMode.Stop)
                    .NotEmpty().WithMessage("Debe especificar el código postal en la dirección del proveedor")
                    .MaximumLength(10).WithMessage("El código postal de la dirección no puede exceder de 10 caracteres");
                #endregion ADDRESS DATA
            })
            ;
            // The null-conditional makes a missing Address compare as not equal to 1. The RFC
            // format rules are then skipped, and only the Address NotNull error appears.
            When(s => s.Address?.CountryId == 1, () =>
            {
                // This is a second rule chain on RFC, so it runs alongside the NotEmpty rule
                // above. With Stop, a 12- or 13-character value is passed to ParseRFC.IsValidRFC,
                // while any other length fails before that call. For example, an 11-character
                // value only gets the format message from Length.
                RuleFor(s => s.RFC).Cascade(CascadeMode.Stop).Length(12, 13).WithMessage("RFC inválido. No cumple con el formato")
                .Must(UseCases._Common.Utils.ParseRFC.IsValidRFC).WithMessage("RFC inválido. No cumple con el formato");
            });
            RuleFor(s => s.InternalId).Cascade(CascadeMode.Stop).NotEmpty().WithMessage("Debe especificar el identificador del proveedor")
                .MaximumLength(150).WithMessage("El identificador del proveedor no puede exceder de 150 caracteres");

            // Contact is optional. The When guard skips all three nested length rules when it is
            // null, so no null dereference happens.
            When(s => s.Contact != null, () =>
            {
                // FluentValidation length validators accept null or empty values, so these fields
                // stay optional and are only capped in length.
                RuleFor(s => s.Contact.Name).MaximumLength(150).WithMessage("El nombre del contacto no puede exceder de 150 caracteres");
                RuleFor(s => s.Contact.CellPhone).MaximumLength(50).WithMessage("El # teléfono del contacto no puede exceder de 50 caracteres");
                RuleFor(s => s.Contact.Email).MaximumLength(50).WithMessage("El correo del contacto no puede exceder de 50 caracteres");
            });
            // Unlike Contact, the legal representative must be present. Its Name is then required,
            // while its phone and email are only length-limited.
            RuleFor(p => p.LegalRepresentative).Cascade(CascadeMode.Stop).NotNull().WithMessage("Debe especificar el nombre del representante legal")
                .DependentRules(() =>
                {
                    RuleFor(s => s.LegalRepresentative.Name).Cascade(CascadeMode.Stop)
                        .NotEmpty().WithMessage("Debe especificar el nombre del representante legal")
                        .MaximumLength(150).WithMessage("El nombre del representante legal no puede exceder de 150 caracteres");
                    RuleFor(s => s.LegalRepresentative.CellPhone).MaximumLength(50).WithMessage("El # teléfono del representante legal no puede exceder de 50 caracteres");
                    RuleFor(s => s.LegalRepresentative.Email).MaximumLength(50).WithMessage("El correo del representante legal no puede exceder de 50 caracteres");
                });

            // The int is cast to the enum so that IsInEnum can check that it matches a defined
            // member. Any undefined integer fails with this message.
            RuleFor(s => (BELROREN.Domain.Enums.TaxpayerTypeEnum)s.TaxpayerTypeId).IsInEnum().WithMessage("Debe especificar el tipo de persona fiscal(Física o Moral)");
            // The fields from here through InterbankAccount2 are optional text capped at 50
            // characters.
            RuleFor(s => s.SocialSecurity).MaximumLength(50).WithMessage("El registro patronal IMSS no puede exceder de 50 caracteres");
            RuleFor(s => s.AccountingId).MaximumLength(50).WithMessage("El dato del Id de contabilidad no puede exceder de 50 caracteres");
            RuleFor(s => s.ConstitutiveWriting).MaximumLength(50).WithMessage("El dato de la escritura constitutiva no puede exceder de 50 caracteres");
            RuleFor(s => s.Bank1).MaximumLength(50).WithMessage("El dato del banco #1 no puede exceder de 50 carcteres");
            RuleFor(s => s.Reference1).MaximumLength(50).WithMessage("El dato de la cuenta bancaria #1 no puede exceder de 50 caracteres");
            RuleFor(s => s.CurrencyType1).MaximumLength(50).WithMessage("El nombre del tipo de moneda no puee exceder 50 caracteres");
            RuleFor(s => s.InterbankAccount1).MaximumLength(50).WithMessage("El dato de la clave interbancaria no puede exceder de 50 caracteres");
            RuleFor(s => s.Bank2).MaximumLength(50).WithMessage("El dato del banco #2 no puede exceder de 50 caracteres");
            RuleFor(s => s.Reference2).MaximumLength(50).WithMessage("El dato de la cuenta bancaria #2 no puede exceder de 50 caracteres");
            RuleFor(s => s.CurrencyType2).MaximumLength(50).WithMessage("El nombre del tipo de moneda no puee exceder 50 caracteres");
            RuleFor(s => s.InterbankAccount2).MaximumLength(50).WithMessage("El dato de la clave interbancaria no puede exceder de 50 caracteres");
            RuleFor(s => (BELROREN.Domain.Enums.RepseStatusEnum)s.RepseId).IsInEnum().WithMessage("Debe especificar el dato de REPSE");
            // A When at the end of a chain applies to the validators before it, so the notes are
            // required only when DocumentsId equals the Incomplete member. Otherwise they are not
            // checked.
            RuleFor(p => p.DocumentsIncompleteNotes).NotEmpty().WithMessage("Debe especificar información del por qué la entrega de documentos está incompleta").
                When(p => p.DocumentsId == (int)BELROREN.Domain.Enums.SupplierDocumentsEnum.Incomplete);
            // The last-updated date is required only when DocumentsId equals the Yes member. It
            // works the same way as the incomplete-notes rule above.
            RuleFor(p => p.DocumentsLastUpdated).NotEmpty().WithMessage("Debe especificar fecha de actualización de los documentos")
                .When(p => p.DocumentsId == (int)BELROREN.Domain.Enums.SupplierDocumentsEnum.Yes);
            // The expiry date is required only when RepseId equals the Si member. It is validated
            // independently of the IsInEnum check on RepseId.
            RuleFor(p => p.RepseExpiryDate).NotEmpty().WithMessage("Debe especificar fecha de expiración de REPSE")
                .When(p => p.RepseId == (int)BELROREN.Domain.Enums.RepseStatusEnum.Si);
            // GreaterThan(0) treats 0 as "no category chosen", so a default-initialised id fails
            // here.
            RuleFor(p => p.SupplierCategoryId).GreaterThan(0).WithMessage("Debe especificar la categoría del proveedor");
            RuleFor(p => p.BusinessType).MaximumLength(255).WithMessage("El giro no puede exceder de 255 caracteres");
            #endregion BUSINESS DATA
        }
    }
}
