/*
 * FluentValidation rules capping the length of each Address text field; no field is required.
 */
using FluentValidation;
using UseCasesDTOs._Common;

namespace UseCases._Common.Validators;

/// <summary>
/// Length limits of an address's fields (the limits the other address rules of the use cases use).
/// </summary>
public class AddressValidator : AbstractValidator<Address>
{
    /// <summary>
    /// Only MaximumLength is used, so null or empty values pass, and a 151-character Street fails
    /// while one of 150 passes. Each rule reports its own message, so several can fail together.
    /// </summary>
    public AddressValidator()
    {
        RuleFor(a => a.Street).MaximumLength(150).WithMessage("La calle de la dirección no puede exceder de 150 caracteres");
        RuleFor(a => a.Ext).MaximumLength(50).WithMessage("El exterior de la dirección no puede exceder de 50 caracteres");
        RuleFor(a => a.Int).MaximumLength(50).WithMessage("El interior de la dirección no puede exceder de 50 caracteres");
        RuleFor(a => a.District).MaximumLength(150).WithMessage("La colonia no puede exceder de 150 caracteres");
        RuleFor(a => a.City).MaximumLength(150).WithMessage("La ciudad de la dirección no puede exceder de 150 caracteres");
        RuleFor(a => a.State).MaximumLength(150).WithMessage("El estado de la dirección no puede exceder de 150 caracteres");
        // ZipCode has the tightest cap, 10 characters.
        RuleFor(a => a.ZipCode).MaximumLength(10).WithMessage("El código postal de la dirección no puede exceder de 10 caracteres");
    }
}
