/*
 * Adds one row to each tracking table for the application id in args[1], in the SQLite file named
 * by args[0], then prints that application's rows with their creation time's Kind.
 */
using System;
using System.Linq;
using GALREVAN.TrackingMng.DB;
using GALREVAN.TrackingMng.Entities;
using Microsoft.EntityFrameworkCore;

var options = new DbContextOptionsBuilder<TrackingMngDbContext>().UseSqlite("Data Source=" + args[0]).Options;
var app = int.Parse(args[1]);
var now = DateTime.UtcNow;
using (var db = new TrackingMngDbContext(options))
{
    db.Database.EnsureCreated();
    db.GoogleTrackings.Add(new GoogleTrackingEntity { ApplicationId = app, CreatedOnDate = now, LastModifiedOnDate = now });
    db.ObjectTrackings.Add(new ObjectTrackingEntity { ApplicationId = app, CreatedOnDate = now, LastModifiedOnDate = now });
    db.SaveChanges();
}
// A fresh context reads rows back from the database, not the instances tracked above.
using (var db = new TrackingMngDbContext(options))
{
    foreach (var e in db.GoogleTrackings.Where(e => e.ApplicationId == app))
    {
        Console.WriteLine($"GoogleTrackings {e.Id} {e.ApplicationId} {e.CreatedOnDate:o} {e.CreatedOnDate.Kind}");
    }
    foreach (var e in db.ObjectTrackings.Where(e => e.ApplicationId == app))
    {
        Console.WriteLine($"ObjectTrackings {e.Id} {e.ApplicationId} {e.CreatedOnDate:o} {e.CreatedOnDate.Kind}");
    }
}
