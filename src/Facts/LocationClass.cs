/*
 * Row of the LocationClass table; id maps to the auto-numbered _Id key.
 */
using SQLite;

namespace mycalendar
{
    class LocationClass
    {
        [PrimaryKey, AutoIncrement, Column("_Id")]
        public int id { get; set; }
        public string LocationName { get; set; }
    }
}
