/*
 * Minimal client record: integer id, optional name and a nullable PreviouslyWithCW flag.
 */
namespace UseCasesDTOs.Client
{
    public class ClientDto
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public bool? PreviouslyWithCW { get; set; }
    }
}
