/*
 * Door record with number, name and upload flag, filled by the deadbolt sync.
 */
namespace CydaNix.Models.Door
{
    public class Door
    {
        public int DoorNumber { get; set; }
        public string DoorName { get; set; }
        public char Uploaded { get; set; }
    }
}
