/*
 * Checks each enum-backed list endpoint: the answer is not empty, every item has a description,
 * and where a case gives a description, the item with that id must match it exactly.
 */
using System.Net.Http.Json;
using UseCasesDTOs._Common;

namespace Telnelor.Tests;

[Collection("api")]
public class EnumListTests(ApiFixture api)
{
    [Theory]
    [InlineData("MaritalStatusList", 1, "SOLTERO/A")]
    [InlineData("InvoiceStatusList", 0, "BORRADOR")]
    [InlineData("ProjectProcurementList", 0, null)]
    [InlineData("RepseList", 0, null)]
    [InlineData("ResponsiveLetterList", 2, "BELROREN")]
    [InlineData("SupplierDocumentsList", 0, null)]
    [InlineData("TaxpayerTypeList", 0, null)]
    [InlineData("WorkModalityList", 0, null)]
    public async Task EachEnumListAnswersWithItsItems(string route, int id, string? description)
    {
        var items = await api.Client.GetFromJsonAsync<List<GenericCatalog>>($"api/{route}");

        Assert.NotEmpty(items!);
        Assert.All(items!, i => Assert.False(string.IsNullOrEmpty(i.Description)));
        // A null description means the case checks only that the list answers with described
        // items.
        if (description != null)
            Assert.Equal(description, items!.Single(i => i.Id == id).Description);
    }
}
