/*
 * Maps employee documents into advanced list rows that carry the file name, path, comments and
 * document type description, keeping the source order and the original letter case.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases._Common.Ports;
using UseCasesDTOs.EmployeeDocument;
using System.Linq;

using System.Collections.Generic;
namespace Presenters.EmployeeDocumentPresenters
{
    public class EmployeeDocumentAdvancedListPresenter : IPresenter<IEnumerable<EmployeeDocument>, List<EmployeeDocumentAdvancedListItem>>
    {

        public List<EmployeeDocumentAdvancedListItem> Content { get; private set; }

        public void Handle(IEnumerable<EmployeeDocument> response)
        {
            // DocumentType is read without a null check, so each document must have its document
            // type loaded or the projection throws NullReferenceException.
            Content = response.Select(d => new EmployeeDocumentAdvancedListItem
                              {
                                  Id = d.Id,
                                  FileName = d.FileName,
                                  FilePath = d.FilePath,
                                  DocumentType = d.DocumentType.Description,
                                  Comments = d.Comments
                              })
                              .ToList();
        }
    }
}
