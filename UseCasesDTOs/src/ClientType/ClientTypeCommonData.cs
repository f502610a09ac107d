/*
 * Sole editable client type field, the description, used by select and update.
 */
using System.ComponentModel.DataAnnotations;

namespace UseCasesDTOs.ClientType
{
    public class ClientTypeCommonData
    {
        public string? Description { get; set; }
    }
}
