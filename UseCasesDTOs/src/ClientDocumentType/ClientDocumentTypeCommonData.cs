/*
 * Editable document type fields: a description and a nullable Required flag, so unset stays
 * distinct from false.
 */
using System.ComponentModel.DataAnnotations;

namespace UseCasesDTOs.ClientDocumentType
{
    public class ClientDocumentTypeCommonData
    {
        public string? Description { get; set; }
        public bool? Required { get; set; }
    }
}
