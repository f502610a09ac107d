/*
 * Maps projects to balance rows that pair the USD subtotal of their client legal documents with
 * the USD real supplier payments of their expenses.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;

namespace Presenters.ProjectPresenters
{
	public class ProjectBalanceSimpleListItemPresenter : IPresenter<IEnumerable<Project>, List<ProjectBalanceSimpleListItem>>
	{
		public void Handle(IEnumerable<Project> response)
		{
			// Sorting runs after projection, so it compares upper-cased names. ProjectName has no
			// null guard here, so it must be set.
			this.Content = response
					.Select(p => new ProjectBalanceSimpleListItem
					{
						Id = p.Id,
						Name = p.ProjectName.ToUpper(),
						Status = p.EntityStatus.GetDescription().ToUpper(),
						Amount = p.ClientLegalDocuments.Sum(d => d.SubTotalUsd),
						Expenses = p.Expenses.Sum(e => e.RealSupplierPaymentUsd),
					})
					.OrderBy(p => p.Name)
					.ToList();
		}
		public List<ProjectBalanceSimpleListItem> Content { get; private set; }
	}
}
