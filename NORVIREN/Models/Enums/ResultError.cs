/*
 * Error codes a reply can carry: zero is success, the others reject a location name.
 */
namespace NORVIREN.Models.Enums
{
    public enum ResultError
    {
        OK = 0,
        LocationNameExist = 1,
        LocationNameEmpty = 2,
    }
}
