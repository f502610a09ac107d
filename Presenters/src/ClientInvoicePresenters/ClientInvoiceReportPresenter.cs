/*
 * Builds a printable ClientInvoiceReport from a ClientInvoiceMaster. Client and catalog text is
 * upper-cased, with SAT entries joined as "KEY - DESCRIPTION". Each detail line is copied into a
 * ClientInvoiceDetailListItem, and the totals are taken from detail Subtotal, Iva, OtherTaxes and
 * Total, not from invoice sections. The Period string is read as year and month and rendered as a
 * Spanish month name.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System;
using System.Globalization;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceDetail;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Presenters.ClientInvoicePresenters
{
    public class ClientInvoiceReportPresenter : IPresenter<ClientInvoiceMaster, ClientInvoiceReport>
    {
        /// <summary>
        /// Period is split by position: the first four characters are the year and the rest is the
        /// month. So "202403" becomes 1 March 2024 and is written as "MMMM / yyyy" in es-US,
        /// upper-cased. A Period shorter than five characters or a month outside 1 to 12 throws.
        /// Unlike the other text fields, Comments is passed through without upper-casing.
        /// </summary>
        public void Handle(ClientInvoiceMaster response)
        {
            Content = new ClientInvoiceReport()
            {
                Id = response.Id,
                ClientName = response.ClientName.ToUpper(),
                PreviouslyWithCW = response.ClientBusiness?.Client?.PreviouslyWithCW,
                ClientRfc = response.ClientRfc.ToUpper(),
                ClientLegalAddress = response.ClientLegalAddress.GetString().ToUpper(),
                CurrencyType = response.CurrencyType.ShortDescription.ToUpper(),
                TotalAmount = response.Details.Sum(p => p.Subtotal),
                RequestDate = response.RequestedDate,
                SatPaymentType = response.SatPaymentType.Key.ToUpper() + " - " + response.SatPaymentType.Description.ToUpper(),
                SatPaymentMethod = response.SatPaymentMethod.Key.ToUpper() + " - " + response.SatPaymentMethod.Description.ToUpper(),
                SatCfdiUsage = response.SatCfdiUsage.Key.ToUpper() + " - " + response.SatCfdiUsage.Description.ToUpper(),
                TotalIva = response.Details.Sum(p => p.Iva),
                TotalOtherTaxes = response.Details.Sum(p => p.OtherTaxes),
                GrandTotal = response.Details.Sum(p => p.Total),
                Details = response.Details.Select(p => new ClientInvoiceDetailListItem()
                {
                    Id = p.Id,
                    Description = p.Description,
                    Quantity = p.Quantity,
                    Amount = p.Amount,
                    Subtotal = p.Subtotal,
                    Iva = p.Iva,
                    OtherTaxes = p.OtherTaxes,
                    Total = p.Total
                }).ToList(),
                Period = new DateTime(Convert.ToInt32(response.Period.Substring(0, 4)),
                                      Convert.ToInt32(response.Period[4..response.Period.Length]), 1)
                                      .ToString("MMMM / yyyy", new CultureInfo("es-US")).ToUpper(),
                TelnelorIssuer = response.TelnelorIssuer?.Description.ToUpper(),
                Comments = response.Comments
            };
        }
        /// <summary>
        /// Null before the first Handle call and replaced on each call.
        /// </summary>
        public ClientInvoiceReport Content { get; private set; }
    }
}
