/*
 * Returns a recognizance with its id, display names, request and approval dates as strings, its
 * status, and two lists holding its cancellations and its issues.
 */
using UseCasesDTOs.Issue;

namespace UseCasesDTOs.Recognizance
{
    public class RecognizanceSelectData : RecognizanceCommonEditableData
    {
        public int Id { get; set; }
        public string ClientBusiness { get; set; }
        public string ProjectName { get; set; }
        public string BusinessUnitName { get; set; }
        public string CurrencyType { get; set; }
        public string RequestedDate { get; set; }
        public string ApprovedDate { get; set; }
        public byte StatusId { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Both lists start out empty, so a recognizance with no cancellations or issues yields
        /// empty lists rather than null.
        /// </summary>
        public List<RecognizanceCancellationAdvancedListItem> Cancellations { get; set; } = new ();
        public List<IssueAdvancedListItem> Issues { get; set; } = new();
    }
}
