using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Pomelo.EntityFrameworkCore.MySql.Metadata;

#nullable disable
#pragma warning disable CA1814

namespace Persistence.EFCore.Migrations
{
    /// <inheritdoc />
    public partial class PartialUpdate202308012156 : Migration
    {
    }
}
