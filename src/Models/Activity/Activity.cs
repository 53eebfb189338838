/*
 * Activity record holding an id, a description and an upload flag character.
 */
namespace CydaNix.Models.Activity
{
    public class Activity
    {
        public int ActivityId { get; set; }
        public string Description { get; set; }
        public char Uploaded { get; set; }
    }
}
