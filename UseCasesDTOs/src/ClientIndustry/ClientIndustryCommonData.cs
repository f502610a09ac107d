/*
 * Single editable industry field, the description, shared by select and update.
 */
using System.ComponentModel.DataAnnotations;

namespace UseCasesDTOs.ClientIndustry
{
    public class ClientIndustryCommonData
    {
        public string? Description { get; set; }
    }
}
