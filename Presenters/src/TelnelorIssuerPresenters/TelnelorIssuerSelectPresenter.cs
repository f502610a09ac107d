/*
 * Builds select data for one issuer: an upper-cased description and short name, with the status
 * enum turned into text by GetDescription.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain._Common.Extensions;
using System;
using UseCases._Common.Ports;
using UseCasesDTOs.TelnelorIssuer;

namespace Presenters.TelnelorIssuerPresenters
{
    public class TelnelorIssuerSelectPresenter : IPresenter<TelnelorIssuer, TelnelorIssuerSelectData>, IOutputPort<TelnelorIssuer>
    {
        public TelnelorIssuerSelectData Content { get; private set; }
        public void Handle(TelnelorIssuer response)
        {
            // Missing names stay null, and Content is replaced on every Handle call.
            Content = new TelnelorIssuerSelectData
            {
                Id = response.Id, Description = response.Description?.ToUpper(),
                ShortName = response.ShortName?.ToUpper(),
                Status = response.Status.GetDescription()
            };
        }
    }
}
