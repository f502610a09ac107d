/*
 * Defines the keys of the RecognizanceCancellations table as it is created: a composite primary
 * key over ClientInvoiceId and RecognizanceId, plus two foreign keys that cascade deletes from
 * ClientInvoiceMasters and Recognizances. The column selectors the builder needs are made at run
 * time from property names with expression trees, so the helpers work for any TColumns type that
 * has those properties.
 */
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Migrations.Operations.Builders;

#nullable disable

namespace Persistence.EFCore.Migrations
{
    public partial class PartialUpdate202212272250 : Migration
    {
        private static void ConfigureRecognizanceCancellations<TColumns>(CreateTableBuilder<TColumns> table)
        {
            // Column order here is the key's column order, invoice first, then recognizance.
            table.PrimaryKey("PK_RecognizanceCancellations", ColumnPair<TColumns>("ClientInvoiceId", "RecognizanceId"));
            // Cascade means deleting an invoice master row also removes its cancellation rows.
            table.ForeignKey(
                                                    name: "FK_RecognizanceCancellations_ClientInvoiceMasters_ClientInvoice~",
                                                    column: Column<TColumns>("ClientInvoiceId"),
                                                    principalTable: "ClientInvoiceMasters",
                                                    principalColumn: "Id",
                                                    onDelete: ReferentialAction.Cascade);
            table.ForeignKey(
                                                    name: "FK_RecognizanceCancellations_Recognizances_RecognizanceId",
                                                    column: Column<TColumns>("RecognizanceId"),
                                                    principalTable: "Recognizances",
                                                    principalColumn: "Id",
                                                    onDelete: ReferentialAction.Cascade);
        }

        private static Expression<Func<TColumns, object>> Column<TColumns>(string name)
        {
            // Builds x => x.name; Expression.Property throws ArgumentException if TColumns has no
            // property of that name.
            ParameterExpression x = Expression.Parameter(typeof(TColumns), "x");
            return Expression.Lambda<Func<TColumns, object>>(Expression.Property(x, name), x);
        }

        private static Expression<Func<TColumns, object>> ColumnPair<TColumns>(string first, string second)
        {
            ParameterExpression x = Expression.Parameter(typeof(TColumns), "x");
            // Converting each property to object lets values of any type fill Tuple<object,
            // object>, giving x => new Tuple<object, object>(x.first, x.second).
            var constructor = typeof(Tuple<object, object>).GetConstructor(new[] { typeof(object), typeof(object) });
            NewExpression body = Expression.New(
                constructor,
                Expression.Convert(Expression.Property(x, first), typeof(object)),
                Expression.Convert(Expression.Property(x, second), typeof(object)));
            return Expression.Lambda<Func<TColumns, object>>(body, x);
        }
    }
}
