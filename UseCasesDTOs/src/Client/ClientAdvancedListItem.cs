/*
 * Extends the simple client row with business names, comments, and a status given both as display
 * text and as a byte id.
 */
namespace UseCasesDTOs.Client
{
    public class ClientAdvancedListItem : ClientSimpleListItem
    {
        public string? ClientBusinessNames { get; set; }
        public bool? PreviouslyWithCW { get; set; }
        public string? Comments { get; set; }
        public string? Status { get; set; }
        public byte StatusId { get; set; }
    }
}
