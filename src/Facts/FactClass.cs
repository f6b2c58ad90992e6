/*
 * Row of the FactClass table. The id maps to the auto-numbered _Id key, and Active stores 0
 * disabled, 1 enabled or 2 pending.
 */
using Android.Widget;
using SQLite;

namespace mycalendar
{
    class FactClass
    {
        [PrimaryKey, AutoIncrement, Column("_Id")]
        public int id { get; set; }        
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Comments { get; set; }
        public int Active { get; set; }
        public string Location { get; set; }
        public bool IsChecked { get; set; }
      
        
    }
}
