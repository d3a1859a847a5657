/*
 * Wraps a login result whose Entity property holds the ObsalinUser.
 */
namespace Obsalin
{
    public class ObsalinLogin
    {
        public ObsalinUser Entity { get; set; }
    }
}
