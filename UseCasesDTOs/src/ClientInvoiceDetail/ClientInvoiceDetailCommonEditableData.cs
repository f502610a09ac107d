/*
 * Editable invoice line fields, a description with decimal Amount and Quantity, shared by the
 * create, update, select and list types.
 */
using System.ComponentModel.DataAnnotations;

namespace UseCasesDTOs.ClientInvoiceDetail
{
    public class ClientInvoiceDetailCommonEditableData
    {
        public string? Description { get; set; }
        public decimal Amount { get; set; }
        public decimal Quantity { get; set; }
    }
}
