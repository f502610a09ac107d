#nullable disable

namespace Persistence.EFCore.Migrations
{
    using global::Persistence.EFCore.DataContext;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    public partial class PartialUpdate202304150029 : Migration
    {
    }
}
