/*
 * Assembles the full detail of one recognizance: its header fields, each cancellation applied
 * against it as list rows, and its logged issues, all read through navigation properties that must
 * be non-null.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System.Globalization;
using UseCases._Common.Ports;
using UseCasesDTOs.Recognizance;
using UseCasesDTOs.Issue;

namespace Presenters.RecognizancePresenters;

public class RecognizanceSelectedPresenter : IPresenter<Recognizance, RecognizanceSelectData>
{
    public RecognizanceSelectData Content { get; private set; }

    /// <summary>
    /// Dates print as day, abbreviated month and year in es-US, upper-cased; a null ApprovedDate
    /// shows a dash, and Period is copied as the raw year-month string.
    /// </summary>
    public void Handle(Recognizance response)
    {
        // Cancellation rows take currency, original amount, period and project from the parent
        // recognizance rather than each cancellation's own Recognizance, so those columns repeat
        // the parent's values and OriginalAmount is the full, unreduced amount. A null invoice
        // number stays null here, unlike the dash in the cancellation list. Issue descriptions
        // keep their casing while RegisteredBy is upper-cased.
        Content = new RecognizanceSelectData()
        {
            Id = response.Id,
            ClientBusiness = response.ClientBusiness.CommercialName.ToUpper(),
            ClientBusinessId = response.ClientBusinessId,
            BusinessUnitId = response.BusinessUnitId,
            BusinessUnitName = response.BusinessUnitName.ToUpper(),
            ProjectId = response.ProjectId,
            ProjectName = response.Project.ProjectName.ToUpper(),
            CurrencyTypeId = response.CurrencyTypeId,
            CurrencyType = response.CurrencyType.ShortDescription.ToUpper(),
            Period = response.Period,
            Amount = response.Amount,
            RequestedDate = response.RequestedDate.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper(),
            Comments = response.Comments?.ToUpper(),
            StatusId = (byte)response.Status,
            Status = response.Status.GetDescription(),
            ApprovedDate = response.ApprovedDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper() ?? "-",

            Cancellations = response.Cancellations.Select(c => new RecognizanceCancellationAdvancedListItem()
            {
                InvoiceId = c.ClientInvoiceId,
                InvoiceNumber = c.ClientInvoice.InvoiceNumber?.ToUpper(),
                RecognizanceId = c.RecognizanceId,
                RecognizanceClientBusiness = c.Recognizance.ClientBusiness.CommercialName.ToUpper(),
                CurrencyType = response.CurrencyType.ShortDescription.ToUpper(),
                Amount = c.Amount,
                OriginalAmount = response.Amount,
                RecognizancePeriod = new DateTime(Convert.ToInt32(response.Period[..4]), Convert.ToInt32(response.Period[4..]), 1).ToString("MMM yyyy", new CultureInfo("es-US")).ToUpper(),
                InvoicePeriod = new DateTime(Convert.ToInt32(c.ClientInvoice.Period[..4]), Convert.ToInt32(c.ClientInvoice.Period[4..]), 1).ToString("MMM yyyy", new CultureInfo("es-US")).ToUpper(),
                ProjectName = response.Project.ProjectName.ToUpper(),
                Status = c.Status.GetDescription(),
                StatusId = (byte)c.Status,
                Comments = c.Comments?.ToUpper()
            }).ToList(),

            Issues = response.Issues.Select(pi => new IssueAdvancedListItem()
            {
                Id = pi.Id,
                Description = pi.Description,
                DateTime = pi.DateTime.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper(),
                Solved = pi.Solved,
                RegisteredBy = pi.RegisteredBy.ToUpper()
            }).ToList()

        };
    }
}
