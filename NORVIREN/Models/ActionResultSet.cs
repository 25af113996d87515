/*
 * Reply shape holding a nullable error code, which stays null when the reply omits it.
 */
namespace NORVIREN.Models
{
    public class ActionResultSet
    {
        public int? ErrorCode { get; set; }
    }
}
