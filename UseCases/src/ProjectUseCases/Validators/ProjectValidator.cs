/*
 * Defines the FluentValidation rules for the editable data of a project, all registered once in
 * the constructor and run together on each validation. Numeric ids must be positive, dates must be
 * in order, text fields have length caps, and each error message is in Spanish. Some rules only
 * run under a condition: a project type, the Referral flag, or a nullable value being present. The
 * four contacts are checked with inline child rules, and Location is handed to the shared
 * AddressValidator.
 */
using FluentValidation;
using UseCases._Common.Validators;
using UseCasesDTOs.Project;

namespace UseCases.ProjectUseCases.Validators;

public class ProjectValidator : AbstractValidator<ProjectCommonEditableData>
{
    public ProjectValidator()
    {
        // NotEmpty on an int rejects only 0, and GreaterThan(0) also rejects negatives.
        // WithMessage replaces only the message of the validator just before it, so a 0 fails both
        // checks and reports the default not-empty text as well as the custom one.
        RuleFor(p => p.ClientId).NotEmpty()
            .GreaterThan(0).WithMessage("Debe especificar el cliente");
        
        RuleFor(p => p.ProjectName).NotEmpty().WithMessage("Debe espcificar el nombre del proyecto")
            .MaximumLength(150).WithMessage("El nombre del proyecto no puede exceder de 150 caracteres");
        
        // For a DateTime, NotEmpty and GreaterThan(DateTime.MinValue) both reject the default
        // value, so an unset start date is caught.
        RuleFor(p => p.StartDate).NotEmpty()
            .GreaterThan(DateTime.MinValue)
            .WithMessage("Debe especificar una fecha de inicio de proyecto válida");
        
        // The comparison reads StartDate from the same object, so an end date equal to the start
        // date also fails.
        RuleFor(p => p.EstimatedEndDate).NotEmpty()
            .GreaterThan(p => p.StartDate)
            .WithMessage("Debe especificar una fecha estimada de fin de proyecto válida");
        
        RuleFor(p => p.ProjectTypeId)
            .NotEmpty()
            .GreaterThan(0).WithMessage("Debe especificar el tipo de proyecto");

        // The condition is checked on each instance. SoftCosts and HardCosts must be positive only
        // when ProjectTypeId is exactly 5; for any other type they are not checked at all.
        When(x => x.ProjectTypeId == 5, () =>
        {
            RuleFor(p => p.SoftCosts)
                .NotEmpty()
                .GreaterThan(0)
                .WithMessage("Soft Cost es requerido para proyectos tipo INDUSTRIAL");
            
            RuleFor(p => p.HardCosts)
                .NotEmpty()
                .GreaterThan(0)
                .WithMessage("Hard Cost es requerido para proyectos tipo INDUSTRIAL");
        });
        
        // Casting a number to an enum never throws in C#, so IsInEnum is the only step here that
        // rejects values the enum does not define.
        RuleFor(p => (BELROREN.Domain.Enums.ProjectProcurementTypeEnum)p.ProjectProcurementType).IsInEnum().WithMessage("El valor del tipo de contratación es inválido");
        
        RuleFor(p => p.AssignmentId)
            .NotEmpty()
            .GreaterThan(0).WithMessage("Debe especificar la asignación del proyecto");
        
        // Broker is required, and capped at 150 characters, only when Referral is true; otherwise
        // any Broker value passes.
        When(p => p.Referral, () =>
        {
            RuleFor(p => p.Broker).NotEmpty().WithMessage("Debe especificar el nombre del broker")
                .MaximumLength(150).WithMessage("El nombre del broker no puede exceder de 150 caracteres");
        });
        
        RuleFor(p => p.SquareMeters)
            .NotEmpty()
            .GreaterThan(0).WithMessage("Debe especificar los metros cuadrados del proyecto");
        
        RuleFor(p => p.RegionId)
            .NotEmpty()
            .GreaterThan(0).WithMessage("Debe especificar la región");
        
        RuleFor(p => p.ClientAcceptanceBy)
            .NotEmpty().WithMessage("Debe especificar el medio de aceptación del cliente")
            .MaximumLength(150).WithMessage("El medio de aceptación no puede exceder de 150 caracteres");

        RuleFor(p => p.CurrencyTypeId)
            .NotEmpty()
            .GreaterThan(0).WithMessage("Debe especificar el tipo de moneda");

        // A null DateAwarded skips both checks. With CascadeMode.Stop, a year of 1990 or earlier
        // fails the first check and stops, so the future-date check never runs. For example, a
        // year of 1990 gives one message, not two. DateTime.Now is read on each validation, so the
        // upper bound moves with the clock.
        When(p => p.DateAwarded != null, () =>
        {
            RuleFor(p => p.DateAwarded)
                .Cascade(CascadeMode.Stop)
                .Must(p => Convert.ToDateTime(p).Year > 1990)
                .WithMessage("La fecha ganado no es válida")
                .LessThanOrEqualTo(DateTime.Now)
                .WithMessage("La fecha ganado no es válida");
        });
        
        // NameWd has no NotEmpty, and MaximumLength passes null, so this field is optional.
        RuleFor(p => p.NameWd)
            .MaximumLength(150).WithMessage("El NombreWD no puede exceder de 150 caracteres");
        
        // NotNull reports a missing Location. The child AddressValidator is run only on a non-null
        // address, so a null Location yields just the one message.
        RuleFor(p => p.Location) 
            .NotNull().WithMessage("Debe especificar la dirección de la ubicación del proyecto")
            .SetValidator(new AddressValidator());
        
        // CascadeMode.Stop means a null ClientContact reports one message and the child rules
        // below are never run.
        RuleFor(p => p.ClientContact)
            .Cascade(CascadeMode.Stop)
            .NotNull().WithMessage("Debe especificar el contacto del cliente")
            .ChildRules(contact =>
            {
                contact.RuleFor(c => c.Name)
                    .NotEmpty().WithMessage("Debe especificar el nombre del contacto del cliente")
                    .MaximumLength(150)
                    .WithMessage("El nombre del contacto del cliente no puede exceder de 150 caracteres");
                
                // An email must be present, at most 50 characters, and pass the ASP.NET
                // Core-compatible format mode rather than the regex mode.
                contact.RuleFor(c => c.Email)
                    .NotEmpty().WithMessage("Debe especificar el correo del contacto del cliente")
                    .MaximumLength(50)
                    .WithMessage("El correo del contacto del cliente no puede exceder de 50 caracteres")
                    .EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible)
                    .WithMessage("El correo del contacto del cliente es inválido"); 
                
                // CellPhone is optional; only its length is limited.
                contact.RuleFor(c => c.CellPhone)
                    .MaximumLength(50)
                    .WithMessage("El celular del contacto del cliente no puede exceder de 50 caracteres");
            });
     
        // ConfidentialContact may be omitted. When it is present, none of its fields are required,
        // and the null-forgiving operator rests on this When guard.
        When(p => p.ConfidentialContact is { }, () =>
        {
            RuleFor(p => p.ConfidentialContact!).ChildRules(contact =>
            {
                contact.RuleFor(c => c.Name)
                    .MaximumLength(150)
                    .WithMessage("El nombre del contacto de confidencialidad no puede exceder de 150 caracteres");
                
                // By default a When placed after several validators covers all of them. So a null,
                // empty or whitespace email skips both the length check and the format check, and
                // the final WithMessage applies to the format check only.
                contact.RuleFor(c => c.Email)
                    .MaximumLength(50)
                    .WithMessage("El correo del contacto de confidencialidad no puede exceder de 50 caracteres")
                    .EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible)
                    .When(c => !string.IsNullOrWhiteSpace(c.Email))
                    .WithMessage("El correo del contacto de confidencialidad es inválido");
                
                contact.RuleFor(c => c.CellPhone)
                    .MaximumLength(50)
                    .WithMessage("El celular del contacto de confidencialidad no puede exceder de 50 caracteres");
            });
        });
        
        // The invoice delivery contact follows the same rules as the client contact: it is
        // required, and its name and email must be present.
        RuleFor(p => p.InvoiceDeliveryContact)
            .Cascade(CascadeMode.Stop)
            .NotNull().WithMessage("Debe especificar el contacto de entrega de facturas")
            .ChildRules(contact =>
            {
                contact.RuleFor(c => c.Name)
                    .NotEmpty().WithMessage("Debe especificar el nombre del contacto de entrega de facturas")
                    .MaximumLength(150)
                    .WithMessage("El nombre del contacto de entrega de facturas no puede exceder de 150 caracteres");
                
                contact.RuleFor(c => c.Email)
                    .NotEmpty().WithMessage("Debe especificar el correo del contacto de entrega de facturas")
                    .MaximumLength(50)
                    .WithMessage("El correo del contacto de entrega de facturas no puede exceder de 50 caracteres")
                    .EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible)
                    .WithMessage("El correo del contacto de entrega de facturas es inválido");
                
                contact.RuleFor(c => c.CellPhone)
                    .MaximumLength(50)
                    .WithMessage("El celular del contacto de entrega de facturas no puede exceder de 50 caracteres");
            });
        
        // The payment contact is optional and follows the same pattern as the confidential
        // contact: only lengths are checked, plus the email format when an email is given.
        When(p => p.PaymentContact is { }, () =>
        {
            RuleFor(p => p.PaymentContact!)
                .Cascade(CascadeMode.Stop)
                .ChildRules(contact =>
                {
                    contact.RuleFor(c => c.Name)
                        .MaximumLength(150)
                        .WithMessage("El nombre del contacto de pagos no puede exceder de 150 caracteres");
                    
                    contact.RuleFor(c => c.Email)
                        .MaximumLength(50)
                        .WithMessage("El correo del contacto de pagos no puede exceder de 50 caracteres")
                        .EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible)
                        .When(c => !string.IsNullOrWhiteSpace(c.Email))
                        .WithMessage("El correo del contacto de pagos es inválido");
                    
                    contact.RuleFor(c => c.CellPhone)
                        .MaximumLength(50)
                        .WithMessage("El celular del contacto de pagos no puede exceder de 50 caracteres");
                });
        });
        
        // The legal contact is also optional and uses the same checks, so a blank email passes
        // here as well.
        When(p => p.LegalContact is { }, () =>
        {
            RuleFor(p => p.LegalContact!).ChildRules(contact =>
            {
                contact.RuleFor(c => c.Name)
                    .MaximumLength(150)
                    .WithMessage("El nombre del contacto legal no puede exceder de 150 caracteres");
                
                contact.RuleFor(c => c.Email)
                    .MaximumLength(50)
                    .WithMessage("El correo del contacto legal no puede exceder de 50 caracteres")
                    .EmailAddress(FluentValidation.Validators.EmailValidationMode.AspNetCoreCompatible)
                    .When(c => !string.IsNullOrWhiteSpace(c.Email))
                    .WithMessage("El correo del contacto legal es inválido");
                
                contact.RuleFor(c => c.CellPhone)
                    .MaximumLength(50)
                    .WithMessage("El celular del contacto legal no puede exceder de 50 caracteres");
            });
        });
    }
}
