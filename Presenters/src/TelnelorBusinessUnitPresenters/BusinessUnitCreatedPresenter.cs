/*
 * Answers a business unit creation with a dictionary holding the new unit's id and a fixed Spanish
 * confirmation message.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using UseCases._Common.Ports;

namespace Presenters.TelnelorBusinessUnitPresenters
{
    public class BusinessUnitCreatedPresenter : IPresenter<TelnelorBusinessUnit, IDictionary<string, object>>, IOutputPort<TelnelorBusinessUnit>
    {
        public void Handle(TelnelorBusinessUnit response)
        {
            // The keys are the literal strings Id and Message, so readers of Content must use the
            // same spelling.
            Content = new Dictionary<string, object>{
                {"Id", response.Id},
                {"Message", "Se ha registrado la unidad de negocio correctamente"}};
        }

        public IDictionary<string, object> Content { get; private set; }
    }
}
