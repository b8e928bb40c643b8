// Stand-in for UnityEngine.Android: no Android here, a permission request does nothing.
namespace UnityEngine.Android
{
    public static class Permission
    {
        public static void RequestUserPermission(string permission)
        {
        }
    }
}
