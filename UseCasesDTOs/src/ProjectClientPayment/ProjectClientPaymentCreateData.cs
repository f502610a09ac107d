/*
 * Client payment input: the month as text, the year as a short, the concept, the subtotal and
 * comments.
 */
namespace UseCasesDTOs.ProjectClientPayment;

public class ProjectClientPaymentCreateData
{
    public string Month { get; set; }
    public short Year { get; set; }
    public string Concept { get; set; }
    public decimal SubTotal { get; set; }
    public string Comments { get; set; }
}
