using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Persistence.EFCore.DataContext;

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202410110011 : Migration
    {
        
    }
}
