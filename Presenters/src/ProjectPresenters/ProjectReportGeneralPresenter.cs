/*
 * Turns a loaded Project into a flat general-report object and then adds a per-year table of
 * unpaid client payment totals. Handle builds the report in two steps: scalar fields first, then
 * the monthly table, which is attached to the object already stored in Content. Client business,
 * client type, industry and legal-document fields come only from the first client legal document,
 * while TotalUsd and the payment table draw on all of them. Content stays null until Handle has
 * run.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;

namespace Presenters.ProjectPresenters;

public class ProjectReportGeneralPresenter
    : IPresenter<Project, ReportProjectGeneral>, IOutputPort<Project>
{
    /// <summary>
    /// Holds the report built by the latest Handle call; each call replaces it.
    /// </summary>
    public ReportProjectGeneral Content { get; private set; } = null!;

    public void Handle(Project response)
    {      
        // Most text fields are upper-cased and fall back to "-" when any link in their chain is
        // null. Project address Ext/Int is the exception: with no Location it becomes a single
        // space. SquareFeet multiplies square meters by the m²-to-ft² factor and formats to two
        // decimals, so 100 m² gives "1,076.39" under a culture that uses comma grouping. HardCost
        // and SoftCost are multiplied by UsdExchange. Dates use the current culture's abbreviated
        // month names.
        ReportProjectGeneral r = new ReportProjectGeneral()
        {
            ClientBusinessName = response.ClientLegalDocuments.FirstOrDefault()?.ClientBusiness?.CommercialName.ToUpper()
            ?? "-",
            ClientAddressLine1 = response.ClientLegalDocuments.FirstOrDefault()
            ?.ClientBusiness?.Address.GetLine1String().ToUpper() ?? "-",
            ClientAddressLine2 = response.ClientLegalDocuments.FirstOrDefault()
            ?.ClientBusiness?.Address.GetLine2String().ToUpper() ?? "-",
            ContactClientPhone 
            = response.ClientContact?.CellPhone?.ToUpper() ?? "-",
            ContactClientInvoicePhone 
            = response.InvoiceDeliveryContact?.CellPhone?.ToUpper() ?? "-",
            ClientType = response.ClientLegalDocuments.FirstOrDefault()
            ?.ClientBusiness?.ClientType?.Description.ToUpper() ?? "-",
            ContactClientName 
            = response.ClientContact?.Name.ToUpper() ?? "-",
            ContactClientEmail 
            = response.ClientContact?.Email?.ToUpper() ?? "-",
            ContactClientInvoiceName 
            = response.InvoiceDeliveryContact?.Name.ToUpper() ?? "-",
            ContactClientInvoiceEmail 
            = response.InvoiceDeliveryContact?.Email?.ToUpper() ?? "-",
            ContactClientLegalName 
            = response.LegalContact?.Name.ToUpper() ?? "-",
            ContactClientLegalEmail 
            = response.LegalContact?.Email?.ToUpper() ?? "-",
            Assignment 
            = response.Assignment?.Description.ToUpper() ?? "-",
            ProjectName 
            = response.ProjectName?.ToUpper() ?? "-", 
            ProjectAddressStreet 
            = response.Location?.Street?.ToUpper() ?? "-", 
            ProjectAddressExtInt 
            = $"{response.Location?.Ext} {response.Location?.Int}",
            ProjectAddressCity 
            = response.Location?.City?.ToUpper() ?? "-", 
            ProjectAddressState 
            = response.Location?.State?.ToUpper() ?? "-",
            SquareFeet = $"{(decimal)response.SquareMeters * 10.76391041671m:N2}",
            ClientIndustry 
            = response.ClientLegalDocuments.FirstOrDefault()
            ?.ClientBusiness?.ClientIndustry?.Description.ToUpper() ?? "-", 
            ProjectDelivery 
            = response.ProjectDelivery?.Description.ToUpper() ?? "-", 
            RealStateType 
            = response.RealEstateType?.Description.ToUpper() ?? "-",
            Region 
            = response.Region?.Description?.ToUpper() ?? "-",
            LegalDocumentStatus = response.ClientLegalDocuments.FirstOrDefault()
            ?.DocumentLegalStatus?.ReportDescription?.ToUpper() ?? "-",
            AwardedDate = response.DateAwarded?.ToString("MMM dd, yyyy") ?? "-",
            LegalDocumentType = response.ClientLegalDocuments.FirstOrDefault()
            ?.LegalDocumentType?.Description.ToUpper() ?? "-",
            PrincipalAdvisoryAgency 
            = response.PrincipalOrAdvisoryAgency?.Description.ToUpper() ?? "-", 
            StartDate = response.StartDate.ToString("MMM dd, yyyy"), 
            EndDate = response.EstimatedEndDate.ToString("MMM dd, yyyy"),
            HardCost = response.HardCosts * response.UsdExchange,
            SoftCost = response.SoftCosts * response.UsdExchange, 
            SubDirectorName 
            = response.SubDirector?.Employee?.FullName?.ToUpper() ?? "-",
            HasBroker = response.Referral, 
            BrokerName = response.Broker?.ToUpper() ?? "-",
            BrokerPercentage = response.BrokerPercentage,
            TotalExpensesUsd = response.Expenses.Sum(x =>  x.EstimatedSupplierPaymentUsd),
            TotalUsd = response.ClientLegalDocuments.Sum(d => d.SubTotalUsd)
        };

        // Content must be assigned here because the monthly table below is written onto Content
        // rather than onto r.
        Content = r;
        
        var list = new List<ProjectClientPayment>();

        // Gathers payments from every legal document, not just the first one used above.
        foreach (var item in response.ClientLegalDocuments)
        {
            // Keeps any payment whose status is not Paid, so pending and every other non-Paid
            // status all count.
            list.AddRange(item.ClientPayments.Where(p => p.Status != PaymentStatusEnum.Paid));
        }

        // Each year gets one row, and each month column sums SubTotalUsd for payments whose Month
        // equals that exact upper-case Spanish month name. A Month value spelled any other way
        // lands in no column. Two unpaid payments in the same year, "MARZO" 100 and "MARZO" 50,
        // give MarAmount 150 and 0 for the other months. With no unpaid payments the list is
        // empty.
        Content.MonthlyPaymentList = list.GroupBy(p => p.Year).Select(g => new ProjectClientTotalPaymentMonthly()
        {
            Year = g.Key,
            JanAmount = g.Where(p => p.Month == "ENERO").Sum(p => p.SubTotalUsd),
            FebAmount = g.Where(p => p.Month == "FEBRERO").Sum(p => p.SubTotalUsd),
            MarAmount = g.Where(p => p.Month == "MARZO").Sum(p => p.SubTotalUsd),
            AprAmount = g.Where(p => p.Month == "ABRIL").Sum(p => p.SubTotalUsd),
            MayAmount = g.Where(p => p.Month == "MAYO").Sum(p => p.SubTotalUsd),
            JunAmount = g.Where(p => p.Month == "JUNIO").Sum(p => p.SubTotalUsd),
            JulAmount = g.Where(p => p.Month == "JULIO").Sum(p => p.SubTotalUsd),
            AugAmount = g.Where(p => p.Month == "AGOSTO").Sum(p => p.SubTotalUsd),
            SepAmount = g.Where(p => p.Month == "SEPTIEMBRE").Sum(p => p.SubTotalUsd),
            OctAmount = g.Where(p => p.Month == "OCTUBRE").Sum(p => p.SubTotalUsd),
            NovAmount = g.Where(p => p.Month == "NOVIEMBRE").Sum(p => p.SubTotalUsd),
            DecAmount = g.Where(p => p.Month == "DICIEMBRE").Sum(p => p.SubTotalUsd)
        }).ToList();
    }
}
