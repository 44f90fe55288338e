// Stand-in for UnityEngine.WaitForSeconds (Unity is not available here).
namespace UnityEngine
{
    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
