/*
 * Builds a yearly per-project forecast report from five lists held in a dictionary: billed
 * invoices, canceled invoices, planned client payments, recognizances and recognizance
 * cancellations. Handle turns each list into partial per-project rows. Each partial row fills only
 * one category of monthly columns, and all of them go into one list. That list is then grouped
 * again by project id and every month column is summed, so each project ends up as a single row.
 * Canceled invoices and recognizance cancellations enter as negative billed amounts, so they
 * offset billings in the same month when summed. The result is stored in Content, which a caller
 * reads after Handle returns; each call replaces the previous report.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;

namespace Presenters.ProjectPresenters;

/// <summary>
/// Serves both as the output port that receives the use case's response and as the presenter that
/// exposes the shaped report, so Handle must run before Content holds anything.
/// </summary>
public class ForecastPresenter : IPresenter<IDictionary<string, object>, ForeCastReport>, IOutputPort<IDictionary<string, object>>
{

    /// <summary>
    /// Null until Handle first runs. After that it is a fresh ForeCastReport whose ProjectList is
    /// never null, though it may be empty.
    /// </summary>
    public ForeCastReport Content { get; private set; }

    /// <summary>
    /// The dictionary must hold all five keys read below. A missing key throws KeyNotFoundException
    /// and a value of another type throws InvalidCastException, so the code that fills the
    /// dictionary must use the same key strings and list types as this method.
    /// </summary>
    public void Handle(IDictionary<string, object> response)
    {
        // A null entry passes the cast but makes the Any check below throw ArgumentNullException.
        // Planned payments reach their project through LegalDocument rather than directly, which
        // is why their grouping differs from the other lists.
        var plannedPaymentList = (List<BELROREN.Domain.POCOEntities.Project.ProjectClientPayment>) response["plannedPaymentList"];

        // Each billed row must reach an InvoiceMaster with a Period, and also a Project, because
        // both are dereferenced below without null checks.
        var invoiceList = (List<BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection1>)response["invoiceList"];

        // Same row type as invoiceList, but for these rows the month is taken from the
        // cancellation date instead of the invoice period.
        var canceledInvoiceList = (List<BELROREN.Domain.POCOEntities.ClientInvoice.FinancialReportSection1>)response["canceledInvoiceList"];

        // Recognizance rows carry a Period and a Status, and both the monthly amount and the
        // monthly canceled flag are derived from them below.
        var recognizanceList = (List<BELROREN.Domain.POCOEntities.ClientInvoice.Recognizance>)response["recognizanceList"];

        // Each cancellation reaches its project through its Recognizance and its month through its
        // ClientInvoice's Period.
        var recognizanceCancellationList = (List<BELROREN.Domain.POCOEntities.ClientInvoice.RecognizanceCancellation>)response["recognizanceCancellationList"];

        // Collects partial rows from every source. One project can appear here several times, once
        // per source that mentions it, and the merge at the end folds these rows together. Sources
        // are appended in a fixed order, and that order decides whose descriptive fields survive
        // the merge.
        var fullList = new List<ForeCastItem>();

        // Each invoiced project gets one row with only the Billed columns filled. The month is
        // everything after the first four characters of Period, so "202403" gives "03" and lands
        // in MarBilled. Only a remainder exactly equal to "01" through "12" is counted, and a
        // Period shorter than four characters throws ArgumentOutOfRangeException.
        if (invoiceList.Any())
        {
            // Descriptive fields come from the first row of each group and are upper-cased. A
            // missing Region, ProjectType or sub director gives null, with SubDirectorId set to 0.
            // PmLeader falls back to the sub director's name when the project has no PM leader
            // employee.
            fullList.AddRange(invoiceList
                .GroupBy(p => p.ProjectId)
                .Select(g => new ForeCastItem
                {
                    ProjectId = g.Key,
                    ProjectName = g.First().Project.ProjectName.ToUpper(),
                    Region = g.First().Project.Region?.Description.ToUpper(),
                    ProjectType = g.First().Project.ProjectType?.Description.ToUpper(),
                    SubDirectorId = g.First().Project.SubDirector?.Employee?.Id ?? 0,
                    SubDirector = g.First().Project.SubDirector?.Employee?.FullName.ToUpper(),
                    PmLeader = g.First().Project.PmLeader?.Employee?.FullName.ToUpper() ?? g.First().Project.SubDirector?.Employee?.FullName.ToUpper(),
                    JanBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "01")
                        .Sum(p => p.AmountUsd),
                    FebBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "02")
                        .Sum(p => p.AmountUsd),
                    MarBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "03")
                        .Sum(p => p.AmountUsd),
                    AprBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "04")
                        .Sum(p => p.AmountUsd),
                    MayBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "05")
                        .Sum(p => p.AmountUsd),
                    JunBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "06")
                        .Sum(p => p.AmountUsd),
                    JulBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "07")
                        .Sum(p => p.AmountUsd),
                    AugBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "08")
                        .Sum(p => p.AmountUsd),
                    SepBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "09")
                        .Sum(p => p.AmountUsd),
                    OctBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "10")
                        .Sum(p => p.AmountUsd),
                    NovBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "11")
                        .Sum(p => p.AmountUsd),
                    DecBilled = g.Where(p => p.InvoiceMaster.Period.Substring(4, p.InvoiceMaster.Period.Length - 4) == "12")
                        .Sum(p => p.AmountUsd)
                }));
        }

        // Canceled invoices become negative billings, placed by the calendar month of CanceledDate
        // rather than by the invoice period. A row with no CanceledDate yields a null month,
        // matches no month and is left out of every column. CanceledInfo itself is dereferenced
        // directly, so it must be present.
        if (canceledInvoiceList.Any())
        {
            // Example: an invoice of 1000 billed in period "202403" and canceled in March adds
            // 1000 to MarBilled in the block above and -1000 here, so the merged MarBilled is 0.
            // If it was canceled in April instead, March shows 1000 and April shows -1000.
            fullList.AddRange(canceledInvoiceList
                .GroupBy(p => p.ProjectId)
                .Select(g => new ForeCastItem
                {
                    ProjectId = g.Key,
                    ProjectName = g.First().Project.ProjectName.ToUpper(),
                    Region = g.First().Project.Region?.Description.ToUpper(),
                    ProjectType = g.First().Project.ProjectType?.Description.ToUpper(),
                    SubDirectorId = g.First().Project.SubDirector?.Employee?.Id ?? 0,
                    SubDirector = g.First().Project.SubDirector?.Employee?.FullName.ToUpper(),
                    PmLeader = g.First().Project.PmLeader?.Employee?.FullName.ToUpper() ?? g.First().Project.SubDirector?.Employee?.FullName.ToUpper(),
                    JanBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 1).Sum(p => -p.AmountUsd),
                    FebBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 2).Sum(p => -p.AmountUsd),
                    MarBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 3).Sum(p => -p.AmountUsd),
                    AprBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 4).Sum(p => -p.AmountUsd),
                    MayBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 5).Sum(p => -p.AmountUsd),
                    JunBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 6).Sum(p => -p.AmountUsd),
                    JulBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 7).Sum(p => -p.AmountUsd),
                    AugBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 8).Sum(p => -p.AmountUsd),
                    SepBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 9).Sum(p => -p.AmountUsd),
                    OctBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 10).Sum(p => -p.AmountUsd),
                    NovBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 11).Sum(p => -p.AmountUsd),
                    DecBilled = g.Where(p => p.InvoiceMaster.CanceledInfo.CanceledDate?.Month == 12).Sum(p => -p.AmountUsd),
                }));
        }

        // Planned payments fill only the Planned columns. SubTotalUsd is summed for each month
        // number from 1 to 12 returned by GetMonthInt, and any other value falls into no column.
        if (plannedPaymentList.Any())
        {
            // Grouped by the project id on the payment's LegalDocument, and every descriptive
            // field is read through that same LegalDocument's Project.
            fullList.AddRange(plannedPaymentList
                .GroupBy(p => p.LegalDocument.ProjectId)
                .Select(g => new ForeCastItem
                {
                    ProjectId = g.Key,
                    ProjectName = g.First().LegalDocument.Project.ProjectName.ToUpper(),
                    Region = g.First().LegalDocument.Project.Region?.Description.ToUpper(),
                    ProjectType = g.First().LegalDocument.Project.ProjectType?.Description.ToUpper(),
                    SubDirectorId = g.First().LegalDocument.Project.SubDirector?.Employee?.Id ?? 0,
                    SubDirector = g.First().LegalDocument.Project.SubDirector?.Employee?.FullName.ToUpper(),
                    PmLeader = g.First().LegalDocument.Project.PmLeader?.Employee?.FullName.ToUpper() ?? g.First().LegalDocument.Project.SubDirector?.Employee?.FullName.ToUpper(),
                    JanPlanned = g.Where(p => p.Month.GetMonthInt() == 1).Sum(p => p.SubTotalUsd),
                    FebPlanned = g.Where(p => p.Month.GetMonthInt() == 2).Sum(p => p.SubTotalUsd),
                    MarPlanned = g.Where(p => p.Month.GetMonthInt() == 3).Sum(p => p.SubTotalUsd),
                    AprPlanned = g.Where(p => p.Month.GetMonthInt() == 4).Sum(p => p.SubTotalUsd),
                    MayPlanned = g.Where(p => p.Month.GetMonthInt() == 5).Sum(p => p.SubTotalUsd),
                    JunPlanned = g.Where(p => p.Month.GetMonthInt() == 6).Sum(p => p.SubTotalUsd),
                    JulPlanned = g.Where(p => p.Month.GetMonthInt() == 7).Sum(p => p.SubTotalUsd),
                    AugPlanned = g.Where(p => p.Month.GetMonthInt() == 8).Sum(p => p.SubTotalUsd),
                    SepPlanned = g.Where(p => p.Month.GetMonthInt() == 9).Sum(p => p.SubTotalUsd),
                    OctPlanned = g.Where(p => p.Month.GetMonthInt() == 10).Sum(p => p.SubTotalUsd),
                    NovPlanned = g.Where(p => p.Month.GetMonthInt() == 11).Sum(p => p.SubTotalUsd),
                    DecPlanned = g.Where(p => p.Month.GetMonthInt() == 12).Sum(p => p.SubTotalUsd),

                }));
        }

        // Recognized amounts sum every recognizance in the month whatever its status, so canceled
        // ones still count toward that total. The matching flag is true only when the month has at
        // least one recognizance and every one of them is Canceled.
        if (recognizanceList.Any())
        {
            // The Any guard is needed because All returns true on an empty sequence, which would
            // otherwise mark months with no recognizance as canceled. Example: in month "05", one
            // Canceled record and one record with another status give MayRecognized as their
            // combined amount and MayRecognizedCanceled false. Two Canceled records give true, and
            // no records give false.
            fullList.AddRange(recognizanceList
                .GroupBy(p => p.ProjectId)
                .Select(g => new ForeCastItem
                {
                    ProjectId = g.Key,
                    ProjectName = g.First().Project.ProjectName.ToUpper(),
                    Region = g.First().Project.Region?.Description.ToUpper(),
                    ProjectType = g.First().Project.ProjectType?.Description.ToUpper(),
                    SubDirectorId = g.First().Project.SubDirector?.Employee?.Id ?? 0,
                    SubDirector = g.First().Project.SubDirector?.Employee?.FullName.ToUpper(),
                    PmLeader = g.First().Project.PmLeader?.Employee?.FullName.ToUpper() ?? g.First().Project.SubDirector?.Employee?.FullName.ToUpper(),
                    JanRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "01").Sum(p => p.AmountUsd),
                    JanRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "01")
                                            && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "01")
                                                .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    FebRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "02").Sum(p => p.AmountUsd),
                    FebRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "02")
                                            && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "02")
                                                .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    MarRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "03").Sum(p => p.AmountUsd),
                    MarRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "03")
                    && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "03")
                        .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    AprRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "04").Sum(p => p.AmountUsd),
                    AprRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "04")
                    && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "04")
                        .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    MayRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "05").Sum(p => p.AmountUsd),
                    MayRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "05")
                    && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "05")
                        .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    JunRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "06").Sum(p => p.AmountUsd),
                    JunRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "06")
                    && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "06")
                        .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    JulRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "07").Sum(p => p.AmountUsd),
                    JulRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "07")
                    && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "07")
                        .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    AugRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "08").Sum(p => p.AmountUsd),
                    AugRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "08")
                    && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "08")
                        .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    SepRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "09").Sum(p => p.AmountUsd),
                    SepRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "09")
                    && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "09")
                        .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    OctRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "10").Sum(p => p.AmountUsd),
                    OctRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "10")
                    && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "10")
                        .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    NovRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "11").Sum(p => p.AmountUsd),
                    NovRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "11")
                    && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "11")
                        .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                    DecRecognized = g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "12").Sum(p => p.AmountUsd),
                    DecRecognizedCanceled = g.Any(p => p.Period.Substring(4, p.Period.Length - 4) == "12")
                    && g.Where(p => p.Period.Substring(4, p.Period.Length - 4) == "12")
                        .All(p => p.Status == RecognizanceStatusEnum.Canceled),
                }));
        }

        // Recognizance cancellations reduce the Billed columns, not the Recognized ones, by
        // negating AmountUsd. The month comes from the linked ClientInvoice's Period, using the
        // same rule as the invoice list: everything after the fourth character.
        if (recognizanceCancellationList.Any())
        {
            // Grouping uses the project of the linked Recognizance, so a cancellation is credited
            // to the same project as the recognizance it cancels.
            fullList.AddRange(recognizanceCancellationList
                .GroupBy(p => p.Recognizance.ProjectId)
                .Select(g => new ForeCastItem
                {
                    ProjectId = g.Key,
                    ProjectName = g.First().Recognizance.Project.ProjectName.ToUpper(),
                    Region = g.First().Recognizance.Project.Region?.Description.ToUpper(),
                    ProjectType = g.First().Recognizance.Project.ProjectType?.Description.ToUpper(),
                    SubDirectorId = g.First().Recognizance.Project.SubDirector?.Employee?.Id ?? 0,
                    SubDirector = g.First().Recognizance.Project.SubDirector?.Employee?.FullName.ToUpper(),
                    PmLeader = g.First().Recognizance.Project.PmLeader?.Employee?.FullName.ToUpper() ?? g.First().Recognizance.Project.SubDirector?.Employee?.FullName.ToUpper(),
                    JanBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "01").Sum(p => -p.AmountUsd),
                    FebBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "02").Sum(p => -p.AmountUsd),
                    MarBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "03").Sum(p => -p.AmountUsd),
                    AprBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "04").Sum(p => -p.AmountUsd),
                    MayBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "05").Sum(p => -p.AmountUsd),
                    JunBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "06").Sum(p => -p.AmountUsd),
                    JulBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "07").Sum(p => -p.AmountUsd),
                    AugBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "08").Sum(p => -p.AmountUsd),
                    SepBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "09").Sum(p => -p.AmountUsd),
                    OctBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "10").Sum(p => -p.AmountUsd),
                    NovBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "11").Sum(p => -p.AmountUsd),
                    DecBilled = g.Where(p => p.ClientInvoice.Period.Substring(4, p.ClientInvoice.Period.Length - 4) == "12").Sum(p => -p.AmountUsd),
                }));
        }

        // Created before the branch so that Content is replaced on every call, even when all five
        // lists are empty.
        Content = new ForeCastReport();

        if (fullList.Any())
        {
            // Folds the partial rows into one row per project. Within each group the rows keep
            // fullList order, so descriptive fields come from the earliest source that listed the
            // project: invoices, then canceled invoices, planned payments, recognizances and
            // cancellations. Money columns are summed across sources, which lets the negative
            // amounts offset billings. Canceled flags are combined with Any, and only recognizance
            // rows assign them above.
            Content.ProjectList = fullList
                .GroupBy(p => p.ProjectId)
                .Select(g => new ForeCastItem
                {
                    ProjectId = g.Key,
                    ProjectName = g.First().ProjectName,
                    Region = g.First().Region,
                    ProjectType = g.First().ProjectType,
                    SubDirectorId = g.First().SubDirectorId,
                    SubDirector = g.First().SubDirector,
                    PmLeader = g.First().PmLeader,
                    JanBilled = g.Sum(p => p.JanBilled),
                    JanRecognized = g.Sum(p => p.JanRecognized),
                    JanRecognizedCanceled = g.Any(p => p.JanRecognizedCanceled),
                    FebBilled = g.Sum(p => p.FebBilled),
                    FebRecognized = g.Sum(p => p.FebRecognized),
                    FebRecognizedCanceled = g.Any(p => p.FebRecognizedCanceled),
                    MarBilled = g.Sum(p => p.MarBilled),
                    MarRecognized = g.Sum(p => p.MarRecognized),
                    MarRecognizedCanceled = g.Any(p => p.MarRecognizedCanceled),
                    AprBilled = g.Sum(p => p.AprBilled),
                    AprRecognized = g.Sum(p => p.AprRecognized),
                    AprRecognizedCanceled = g.Any(p => p.AprRecognizedCanceled),
                    MayBilled = g.Sum(p => p.MayBilled),
                    MayRecognized = g.Sum(p => p.MayRecognized),
                    MayRecognizedCanceled = g.Any(p => p.MayRecognizedCanceled),
                    JunBilled = g.Sum(p => p.JunBilled),
                    JunRecognized = g.Sum(p => p.JunRecognized),
                    JunRecognizedCanceled = g.Any(p => p.JunRecognizedCanceled),
                    JulBilled = g.Sum(p => p.JulBilled),
                    JulRecognized = g.Sum(p => p.JulRecognized),
                    JulRecognizedCanceled = g.Any(p => p.JulRecognizedCanceled),
                    AugBilled = g.Sum(p => p.AugBilled),
                    AugRecognized = g.Sum(p => p.AugRecognized),
                    AugRecognizedCanceled = g.Any(p => p.AugRecognizedCanceled),
                    SepBilled = g.Sum(p => p.SepBilled),
                    SepRecognized = g.Sum(p => p.SepRecognized),
                    SepRecognizedCanceled = g.Any(p => p.SepRecognizedCanceled),
                    OctBilled = g.Sum(p => p.OctBilled),
                    OctRecognized = g.Sum(p => p.OctRecognized),
                    OctRecognizedCanceled = g.Any(p => p.OctRecognizedCanceled),
                    NovBilled = g.Sum(p => p.NovBilled),
                    NovRecognized = g.Sum(p => p.NovRecognized),
                    NovRecognizedCanceled = g.Any(p => p.NovRecognizedCanceled),
                    DecBilled = g.Sum(p => p.DecBilled),
                    DecRecognized = g.Sum(p => p.DecRecognized),
                    DecRecognizedCanceled = g.Any(p => p.DecRecognizedCanceled),
                    JanPlanned = g.Sum(p => p.JanPlanned),
                    FebPlanned = g.Sum(p => p.FebPlanned),
                    MarPlanned = g.Sum(p => p.MarPlanned),
                    AprPlanned = g.Sum(p => p.AprPlanned),
                    MayPlanned = g.Sum(p => p.MayPlanned),
                    JunPlanned = g.Sum(p => p.JunPlanned),
                    JulPlanned = g.Sum(p => p.JulPlanned),
                    AugPlanned = g.Sum(p => p.AugPlanned),
                    SepPlanned = g.Sum(p => p.SepPlanned),
                    OctPlanned = g.Sum(p => p.OctPlanned),
                    NovPlanned = g.Sum(p => p.NovPlanned),
                    DecPlanned = g.Sum(p => p.DecPlanned),
                }).ToList();
        }
        else
        {
            // Reached only when fullList is empty, so ProjectList becomes an empty list rather
            // than null.
            Content.ProjectList = fullList;
        }
    }
}
