/*
 * Sets the column rules for ProjectIssue: a required unbounded text description, a required author
 * name of up to 150 characters, a timestamp kept to whole seconds, and a Solved flag that defaults
 * to false in the database.
 */
using BELROREN.Domain.POCOEntities.Project;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;

namespace Persistence.EFCore.EntityConfiguration
{
    public class ProjectIssueConfiguration : IEntityTypeConfiguration<ProjectIssue>
    {
        public void Configure(EntityTypeBuilder<ProjectIssue> builder)
        {
            builder.Property(p => p.Description)
                .IsRequired()
                .HasColumnType("text");
            builder.Property(p => p.RegisteredBy)
                .HasMaxLength(150)
                .IsRequired();
            builder.Property(p => p.DateTime)
                .HasPrecision(0)
                .IsRequired();
            builder.Property(p => p.Solved)
                .HasDefaultValue(false)
                .IsRequired();
        }
    }
}
