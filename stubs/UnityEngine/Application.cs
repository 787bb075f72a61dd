// Stand-in for Unity's Application: the host sets what the player settings and the device give.
namespace UnityEngine
{
    public static class Application
    {
        public static string identifier { get; set; }
        public static RuntimePlatform platform { get; set; }
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer,
        OSXPlayer
    }
}
