/*
 * Turns a newly created project into a dictionary holding its Id and a Spanish confirmation
 * message that names the project, exposed through Content.
 */
using BELROREN.Domain.POCOEntities.Project;
using System.Collections.Generic;
using UseCases._Common.Ports;

namespace Presenters.ProjectPresenters
{
	public class ProjectCreatedPresenter : IPresenter<Project, IDictionary<string, object>>
	{
		public IDictionary<string, object> Content { get; private set; }

		public void Handle(Project response)
		{
			this.Content = new Dictionary<string, object>
			{
				{ "Id", response.Id },
				{ "Message", $"El proyecto {response.ProjectName} ha sido creado correctamente" }
			};
		}
	}
}
