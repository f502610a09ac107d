/*
 * Maps one legal document type to its select view with id, upper-cased description, the Required
 * flag and the status as GetDescription text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using Presenters;
using UseCasesDTOs.LegalDocumentType;

namespace Presenters.LegalDocumentTypePresenters
{
    public class LegalDocumentTypeSelectPresenter : IPresenter<LegalDocumentType, LegalDocumentTypeSelect>
    {
        public LegalDocumentTypeSelect Content { get; private set; } = null!;

        public void Handle(LegalDocumentType response)
        {
            // Each Handle call replaces Content with a new object.
            Content = new LegalDocumentTypeSelect
            {
                Id = response.Id,
                Description = response.Description?.ToUpper(),
                Required = response.Required,
                Status = response.Status.GetDescription()
            };
        }
    }
}
