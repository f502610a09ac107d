/*
 * Read shape of a client business: the shared editable fields plus id, status text and byte code,
 * address, notes, type, industry and attached documents.
 */
using System.Collections.Generic;
using UseCasesDTOs.ClientDocument;

namespace UseCasesDTOs.ClientBusiness;

public class ClientBusinessSelect : ClientBusinessCommonEditableData
{
    public int Id { get; set; }
    public string FullAddress { get; set; }
    public string Status { get; set; }
    public byte StatusId { get; set; }
    public string Notes { get; set; }
    public string Comments { get; set; }
    public string ClientType { get; set; }
    public string ClientIndustry { get; set; }
    public bool NewFieldsRequired { get; set; }
    public bool? PreviouslyWithCW { get; set; }
    /// <summary>
    /// Starts as an empty list, not null, when no documents are assigned.
    /// </summary>
    public List<ClientDocumentAdvancedListItem> Documents { get; set; } = new List<ClientDocumentAdvancedListItem>();
}
