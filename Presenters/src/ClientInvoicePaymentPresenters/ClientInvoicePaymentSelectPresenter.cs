/*
 * Copies one client invoice payment into the detail data used to view or edit it. This includes
 * the PDF and XML payment complement names and file paths, the exchange rate, who registered it
 * and the paid flag.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoicePaymentDtos;

namespace Presenters.ClientInvoicePaymentPresenters;

public class ClientInvoicePaymentSelectPresenter : IPresenter<ClientInvoicePayment, ClientInvoicePaymentSelectData>
{
    public ClientInvoicePaymentSelectData Content { get; private set; }
    
    public void Handle(ClientInvoicePayment response)
    {
        // CurrencyPayedId is exposed as CurrencyTypeId. The null-conditional on CurrencyPayed
        // leaves CurrencyType null when the currency navigation is not loaded, instead of failing
        // as the list presenter would. All other values pass through without formatting.
        Content = new ClientInvoicePaymentSelectData
        {
            Id = response.Id,
            PaymentDate = response.PaymentDate,
            PaymentComplementPdf = response.PaymentComplementPdf,
            PaymentComplementPdfFilePath = response.PaymentComplementPdfFilePath,
            PaymentComplementXml = response.PaymentComplementXml,
            PaymentComplementXmlFilePath = response.PaymentComplementXmlFilePath,
            CurrencyTypeId = response.CurrencyPayedId,
            CurrencyType = response.CurrencyPayed?.ShortDescription,
            AmountPayed = response.AmountPayed,
            InvoicePayed = response.InvoicePayed,
            ExchangeRate = response.ExchangeRate,
            RegisteredBy = response.RegisteredBy,
            Comments = response.Comments,
            IsPayed = response.IsPayed
        };
    }
}
