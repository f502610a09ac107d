/*
 * Rejects a request to list projects for recognizance by invoice unless both the invoice id and
 * the authenticated user id are positive.
 */
using FluentValidation;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.Validators;

public class ProjectForRecognizanceSimpleListValidator : AbstractValidator<ProjectForRecognizanceSimpleListInputPort>
{
    public ProjectForRecognizanceSimpleListValidator()
    {
        // An invoice id of 0 fails with its own message even when the user id passes.
        RuleFor(p => p.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificador de la factura");
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
