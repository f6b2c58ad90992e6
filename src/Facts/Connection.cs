/*
 * Shares the chosen fact id between screens; zero means a new fact.
 */
namespace mycalendar
{
    class Connection
    {
        public static int FactID;
    }
}
