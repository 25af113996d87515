/*
 * Navigation contract that declares no members, so any class can implement it.
 */
namespace NORVIREN.Services
{
    public interface INavigationService
    {
    }
}
