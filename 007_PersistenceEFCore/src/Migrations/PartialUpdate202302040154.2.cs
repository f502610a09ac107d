using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202302040154 : Migration
    {
    }
}
