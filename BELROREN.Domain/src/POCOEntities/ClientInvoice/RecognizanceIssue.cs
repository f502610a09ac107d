/*
 * Issue subtype attached to one Recognizance by RecognizanceId; the navigation property stays out
 * of JSON.
 */
using System.Text.Json.Serialization;

namespace BELROREN.Domain.POCOEntities.ClientInvoice
{
    public class RecognizanceIssue : Issue
    {
        public int RecognizanceId { get; set; }
        [JsonIgnore]
        public Recognizance Recognizance { get; set; }
    }
}
