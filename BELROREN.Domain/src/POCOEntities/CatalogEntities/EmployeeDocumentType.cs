/*
 * Employee document catalog entry whose AvailableIn holds an EmployeeDocumentTypeEnum value, plus
 * a Required flag.
 */
using BELROREN.Domain.Enums;

namespace BELROREN.Domain.POCOEntities.CatalogEntities
{
    public class EmployeeDocumentType : BaseClass
    {
        public string Description { get; set; }
        public EmployeeDocumentTypeEnum AvailableIn { get; set; }
        public bool Required { get; set; }
    }
}
