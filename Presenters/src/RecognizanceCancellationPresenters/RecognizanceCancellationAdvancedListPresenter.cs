/*
 * Flattens recognizance cancellations into list rows, reading invoice, recognizance, project and
 * currency details through each cancellation's navigation properties, which must be non-null.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System.Globalization;
using UseCases._Common.Ports;
using UseCasesDTOs.Recognizance;

namespace Presenters.RecognizanceCancellationPresenters;

public class RecognizanceCancellationAdvancedListPresenter : IPresenter<IEnumerable<RecognizanceCancellation>,List<RecognizanceCancellationAdvancedListItem>>
{
    public List<RecognizanceCancellationAdvancedListItem> Content { get; private set; }
    public void Handle(IEnumerable<RecognizanceCancellation> response)
    {
        // Period is a year-month string: the first four characters are the year and the rest the
        // month, so "202403" becomes 1 March 2024, printed as abbreviated month and year in es-US
        // and upper-cased. A missing invoice number shows as a dash.
        Content = response
            .Select(p => new RecognizanceCancellationAdvancedListItem()
            {
                InvoiceId = p.ClientInvoiceId,
                InvoiceNumber = p.ClientInvoice.InvoiceNumber?.ToUpper() ?? "-",
                RecognizanceId = p.RecognizanceId,
                RecognizancePeriod = new DateTime(Convert.ToInt32(p.Recognizance.Period[..4]), Convert.ToInt32(p.Recognizance.Period[4..]), 1).ToString("MMM yyyy", new CultureInfo("es-US")).ToUpper(),
                InvoicePeriod = new DateTime(Convert.ToInt32(p.ClientInvoice.Period[..4]), Convert.ToInt32(p.ClientInvoice.Period[4..]), 1).ToString("MMM yyyy", new CultureInfo("es-US")).ToUpper(),
                ProjectName = p.Recognizance.Project.ProjectName.ToUpper(),
                CurrencyType = p.Recognizance.CurrencyType.ShortDescription.ToUpper(),
                Amount = p.Amount,
                OriginalAmount = p.Recognizance.Amount,
                Status = p.Status.GetDescription(),
                StatusId = (byte)p.Status,
                Comments = p.Comments?.ToUpper()
            }).ToList();
    }
}
