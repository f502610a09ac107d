/*
 * Payment list row with date, the paid currency as text, both amounts and the IsPayed flag;
 * CurrencyPayed starts as null!.
 */
using System;

namespace UseCasesDTOs.ClientInvoicePaymentDtos
{
    public class ClientInvoicePaymentListItem
    {
        public int Id { get; set; }
        public DateTime PaymentDate { get; set; }
        public string CurrencyPayed { get; set; } = null!;
        public decimal AmountPayed { get; set; }
        public decimal InvoicePayed { get; set; }
        public bool IsPayed { get; set; }
    }
}
