/*
 * Maps one legal document status to its select view: id, upper-cased description, and status as
 * GetDescription text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Presenters;
using UseCasesDTOs.LegalDocumentStatus;

namespace Presenters.LegalDocumentStatusPresenters
{
    public class LegalDocumentStatusSelectPresenter : IPresenter<LegalDocumentStatus, LegalDocumentStatusSelect>
    {
        public LegalDocumentStatusSelect Content { get; private set; } = null!;

        public void Handle(LegalDocumentStatus response)
        {
            // A null Description passes through as null because of the null-conditional call,
            // while Status is converted in every case.
            Content = new LegalDocumentStatusSelect
            {
                Id = response.Id,
                Description = response.Description?.ToUpper(),
                Status = response.Status.GetDescription()
            };
        }
    }
}
