using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(Persistence.EFCore.DataContext.TelnelorContext))]
    [Migration("20230204065441_PartialUpdate202302040154")]
    public partial class PartialUpdate202302040154 : Migration
    {
    }
}
