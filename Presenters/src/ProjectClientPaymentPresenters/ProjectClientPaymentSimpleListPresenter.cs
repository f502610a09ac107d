/*
 * Builds dropdown entries for client payments, each described by its period, amount, currency and
 * concept.
 */
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.ProjectClientPaymentPresenters;

public class ProjectClientPaymentSimpleListPresenter : IPresenter<IEnumerable<ProjectClientPayment>, List<GenericCatalog>>
{
    public void Handle(IEnumerable<ProjectClientPayment> response)
    {
        Content = response.Select(p => new GenericCatalog
        {
            Id = p.Id,
            Description = new DateTime(Convert.ToInt32(p.Period[..4]), Convert.ToInt32(p.Period[4..]), 1).ToString("MMM/yyyy").ToUpper() + " - " +
                          p.SubTotal.ToString("C") + " " + p.LegalDocument.CurrencyType.ShortDescription.ToUpper() + ".  " + p.Concept.ToUpper()
        }).ToList();
    }

    public List<GenericCatalog> Content { get; private set; }
}
