/*
 * Declares the door lookups and updates, by number, by name or by an existing Door, and the bulk
 * calls that mark every door deleted, uploaded or not uploaded; the implementation decides what
 * each marking stores.
 */
using System.Collections.Generic;
using CydaNix.Models.Door;

namespace CydaNix.DatabaseAccess.Interfaces
{
    public interface IDoorRepository
    {
        IEnumerable<Door> GetAllDoors();
        Door GetDoor(int doorNumber);
        Door GetExistingDoor(Door existingDoor);
        Door GetDoorMarkedForIbutton(string doorName);
        int AddDoor(Door door);
        void UpdateDoorName(string newDoorName, string existingDoorName);
        void UpdateDoor(Door door);
        void UpdateDoorNumber(Door door);
        void MarkDoorAsExistingDoor(Door existingDoor);
        void MarkDoorsAsDeleted();
        void MarkDoorsAsNotUploaded();
        void MarkDoorsAsUploaded();
    }
}
