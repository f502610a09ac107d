using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202301120255 : Migration
    {
    }
}
