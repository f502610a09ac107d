/*
 * Maps one supplier, with its address, category, contacts, legal representative and evaluations,
 * into the detailed SupplierSelectData view. Almost every text field is upper-cased. Optional
 * fields use null-conditional calls and pass through as null, while required ones are called
 * directly and throw if missing. Each enum appears twice, as description text and as a byte id.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using BELROREN.Domain._Common.Extensions;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;
using UseCasesDTOs.Supplier;
using UseCasesDTOs.SupplierEvaluation;

namespace Presenters.SupplierPresenters;

public class SupplierSelectedPresenter : IPresenter<Supplier, SupplierSelectData>, IOutputPort<Supplier>
{
    /// <summary>
    /// An Address and a Contact object are always created. With no supplier address, every Address
    /// member is null, because ?. on Address short-circuits the whole chain; CountryId then becomes
    /// null too. When an address exists, Street, Ext, City, State, ZipCode and Country must be set,
    /// while Int and District may be null. LegalRepresentative and its Name are required.
    /// </summary>
    public void Handle(Supplier response)
    {
        // Emails are copied without upper-casing, and so is Status, unlike Documents, Repse and
        // TaxpayerType. Evaluations must be non-null, and each evaluation needs ProjectName and
        // Result, which are upper-cased. Evaluations are copied in their original order.
        Content = new SupplierSelectData()
        {
            Id = response.Id,
            Name = response.Name.ToUpper(),
            BusinessName = response.BusinessName.ToUpper(),
            RFC = response.RFC.ToUpper(),
            FullAddress = response.Address?.GetString()?.ToUpper(),
            Address = new Address()
            {
                Street = response.Address?.Street.ToUpper(),
                Ext = response.Address?.Ext.ToUpper(),
                Int = response.Address?.Int?.ToUpper(),
                District = response.Address?.District?.ToUpper(),
                City = response.Address?.City.ToUpper(),
                State = response.Address?.State.ToUpper(),
                Country = response.Address?.Country.Description.ToUpper(),
                CountryId = response.Address?.CountryId,
                ZipCode = response.Address?.ZipCode.ToUpper()
            },
            SupplierCategoryId = response.SupplierCategoryId,
            SupplierCategory = response.SupplierCategory.Description.ToUpper(),
            BusinessType = response.BusinessType?.ToUpper(),
            InternalId = response.InternalId.ToUpper(),
            Contact = new FullContact()
            {
                Name = response.Contact?.Name?.ToUpper(),
                CellPhone = response.Contact?.CellPhone?.ToUpper(),
                Email = response.Contact?.Email
            },
            LegalRepresentative = new FullContact()
            {
                Name = response.LegalRepresentative.Name.ToUpper(),
                CellPhone = response.LegalRepresentative.CellPhone?.ToUpper(),
                Email = response.LegalRepresentative.Email
            },
            TaxpayerTypeId = (byte)response.TaxpayerType,
            TaxpayerType = response.TaxpayerType.GetDescription().ToUpper(),
            RegisterYear = response.RegisterYear,
            SocialSecurity = response.SocialSecurity?.ToUpper(),
            AccountingId = response.AccountingId?.ToUpper(),
            ConstitutiveWriting = response.ConstitutiveWriting?.ToUpper(),
            States = response.States?.ToUpper(),
            Bank1 = response.Bank1?.ToUpper(),
            Reference1 = response.Reference1?.ToUpper(),
            CurrencyType1 = response.CurrencyType1?.ToUpper(),
            InterbankAccount1 = response.InterbankAccount1?.ToUpper(),
            Bank2 = response.Bank2?.ToUpper(),
            Reference2 = response.Reference2?.ToUpper(),
            CurrencyType2 = response.CurrencyType2?.ToUpper(),
            InterbankAccount2 = response.InterbankAccount2?.ToUpper(),
            Documents = response.Documents.GetDescription().ToUpper(),
            DocumentsId = (byte)response.Documents,
            DocumentsIncompleteNotes = response.IncompleteDocumentsNotes?.ToUpper(),
            Repse = response.Repse.GetDescription().ToUpper(),
            RepseId = (byte)response.Repse,
            RegisteredInAccounting = response.RegisteredInAccounting,
            Comments = response.Comments?.ToUpper(),
            Evaluations = response.Evaluations.Select(e => new SupplierEvaluationAdvancedListItem()
            {
                Id = e.Id,
                ProjectName = e.ProjectName.ToUpper(),
                ProjectClosedDate = e.ProjectClosedDate,
                ProjectLocation = e.Location?.ToUpper(),
                Score = e.Score,
                Result = e.Result.ToUpper()
            }).ToList(),
            Status = response.Status.GetDescription(),
            StatusId = (byte)response.Status,
            RepseExpiryDate = response.RepseExpiryDate,
            DocumentsLastUpdated = response.DocumentsLastUpdated
        };
    }

    /// <summary>
    /// Null until Handle has run.
    /// </summary>
    public SupplierSelectData Content { get; private set; } = null!;
}
