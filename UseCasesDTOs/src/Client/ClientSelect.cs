/*
 * Full client view adding notes and the client's business rows, which start as an empty list
 * rather than null.
 */
using UseCasesDTOs.ClientBusiness;

namespace UseCasesDTOs.Client
{
    public class ClientSelect : ClientAdvancedListItem
    {
        public string? Notes { get; set; }

        public List<ClientBusinessAdvancedListItem> ClientBusiness { get; set; } = [];
    }
}
