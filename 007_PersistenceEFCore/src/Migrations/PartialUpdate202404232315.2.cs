using BELROREN.Domain.AggregatesModel.CollateralAggregate;
using BELROREN.Domain.AggregatesModel.MeetingAggregate;
using BELROREN.Domain.AggregatesModel.NewsAggregate;
using Microsoft.EntityFrameworkCore.Migrations;
using Pomelo.EntityFrameworkCore.MySql.Metadata;
using Persistence.EFCore.DataContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    [DbContext(typeof(TelnelorContext))]
    [Migration("20240424031542_PartialUpdate202404232315")]
    public partial class PartialUpdate202404232315 : Migration
    {
    }
}
