/*
 * Holds one row of a project listing: the status text beside its numeric id, a pending-issues
 * flag, and names for business unit, client and region. The two subtotals are strings, so summing
 * them needs parsing.
 */
namespace UseCasesDTOs.Project
{
    public class ProjectAdvancedListItem
    {
        public int Id { get; set; }
        public string ProjectName { get; set; }
        public string Status { get; set; }
        public byte StatusId { get; set; }
        public bool HasPendingIssues { get; set; }
        public string BusinessUnit { get; set; }
        public string Client { get; set; }
        public string Region { get; set; }
        public string SubtotalUSD { get; set; }
        public string SubtotalMXN { get; set; }
    }
}
