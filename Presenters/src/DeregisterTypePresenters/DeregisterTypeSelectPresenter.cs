/*
 * Builds select data for one deregister type, upper-casing its description and turning its status
 * into text. Content is set only by Handle.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain._Common.Extensions;
using System;
using UseCases._Common.Ports;
using UseCasesDTOs.DeregisterType;

namespace Presenters.DeregisterTypePresenters
{
    public class DeregisterTypeSelectPresenter : IPresenter<DeregisterType, DeregisterTypeSelectData>, IOutputPort<DeregisterType>
    {
        public DeregisterTypeSelectData Content { get; private set; }
        public void Handle(DeregisterType response)
        {
            // A null description stays null rather than throwing, and each call replaces the
            // previous Content.
            Content = new DeregisterTypeSelectData
            {
                Id = response.Id, Description = response.Description?.ToUpper(),
                Status = response.Status.GetDescription()
            };
        }
    }
}
