/*
 * Holds the field rules that the create and update validators attach to their nested invoice data.
 * Each catalog reference must be a positive id, and the period must be present.
 */
using FluentValidation;
using UseCasesDTOs.ClientInvoiceMaster;

namespace UseCases.ClientInvoiceUseCases.Validators;

public class ClientInvoiceMasterValidator : AbstractValidator<ClientInvoiceMasterCommonEditableData>
{
    public ClientInvoiceMasterValidator()
    {
        RuleFor(p => p.ClientBusinessId).GreaterThan(0).WithMessage("Debe especificar el cliente");
        RuleFor(p => p.SatPaymentMethodId).GreaterThan(0).WithMessage("Debe especificar el método de pago");
        RuleFor(p => p.SatPaymentTypeId).GreaterThan(0).WithMessage("Debe especificar el tipo de pago");
        RuleFor(p => p.SatCfdiUsageId).GreaterThan(0).WithMessage("Debe especificar el uso de CFDi");
        RuleFor(p => p.CurrencyTypeId).GreaterThan(0).WithMessage("Debe especificar el tipo de moneda");
        // NotEmpty rejects null and the default value, and for a string it also rejects empty or
        // whitespace-only text.
        RuleFor(p => p.Period).NotEmpty().WithMessage("Debe especificar el periodo de la factura");
        RuleFor(p => p.TelnelorIssuerId).GreaterThan(0).WithMessage("Debe especificar el emisor");
    }
}
