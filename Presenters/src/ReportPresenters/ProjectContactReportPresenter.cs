/*
 * Turns a sequence of projects into a flat contact report with five rows per project, one for each
 * contact role: client, payments, legal, confidential information and invoice delivery. Every row
 * repeats the project's own columns, so a consumer can filter or group by contact type without
 * joining back to the project. Handle builds a fresh list and assigns it to Content, so Content
 * reflects only the last call and is null until Handle has run. Rows keep the input order of
 * projects, and within a project the five roles always appear in the same order.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;

namespace Presenters.ReportPresenters;

/// <summary>
/// Implements the presenter port by exposing its result through Content rather than returning it
/// from Handle.
/// </summary>
public class ProjectContactReportPresenter : IPresenter<IEnumerable<Project>, List<ProjectContactReportDto>>
{
    /// <summary>
    /// Reads each project once and never skips a missing contact, so a project without a legal
    /// contact still yields a LEGAL row whose contact fields are null.
    /// </summary>
    public void Handle(IEnumerable<Project> response)
    {
        // Starts a new list on each call, so rows from an earlier call are discarded rather than
        // appended to.
        Content = [];

        // ProjectName must not be null here, since it is uppercased without a null check, while
        // region, business unit and client may be absent and then give null columns; two input
        // projects give ten rows.
        foreach (var p in response)
        {
            // Client contact row; emails are lowercased while names and phones are uppercased, the
            // date columns keep the raw value next to a yyyy-MM-dd text, and a missing award date
            // gives a null text.
            Content.Add(new ProjectContactReportDto
            {
                ProjectName = p.ProjectName.ToUpper(),
                Status = p.EntityStatus.GetDescription(),
                StartDate = p.StartDate,
                StartDateFormatted = p.StartDate.ToString("yyyy-MM-dd"),
                EndDate = p.EstimatedEndDate,
                EndDateFormatted = p.EstimatedEndDate.ToString("yyyy-MM-dd"),
                DateAwarded = p.DateAwarded,
                DateAwardedFormatted = p.DateAwarded?.ToString("yyyy-MM-dd"),
                ProjectRegion = p.Region?.Description.ToUpper(),
                ProjectBusinessUnit = p.TelnelorBusinessUnit?.Description.ToUpper(),
                ClientName = p.Client?.Name.ToUpper(),

                ContactName = p.ClientContact?.Name?.ToUpper(),
                ContactEmail = p.ClientContact?.Email?.ToLower(),
                ContactPhone = p.ClientContact?.CellPhone?.ToUpper(),
                ContactNotes = p.ClientContact?.CellPhone?.ToUpper(),
                ContactType = "CONTACTO DEL CLIENTE"
            });
            
            // Payments contact row, with the same project columns as the row above.
            Content.Add(new ProjectContactReportDto
            {
                ProjectName = p.ProjectName.ToUpper(),
                Status = p.EntityStatus.GetDescription(),
                StartDate = p.StartDate,
                StartDateFormatted = p.StartDate.ToString("yyyy-MM-dd"),
                EndDate = p.EstimatedEndDate,
                EndDateFormatted = p.EstimatedEndDate.ToString("yyyy-MM-dd"),
                DateAwarded = p.DateAwarded,
                DateAwardedFormatted = p.DateAwarded?.ToString("yyyy-MM-dd"),
                ProjectRegion = p.Region?.Description.ToUpper(),
                ProjectBusinessUnit = p.TelnelorBusinessUnit?.Description.ToUpper(),
                ClientName = p.Client?.Name.ToUpper(),

                ContactName = p.PaymentsContact?.Name?.ToUpper(),
                ContactEmail = p.PaymentsContact?.Email?.ToLower(),
                ContactPhone = p.PaymentsContact?.CellPhone?.ToUpper(),
                ContactNotes = p.PaymentsContact?.CellPhone?.ToUpper(),
                ContactType = "PAGOS"
            });
            
            // Legal contact row; when the contact is missing, the ContactType text is the only
            // value that tells these rows apart.
            Content.Add(new ProjectContactReportDto
            {
                ProjectName = p.ProjectName.ToUpper(),
                Status = p.EntityStatus.GetDescription(),
                StartDate = p.StartDate,
                StartDateFormatted = p.StartDate.ToString("yyyy-MM-dd"),
                EndDate = p.EstimatedEndDate,
                EndDateFormatted = p.EstimatedEndDate.ToString("yyyy-MM-dd"),
                DateAwarded = p.DateAwarded,
                DateAwardedFormatted = p.DateAwarded?.ToString("yyyy-MM-dd"),
                ProjectRegion = p.Region?.Description.ToUpper(),
                ProjectBusinessUnit = p.TelnelorBusinessUnit?.Description.ToUpper(),
                ClientName = p.Client?.Name.ToUpper(),

                ContactName = p.LegalContact?.Name?.ToUpper(),
                ContactEmail = p.LegalContact?.Email?.ToLower(),
                ContactPhone = p.LegalContact?.CellPhone?.ToUpper(),
                ContactNotes = p.LegalContact?.CellPhone?.ToUpper(),
                ContactType = "LEGAL"
            });
            
            // Confidential-information contact row, built from ConfidentialInfoContact.
            Content.Add(new ProjectContactReportDto
            {
                ProjectName = p.ProjectName.ToUpper(),
                Status = p.EntityStatus.GetDescription(),
                StartDate = p.StartDate,
                StartDateFormatted = p.StartDate.ToString("yyyy-MM-dd"),
                EndDate = p.EstimatedEndDate,
                EndDateFormatted = p.EstimatedEndDate.ToString("yyyy-MM-dd"),
                DateAwarded = p.DateAwarded,
                DateAwardedFormatted = p.DateAwarded?.ToString("yyyy-MM-dd"),
                ProjectRegion = p.Region?.Description.ToUpper(),
                ProjectBusinessUnit = p.TelnelorBusinessUnit?.Description.ToUpper(),
                ClientName = p.Client?.Name.ToUpper(),

                ContactName = p.ConfidentialInfoContact?.Name?.ToUpper(),
                ContactEmail = p.ConfidentialInfoContact?.Email?.ToLower(),
                ContactPhone = p.ConfidentialInfoContact?.CellPhone?.ToUpper(),
                ContactNotes = p.ConfidentialInfoContact?.CellPhone?.ToUpper(),
                ContactType = "INFORMACIÓN CONFIDENCIAL"
            });
            
            // Invoice-delivery contact row, the last of the five added for each project.
            Content.Add(new ProjectContactReportDto
            {
                ProjectName = p.ProjectName.ToUpper(),
                Status = p.EntityStatus.GetDescription(),
                StartDate = p.StartDate,
                StartDateFormatted = p.StartDate.ToString("yyyy-MM-dd"),
                EndDate = p.EstimatedEndDate,
                EndDateFormatted = p.EstimatedEndDate.ToString("yyyy-MM-dd"),
                DateAwarded = p.DateAwarded,
                DateAwardedFormatted = p.DateAwarded?.ToString("yyyy-MM-dd"),
                ProjectRegion = p.Region?.Description.ToUpper(),
                ProjectBusinessUnit = p.TelnelorBusinessUnit?.Description.ToUpper(),
                ClientName = p.Client?.Name.ToUpper(),

                ContactName = p.InvoiceDeliveryContact?.Name?.ToUpper(),
                ContactEmail = p.InvoiceDeliveryContact?.Email?.ToLower(),
                ContactPhone = p.InvoiceDeliveryContact?.CellPhone?.ToUpper(),
                ContactNotes = p.InvoiceDeliveryContact?.CellPhone?.ToUpper(),
                ContactType = "ENTREGA DE FACTURAS"
            });
        }
    }
    
    /// <summary>
    /// Result of the most recent Handle call; only Handle sets it.
    /// </summary>
    public List<ProjectContactReportDto> Content { get; private set; }
}
