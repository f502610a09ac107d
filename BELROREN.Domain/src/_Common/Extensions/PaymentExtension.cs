/*
 * Orders a project's client or supplier payments by year, then by Spanish month name converted to
 * 1–12 through GetMonthInt.
 */
using BELROREN.Domain.POCOEntities.Project;

namespace BELROREN.Domain._Common.Extensions;

public static class PaymentExtension
{
    /// <summary>
    /// Ordering is deferred until enumeration. Month is upper-cased first, so "enero" sorts as 1,
    /// and a null Month throws then.
    /// </summary>
    public static IEnumerable<ProjectClientPayment> Ordered(this ICollection<ProjectClientPayment> payments) =>
        payments
            .OrderBy(p => p.Year)
            .ThenBy(p => GetMonthInt(p.Month.ToUpper()));
    
    public static IEnumerable<ProjectSupplierPayment> Ordered(this ICollection<ProjectSupplierPayment> payments) =>
        payments
            .OrderBy(p => p.Year)
            .ThenBy(p => GetMonthInt(p.Month.ToUpper()));

    /// <summary>
    /// Exact, case-sensitive match. Unrecognized names return 0, which sorts before January of the
    /// same year.
    /// </summary>
    public static int GetMonthInt(this string month) =>
        month switch
        {
            "ENERO" => 1,
            "FEBRERO" => 2,
            "MARZO" => 3,
            "ABRIL" => 4,
            "MAYO" => 5,
            "JUNIO" => 6,
            "JULIO" => 7,
            "AGOSTO" => 8,
            "SEPTIEMBRE" => 9,
            "OCTUBRE" => 10,
            "NOVIEMBRE" => 11,
            "DICIEMBRE" => 12,
            _ => 0
        };
}
