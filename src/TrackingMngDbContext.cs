/*
 * Defines the Entity Framework Core database context for the two tracking entity types.
 * OnModelCreating configures each type through its own helper method. Each helper adds an index on
 * ApplicationId and attaches a shared date converter to the CreatedOnDate and LastModifiedOnDate
 * properties.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.TrackingMng.Entities;
using System;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using GALREVAN.Framework.DB.EntityConverters;

namespace GALREVAN.TrackingMng.DB
{
    /// <summary>
    /// Database context para TrackingMng.
    /// </summary>
    public class TrackingMngDbContext : DbContext
    {
        /// <summary>
        /// Optiones del contexto permitiendo especificar opciones adicionales
        /// </summary>
        /// <param name="options"></param>
        public TrackingMngDbContext(DbContextOptions<TrackingMngDbContext> options) : base(options)
        {
        }

        /// <summary>
        /// Each set is mapped by EF Core conventions, plus the settings added in OnModelCreating.
        /// </summary>
        public DbSet<GoogleTrackingEntity> GoogleTrackings { get; set; }
        public DbSet<ObjectTrackingEntity> ObjectTrackings { get; set; }

        /// <summary>
        /// Especificar las entidades y sus relaciones.
        /// </summary>
        /// <param name="modelBuilder"></param>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            modelBuilder.Entity<GoogleTrackingEntity>(ConfigureGoogleTrackingEntity);
            modelBuilder.Entity<ObjectTrackingEntity>(ConfigureObjectTrackingEntity);
        }

        private void ConfigureGoogleTrackingEntity(EntityTypeBuilder<GoogleTrackingEntity> builder)
        {
            // HasIndex creates a non-unique index by default, so many rows can share one
            // ApplicationId.
            builder.HasIndex(b => b.ApplicationId);
            // EF Core applies a value converter both when saving the value and when reading it
            // back.
            builder.Property(r => r.CreatedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
            builder.Property(r => r.LastModifiedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        }

        private void ConfigureObjectTrackingEntity(EntityTypeBuilder<ObjectTrackingEntity> builder)
        {
            builder.HasIndex(b => b.ApplicationId);
            // Uses the same converter as the Google tracking entity, so both entity types store
            // dates the same way.
            builder.Property(r => r.CreatedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
            builder.Property(r => r.LastModifiedOnDate).HasConversion(EntityConverter.DateTimeConversionToUtcKind);
        }
    }

}
