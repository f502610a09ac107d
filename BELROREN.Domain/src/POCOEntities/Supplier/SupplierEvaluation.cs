/*
 * One rating of a supplier for a project, built from seven byte criteria. Score sums them and
 * Result maps that sum to a verdict string.
 */
using System;
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.Supplier;

public class SupplierEvaluation
{
    public int Id { get; set; }
    public int SupplierId { get; set; }
    [JsonIgnore] public Supplier Supplier { get; set; }
    public string ProjectName { get; set; }
    public DateTime? ProjectClosedDate { get; set; }
    public string Location { get; set; }
    public byte Availability { get; set; }
    public byte Quality { get; set; }
    public byte DeliverTime { get; set; }
    public byte Price { get; set; }
    public byte Flexibility { get; set; }
    public byte PolicyCompliance { get; set; }
    public byte FinancialEvaluation { get; set; }

    /// <summary>
    /// Adds the seven criteria as int and casts the total to byte. For example, all seven at 1
    /// gives 7.
    /// </summary>
    public byte Score
    {
        get
        {
            return (byte)(Availability + Quality + DeliverTime + Price + Flexibility + PolicyCompliance +
                          FinancialEvaluation);
        }
    }

    /// <summary>
    /// A Score of 6 or less gives "No aprobado", 7 to 10 gives "En revisión", and 11 or more gives
    /// "Aprobado". For example, all criteria at 1 gives 7, which maps to "En revisión".
    /// </summary>
    public string Result
    {
        get
        {
            return Score switch
            {
                <= 6 => "No aprobado",
                <= 10 => "En revisión",
                _ => "Aprobado"
            };
        }
    }

    public DateTime EvaluationDate { get; set; } = DateTime.Now;
}
