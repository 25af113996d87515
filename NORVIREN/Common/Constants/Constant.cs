/*
 * Four nested static classes group constants, and none of them declares a member.
 */
namespace NORVIREN.Common.Constants
{
    public static class Constant
    {
        public static class Http { }
        public static class Json { }
        public static class Navigation { }
        public static class Log { }
    }
}
