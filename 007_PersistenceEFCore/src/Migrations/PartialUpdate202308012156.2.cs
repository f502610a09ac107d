using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Pomelo.EntityFrameworkCore.MySql.Metadata;

#nullable disable
#pragma warning disable CA1814

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TelnelorContext))]
    [Migration("20230802015829_PartialUpdate202308012156")]
    public partial class PartialUpdate202308012156 : Migration
    {
    }
}
