/*
 * Validates a request to update supplier request documents. Its only rule checks the authenticated
 * user id.
 */
using FluentValidation;
using UseCases.SupplierUseCases.Requests;

namespace UseCases.SupplierUseCases.Validators;
public class SupplierRequestDocumentsUpdateValidator : AbstractValidator<SupplierRequestDocumentsUpdateInputPort>
{
    public SupplierRequestDocumentsUpdateValidator()
    {
        // Zero or negative ids fail this rule.
        RuleFor(p => p.LoggedUserId)
            .GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
