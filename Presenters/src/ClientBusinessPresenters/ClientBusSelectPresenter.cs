/*
 * Builds the detail view of one client business from a dictionary holding the entity and its
 * creation date. It copies fields to the view model, upper-cases most text and expands the address
 * and documents. Each recorded issue is appended to Notes as an HTML paragraph.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using UseCasesDTOs._Common;
using UseCasesDTOs.ClientBusiness;
using UseCasesDTOs.ClientDocument;

namespace Presenters.ClientBusinessPresenters
{
    public class ClientBusSelectPresenter : IPresenter<IDictionary<string, object>, ClientBusinessSelect>
    {
        public ClientBusinessSelect Content { get; private set; }

        public void Handle(IDictionary<string, object> response)
        {
            // A missing "clientBusiness" key throws, and a value of another type fails the cast.
            ClientBusiness clientBusiness = (ClientBusiness)response["clientBusiness"];

            // When issues exist, Notes is HTML-encoded because HTML paragraphs are appended to it
            // below. With no issues it stays raw text. NewFieldsRequired compares "createdDate"
            // with a fixed cutoff. Convert.ToDateTime turns a null entry into DateTime.MinValue,
            // so the flag is false.
            Content = new ClientBusinessSelect
            {
                Id = clientBusiness.Id,
                Name = clientBusiness.CommercialName?.ToUpper(),
                RFC = clientBusiness.RFC?.ToUpper(),
                Status = clientBusiness.EntityStatus.GetDescription(),
                StatusId = (byte)clientBusiness.EntityStatus,
                FullAddress = clientBusiness.Address?.GetString()?.ToUpper(),
                Address = new Address
                {
                    Street = clientBusiness.Address?.Street?.ToUpper(),
                    Ext = clientBusiness.Address?.Ext?.ToUpper(),
                    Int = clientBusiness.Address?.Int?.ToUpper(),
                    District = clientBusiness.Address?.District?.ToUpper(),
                    City = clientBusiness.Address?.City?.ToUpper(),
                    State = clientBusiness.Address?.State?.ToUpper(),
                    CountryId = clientBusiness.Address?.CountryId,
                    Country = clientBusiness.Address?.Country?.Description?.ToUpper(),
                    ZipCode = clientBusiness.Address?.ZipCode?.ToUpper()
                },
                Description = clientBusiness.Description?.ToUpper(),
                Notes = clientBusiness.ClientBusinessIssues.Any() ? System.Net.WebUtility.HtmlEncode(clientBusiness.Notes?.ToUpper()) : clientBusiness.Notes?.ToUpper(),
                ClientIndustryId = clientBusiness.ClientIndustryId,
                ClientIndustry = clientBusiness.ClientIndustry?.Description.ToUpper(),
                ClientTypeId = clientBusiness.ClientTypeId,
                ClientType = clientBusiness.ClientType?.Description.ToUpper(),
                Documents = clientBusiness.Documents.Select(d => new ClientDocumentAdvancedListItem
                {
                    Id = d.Id,
                    FileName = d.FileName,
                    Description = d.Description?.ToUpper(),
                    DocumentType = d.DocumentType.Description?.ToUpper(),
                    Status = d.Status.GetDescription(),
                    StatusId = (byte)d.Status,
                    FilePath = d.FilePath
                }).ToList(),
                Comments = clientBusiness.Comments,
                NewFieldsRequired = Convert.ToDateTime(response["createdDate"]) >= new DateTime(2023, 2, 20),
                PreviouslyWithCW = clientBusiness.Client.PreviouslyWithCW
            };

            // Runs after Content is built, so each paragraph lands after the encoded notes.
            // Paragraphs follow the collection's order.
            foreach (ClientBusinessIssue item in clientBusiness.ClientBusinessIssues)
            {
                // The date uses the "es-US" culture with a day, abbreviated month and year,
                // upper-cased. The registrant name is trimmed, and it and the description are
                // HTML-encoded before insertion, while the surrounding markup is left as is.
                Content.Notes += $"<p><span style='font-weight:500; font-style: italic;'>{item.DateTime.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")).ToUpper()} - <span style='color: red;'>Rechazado</span> por {System.Net.WebUtility.HtmlEncode(item.RegisteredBy.Trim().ToUpper())}: </span>{System.Net.WebUtility.HtmlEncode(item.Description.ToUpper())}</p>";
            }
        }
    }
}
