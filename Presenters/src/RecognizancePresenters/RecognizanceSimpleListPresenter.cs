/*
 * Lists recognizances as catalog entries labelled with their period and remaining available
 * amount; the two constructor ids decide which existing cancellations are left out of that amount.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System.Globalization;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.RecognizancePresenters;

public class RecognizanceSimpleListPresenter : IPresenter<IEnumerable<Recognizance>, List<GenericCatalog>>
{
    private readonly int _recognizanceId;
    private readonly int _invoiceId;
    public RecognizanceSimpleListPresenter(int recognizanceId, int invoiceId)
    {
        _recognizanceId = recognizanceId;
        _invoiceId = invoiceId;
    }

    public List<GenericCatalog> Content { get; private set; }

    public void Handle(IEnumerable<Recognizance> response)
    {
        var list = new List<GenericCatalog>();
        foreach (var d in response)
        {
            var simple = new GenericCatalog { Id = d.Id };
            var period = new DateTime(Convert.ToInt32(d.Period[..4]), Convert.ToInt32(d.Period[4..]), 1).ToString("MMM yyyy", new CultureInfo("es-US")).ToUpper();
            var available = d.Amount;
            // For the recognizance matching _recognizanceId, cancellations for _invoiceId are not
            // subtracted: amount 1000 with 300 (invoice 5) and 200 (invoice 7) gives 800 when
            // invoiceId is 5, otherwise 500.
            if (_recognizanceId != d.Id)
                available -= d.Cancellations.Sum(p => p.Amount);
            else
                available -= d.Cancellations.Where(p => p.ClientInvoiceId != _invoiceId).Sum(p => p.Amount);
            simple.Description = $"{period} - {available:C} {d.CurrencyType.ShortDescription.ToUpper()}";
            list.Add(simple);
        }

        // Sorting is on the label text, so month-name spelling, not date, sets the order.
        Content = list.OrderBy(p => p.Description).ToList();
    }
}
