/*
 * Builds the reply for a newly created recognizance: a dictionary with the new record's Id and a
 * fixed Spanish confirmation message, rebuilt on each Handle call.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;

namespace Presenters.RecognizancePresenters;

public class RecognizanceCreatedPresenter : IPresenter<Recognizance, IDictionary<string, object>>
{
    public void Handle(Recognizance response)
    {
        Content = new Dictionary<string, object>
        {
            { "Id", response.Id },
            { "Message", "Se ha registrado el reconocimiento correctamente" }
        };
    }

    public IDictionary<string, object> Content { get; private set; }
}
