using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202301121901 : Migration
    {
    
    }

}
