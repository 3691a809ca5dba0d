/*
 * Both tests run one generic helper against a different DbSet. The helper saves three rows to a
 * temporary SQLite file, then reopens it in a new context. It checks that the application filter
 * returns the right count and that every DateTime read back keeps its value and comes back with
 * Kind Utc.
 */
using System;
using System.IO;
using System.Linq;
using GALREVAN.TrackingMng.DB;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace GALREVAN.TrackingMng.Tests
{
    public class TrackingMngDbContextTests
    {
        [Fact]
        public void KeepsGoogleTrackingsByApplication() => KeepsByApplication(db => db.GoogleTrackings);

        [Fact]
        public void KeepsObjectTrackingsByApplication() => KeepsByApplication(db => db.ObjectTrackings);

        private static void KeepsByApplication<T>(Func<TrackingMngDbContext, DbSet<T>> set) where T : class, new()
        {
            var path = Path.GetTempFileName();
            var options = new DbContextOptionsBuilder<TrackingMngDbContext>().UseSqlite("Data Source=" + path).Options;
            // Built with Kind Unspecified, so a Utc Kind on read-back cannot come from this value.
            var date = new DateTime(2026, 1, 2);
            using (var db = new TrackingMngDbContext(options))
            {
                db.Database.EnsureCreated();
                // Two rows for application 1 and one for 2, so the filter must return exactly 2.
                foreach (var app in new[] { 1, 1, 2 })
                {
                    set(db).Add(new T()).CurrentValues.SetValues(new { ApplicationId = app, CreatedOnDate = date, LastModifiedOnDate = date });
                }
                db.SaveChanges();
            }
            using (var db = new TrackingMngDbContext(options))
            {
                // EF.Property reaches ApplicationId, which the generic T does not expose.
                Assert.Equal(2, set(db).Where(e => EF.Property<int>(e, "ApplicationId") == 1).ToList().Count);
                foreach (var value in db.ChangeTracker.Entries().SelectMany(e => e.Properties).Select(p => p.CurrentValue).OfType<DateTime>())
                {
                    // DateTime equality ignores Kind, so the Kind is compared separately in the
                    // tuple.
                    Assert.Equal((date, DateTimeKind.Utc), (value, value.Kind));
                }
            }
            File.Delete(path);
        }
    }
}
