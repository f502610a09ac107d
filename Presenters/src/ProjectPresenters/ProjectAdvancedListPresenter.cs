/*
 * Turns a sequence of projects into list rows ordered by descending Id. Each row gets upper-cased
 * names and the client legal-document subtotals summed and formatted as currency strings. The rows
 * stay in Content until the next Handle call replaces them.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;

namespace Presenters.ProjectPresenters
{
	public class ProjectAdvancedListPresenter : IPresenter<IEnumerable<Project>, List<ProjectAdvancedListItem>>
	{
		public List<ProjectAdvancedListItem> Content { get; private set; }

		public void Handle(IEnumerable<Project> response)
		{
			// Business unit, client and region must be loaded, since only their text is
			// null-guarded. The "C" format uses the current culture's symbol for both the MXN and
			// USD sums. A project with no issues gets HasPendingIssues false.
			this.Content = response
					.OrderByDescending(p => p.Id)
					.Select(p => new ProjectAdvancedListItem
					{
						Id = p.Id,
						ProjectName = p.ProjectName?.ToUpper(),
						BusinessUnit = p.TelnelorBusinessUnit.Description?.ToUpper(),
						Client = p.Client.Name?.ToUpper(),
						Region = p.Region.Description?.ToUpper(),
						SubtotalMXN = $"{p.ClientLegalDocuments.Sum(d => d.SubTotalMxn):C}",
						SubtotalUSD = $"{p.ClientLegalDocuments.Sum(d => d.SubTotalUsd):C}",
						Status = p.EntityStatus.GetDescription(),
						StatusId = (byte)p.EntityStatus,
						HasPendingIssues = p.ProjectIssues.Any(i => !i.Solved),
					})
					.ToList();
		}
	}
}
