/*
 * Validates the four section-2 financial report requests: create, update, list and delete. Create
 * and update hand the Section2 payload's own field rules to FinancialReportSection2Validator, then
 * add one id check each. Create checks the parent invoice id and update checks the record id.
 * Every request except list must also carry a positive LoggedUserId.
 */
using FluentValidation;
using UseCases.ClientInvoiceFinancialReportUseCases.Requests;

namespace UseCases.ClientInvoiceFinancialReportUseCases.Validators
{
    public class FinancialReportSection2CreateValidator : AbstractValidator<FinancialReportSection2CreateInputPort>
    {
        public FinancialReportSection2CreateValidator()
        {
            RuleFor(p => p.Section2).SetValidator(new FinancialReportSection2Validator());
            // The parent invoice id is checked here rather than Section2.Id. A value of 0 or any
            // negative value fails.
            RuleFor(p => p.Section2.InvoiceMasterId).GreaterThan(0).WithMessage("Debe especificar el identificador de la solicitud de factura");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
    
    public class FinancialReportSection2UpdateValidator : AbstractValidator<FinancialReportSection2UpdateInputPort>
    {
        public FinancialReportSection2UpdateValidator()
        {
            RuleFor(p => p.Section2).SetValidator(new FinancialReportSection2Validator());
            // Update names an existing record by Section2.Id, so a value of 0 or below fails.
            RuleFor(p => p.Section2.Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }

    public class FinancialReportSection2ListValidator : AbstractValidator<FinancialReportSection2ListInputPort>
    {
        public FinancialReportSection2ListValidator()
        {
            // Listing checks only the invoice id and never checks a user id.
            RuleFor(p => p.InvoiceId).GreaterThan(0).WithMessage("Debe especificar el identificado de la solicitud de factura");
        }
    }
    
    public class FinancialReportSection2DeleteValidator : AbstractValidator<FinancialReportSection2DeleteInputPort>
    {
        public FinancialReportSection2DeleteValidator()
        {
            // Delete reads the record id from Section2Id on the request itself, not from a nested
            // payload.
            RuleFor(p => p.Section2Id).GreaterThan(0).WithMessage("Debe especificar el identificador del registro");
            RuleFor(p => p.LoggedUserId).GreaterThan(0).WithMessage("Debe especificar el identificador del usuario autenticado");
        }
    }
    
}
