/*
 * Builds the detail view of one recognizance cancellation, combining its own amount, comments and
 * status with data from the linked recognizance: business unit, client, project, period, currency
 * and original amount.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System.Globalization;
using UseCases._Common.Ports;
using UseCasesDTOs.Recognizance;

namespace Presenters.RecognizanceCancellationPresenters;

public class RecognizanceCancellationSelectPresenter : IPresenter<RecognizanceCancellation, RecognizanceCancellationSelectData>
{
    public RecognizanceCancellationSelectData Content { get; private set; }
    public void Handle(RecognizanceCancellation response)
    {
        // The period is split as in the list rows, so a period under four characters or with
        // non-numeric parts throws. StatusId carries the raw enum value as a byte beside its
        // description text.
        Content = new RecognizanceCancellationSelectData()
        {
            InvoiceId = response.ClientInvoiceId,
            RecognizanceId = response.RecognizanceId,
            BusinessUnitName = response.Recognizance.BusinessUnitName.ToUpper(),
            ClientBusiness = response.Recognizance.ClientBusiness.CommercialName.ToUpper(),
            ProjectName = response.Recognizance.Project.ProjectName.ToUpper(),
            ProjectId = response.Recognizance.ProjectId,
            Period = new DateTime(Convert.ToInt32(response.Recognizance.Period[..4]), Convert.ToInt32(response.Recognizance.Period[4..]), 1).ToString("MMM yyyy", new CultureInfo("es-US")).ToUpper(),
            Amount = response.Amount,
            OriginalAmount = response.Recognizance.Amount,
            CurrencyType = response.Recognizance.CurrencyType.ShortDescription.ToUpper(),
            Comments = response.Comments?.ToUpper(),
            Status = response.Status.GetDescription(),
            StatusId = (byte)response.Status
        };
    }
}
