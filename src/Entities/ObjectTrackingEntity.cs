/*
 * One tracking row: an Id key by EF convention, owning application id, creation and last-change
 * times.
 */
using System;

namespace GALREVAN.TrackingMng.Entities
{
    public class ObjectTrackingEntity
    {
        public int Id { get; set; }
        public int ApplicationId { get; set; }
        public DateTime CreatedOnDate { get; set; }
        public DateTime LastModifiedOnDate { get; set; }
    }
}
