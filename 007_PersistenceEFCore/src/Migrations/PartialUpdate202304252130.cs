using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    using global::Persistence.EFCore.DataContext;

    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;

    using Pomelo.EntityFrameworkCore.MySql.Metadata;

    /// <inheritdoc />
    public partial class PartialUpdate202304252130 : Migration
    {
    }
}
