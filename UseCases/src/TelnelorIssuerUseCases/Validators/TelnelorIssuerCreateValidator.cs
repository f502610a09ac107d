/*
 * Validates an issuer creation request. The description and short name must be non-empty and
 * within their length limits, and the logged user id must be positive; each failure carries its
 * own Spanish message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;
using UseCases.TelnelorIssuerUseCases.Requests;
using Domain.Services.Interfaces;
using FluentValidation;

namespace UseCases.TelnelorIssuerUseCases.Validators;

/// <summary>
/// Validador de solicitudes de creación de un registro
/// </summary>
public class TelnelorIssuerCreateValidator : AbstractValidator<TelnelorIssuerCreateInputPort>
{
    public TelnelorIssuerCreateValidator()
    {
        // With CascadeMode.Stop, an empty description reports only the emptiness message, and the
        // 150 limit is checked only for non-empty text, so a 151-character description yields just
        // the length message.
        RuleFor(p => p.TelnelorIssuer.Description)
            .Cascade(CascadeMode.Stop)
            .NotEmpty()
            .WithMessage("Debe especificar la nombre")
            .MaximumLength(150)
            .WithMessage("El tamaño del nombre no puede exceder de 150 caracteres");

        RuleFor(p => p.TelnelorIssuer.ShortName)
            .Cascade(CascadeMode.Stop)
            .NotEmpty()
            .WithMessage("Debe especificar el nombre corto")
            .MaximumLength(50)
            .WithMessage("El tamaño del nombre corto no puede exceder de 50 caracteres");

        // A missing user id arriving as 0 fails GreaterThan(0).
        RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
    }
}
