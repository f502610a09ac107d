/*
 * Base client row with an id and two name forms, extended by the richer client views.
 */
namespace UseCasesDTOs.Client
{
    public class ClientSimpleListItem
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public string? LargeName { get; set; }
    }
}
